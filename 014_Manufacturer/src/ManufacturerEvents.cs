// The event interfaces of the manufacturer page control's type library, which the sink helper
// and event provider above name and which no file held. The control raises no event that the
// suite handles.
namespace Manufacturer {
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("DA4BFA21-ECB5-4E48-B85A-7757FC0F242A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __ManufacturerControl {
    }

    [ComVisible(false)]
    public interface __ManufacturerControl_Event {
    }
}
