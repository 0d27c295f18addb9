// Stand-in for the wireless pendant's native driver PHB04B.dll (XGetInput, XSendOutput), a device
// that is not here. No pendant is connected: XGetInput reports the input last given to SetInput
// (none at first), and XSendOutput keeps what it is sent, by target.
using System.Collections.Generic;

namespace PHB04B
{
    public static class Pendant
    {
        private static readonly object sync = new object();
        private static int selectorWord;
        private static int wheelDelta;
        private static readonly Dictionary<string, string> outputs = new Dictionary<string, string>();

        /// <summary>The pendant's state: packed selector word (buttons, step, axis) and wheel delta.</summary>
        public static void SetInput(int word, int delta)
        {
            lock (sync) { selectorWord = word; wheelDelta = delta; }
        }

        /// <summary>Writes the selector word and the wheel delta since the last call into data[0..1].</summary>
        public static unsafe int XGetInput(int* data, string reserved)
        {
            lock (sync)
            {
                data[0] = selectorWord;
                data[1] = wheelDelta;
                wheelDelta = 0;
            }
            return 0;
        }

        public static int XSendOutput(string output, string target)
        {
            lock (sync) { outputs[target ?? ""] = output; }
            return 0;
        }

        /// <summary>The last text sent to target, or null.</summary>
        public static string LastOutput(string target)
        {
            lock (sync) { string s; return outputs.TryGetValue(target ?? "", out s) ? s : null; }
        }
    }
}
