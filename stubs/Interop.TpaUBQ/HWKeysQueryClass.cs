// Stand-in for the TpaUBQ COM library (USB hardware key query, 32-bit interop). No key is
// attached here: every presence check fails and no key data can be read.
namespace TpaUBQ
{
    public class HWKeysQueryClass
    {
        /// <summary>0 would mean the key of this type is present; -1 = no key.</summary>
        public int CheckHardwareKeyPresence(int keyType)
        {
            return -1;
        }

        /// <summary>The key's data (byte[]); null, as there is no key to read.</summary>
        public object ReadHardwareKey(int keyType)
        {
            return null;
        }
    }
}
