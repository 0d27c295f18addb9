/*
 * Deletes files in one folder whose creation time is more than a set number of hours ago, either
 * once or in an endless loop. Arguments choose the run mode, folder and age limit, and a static
 * countdown decides which one-second passes actually scan.
 */
using System;
using System.IO;
using System.Threading;

namespace LogCleaner
{
    class Program
    {
        static int TimeCounter = -1;
        static string FolderPath = @"C:\WDFlash\MOD.0\ANLOG";
        static int MaxFileAgeHours = 48;
        static void Main(string[] args)
        {
            bool runInfinite = false;

            if (args.Length > 0)
            {
                if (args[0] != null)
                {
                    // Only the exact lowercase "true" turns on looping; any other value gives a
                    // single pass.
                    runInfinite = args[0].Equals("true");
                }
            }
            if (args.Length > 1)
            {
                if (args[1] != null)
                {
                    FolderPath = args[1];
                }
            }
            if (args.Length > 2)
            {
                if (args[2] != null)
                {
                    // int.Parse throws on non-numeric text, which ends the program before any
                    // scan.
                    MaxFileAgeHours = int.Parse(args[2]);
                }
            }
            do
            {
                // Starting at -1 makes the very first pass scan.
                if (TimeCounter < 0)
                {
                    DateTime currentDate = DateTime.Now;
                    string[] files = Directory.GetFiles(FolderPath);
                    foreach (string fileName in files)
                    {
                        FileInfo file = new FileInfo(fileName);
                        TimeSpan interval = currentDate.Subtract(file.CreationTime);
                        // With 48 hours, a file created 49 hours ago is deleted; one exactly 48
                        // hours old is kept.
                        if (interval.TotalHours > MaxFileAgeHours)
                        {
                            try
                            {
                                File.Delete(fileName);
                            }
                            catch (IOException)
                            {
                                // File still in use; it is tried again on the next pass.
                            }
                        }
                    }
                    // Counting down from 60 to -1 takes 61 passes, so scans are about 62 seconds
                    // apart.
                    TimeCounter = 60;
                }
                else
                {
                    TimeCounter--;
                }
                // Even a single run sleeps once before exiting.
                Thread.Sleep(1000);
            } while (runInfinite);
            return;

        }

    }
}
