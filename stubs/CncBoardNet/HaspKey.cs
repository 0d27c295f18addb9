// Stand-in for CncBoardNet.HaspKey, the HASP dongle reader/writer. No dongle is attached here:
// reads return no key data and nothing is written.
namespace CncBoardNet
{
    public class HaspKey
    {
        /// <summary>The key's text; "" where no key is present (always here).</summary>
        public string ReadMyKey(int address)
        {
            return "";
        }

        /// <summary>Writes the key's text to the dongle; with no dongle nothing is kept.</summary>
        public void WriteKey(string key)
        {
        }
    }
}
