// Stand-in for the machine manufacturer's page, a native ActiveX control (ManufacturerControl, whose
// event interfaces 014's interop holds) that Mono can't host. This plain control has the name of its
// ActiveX wrapper; nothing calls a member of it. It shows no page of its own.
using System.Windows.Forms;

namespace AxManufacturer
{
    public class AxManufacturerControl : Control
    {
    }
}
