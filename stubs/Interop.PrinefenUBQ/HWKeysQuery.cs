// Stand-in for the PrinefenUBQ COM library (USB hardware key query). No key is attached here:
// every presence check fails and no key data can be read.
namespace PrinefenUBQ
{
    public interface HWKeysQuery
    {
        int CheckHardwareKeyPresence(int keyType);
        object ReadHardwareKey(int keyType);
    }

    public class HWKeysQueryClass : HWKeysQuery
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
