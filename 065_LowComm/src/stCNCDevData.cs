/// <summary>
/// Plain mutable holder grouping a module, kind, address, notification, indices, offset and bytes.
/// </summary>
public class stCNCDevData
{
	public int   nModule;
	public int   wKind;
	public int   nAddress;
	public enNtfInfo   ntf;
	public int   nRiga;
	public int   nColonna;
	public int   nTask;
	public int   nFunction;
	public uint  dwOffset;
	public byte[] bytes;
}
