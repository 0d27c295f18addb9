/*
 * Contract for items that give their GPL source text, hex form, compiled bytes and byte count.
 */
namespace RalneVo.Base.Compiler
{
    public interface ICompilable
    {
		string GetGPLCodeString();

		string GetHexCompiledString();

		byte[] GetCompiledByteStream();

        ushort GetCompiledByteStreamSize();
	} // interface ICompilable
}
