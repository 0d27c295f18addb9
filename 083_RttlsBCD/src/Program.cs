/*
 * Parses the command line, then either deletes the recorded boot entry (/u) or creates one in
 * shared or dedicated mode from two processor counts. Exit codes are -2 for more than three
 * arguments, -1 for bad or missing arguments, and 0 otherwise.
 */
using System;

namespace RttlsBCD
{
    class eInvalidParameterException : Exception { }
    class Program
    {
        static int Main(string[] args)
        {
            bool Shared = true;
            int NumberOfWinProcessors = 0;
            int NumberOfRtsProcessors = 0;
            try
            {
                if (args.Length > 3)
                {
                    Usage();
                    return -2;
                }

                foreach (string str in args)
                {
                    // Only the second character of a switch is read, so "/shared" equals "/s"; a
                    // bare "/" or an empty argument throws an index exception, which the catch
                    // turns into Usage.
                    if ((str[0] == '/') || (str[0] == '\\') || (str[0] == '-'))
                    {
                        if ("s" == str[1].ToString().ToLower())
                            Shared = true;
                        else if ("d" == str[1].ToString().ToLower())
                            Shared = false;
                        else if ("u" == str[1].ToString().ToLower())
                            return RemoveRtxBootConfiguration();
                        else
                            throw new eInvalidParameterException();
                    }
                    else
                    {
                        int nTmp = 0;
                        // Non-numeric text throws and is caught below; 0 is rejected because 0
                        // marks a count as unset. The first number becomes the Windows count, and
                        // each later number overwrites the RTSS count.
                        nTmp = Convert.ToInt32(str);
                        if (nTmp == 0)
                            throw new eInvalidParameterException();
                        if (NumberOfWinProcessors == 0)
                            NumberOfWinProcessors = nTmp;
                        else
                            NumberOfRtsProcessors = nTmp;
                    }
                }
            }
            catch
            {
                Usage();
                return -1;
            }

            // Both counts are required, e.g. "/d 2 6" gives dedicated with 2 and 6, while "/d 2"
            // ends here; with no switch, shared mode is the default.
            if (NumberOfRtsProcessors == 0)
            {
                Usage();
                return -1;
            }

            return SetBootConfiguration(Shared, NumberOfWinProcessors, NumberOfRtsProcessors);
        }

        /// <summary>
        /// The bool from DoBcdEdit is discarded and 0 is returned; exceptions from here on are
        /// outside the try and are not caught.
        /// </summary>
        static int SetBootConfiguration(bool bShared, int nWinProcessors, int nRtssProcessors)
        {
            BcdEditInterface bcdEdit = new BcdEditInterface();
            bcdEdit.DoBcdEdit(bShared, nWinProcessors, nRtssProcessors);
            return 0;
        }

        static int RemoveRtxBootConfiguration()
        {
            BcdEditInterface bcdEdit = new BcdEditInterface();
            bcdEdit.UnDoBcdEdit();
            return 0;
        }

        static void Usage()
        {
            Console.WriteLine("Usage:");
            Console.WriteLine("\tRttlxBCD.exe /[s|d] [NumWinProc] [NumRtssProc]");
        }
    }
}
