// The coclass interface and the event interfaces of the synoptic viewer's type library, which the
// interop above names and does not hold. The viewer raises no event that the suite handles.
namespace ElbeDex
{
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("92DD3C37-0C34-4FE1-8413-7C9E808ACB7E")]
    [CoClass(typeof(TpaViewSynClass))]
    public interface TpaViewSyn : _DTpaViewSyn
    {
    }

    [ComImport()]
    [Guid("74CD7C8D-FF17-4E7B-83EE-286A39349B77")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTpaViewSynEvents
    {
    }

    [ComVisible(false)]
    public interface _DTpaViewSynEvents_Event
    {
    }
}
