/*
 * Runs background loops for the demo form: two poll loops that, once a second, marshal the form's
 * done delegates onto its UI thread through Invoke, and a load loop that keeps rewriting a
 * temporary file. The loops read stop flags held on the form, so another thread ends them by
 * setting stopWorkerThread or stopLoadThread. The bothProcess check box decides which poll loop
 * calls winWorkerDoneDelegate.
 */
using System.Windows.Forms;

namespace RTXDemo
{
    public class Utility
    {
        private RTXDemoForm mainDemoForm;

        public Utility(RTXDemoForm demoForm)
        {
            mainDemoForm = demoForm;
        }

        /// <summary>
        /// Loops until stopWorkerThread is set; the flag is tested only after each pass, so at
        /// least one pass runs.
        /// </summary>
        public void CheckWinSharedMemory()
        {
            do
            {
                try
                {
                    if (!mainDemoForm.bothProcess.Checked)
                    {
                        mainDemoForm.Invoke(mainDemoForm.winWorkerDoneDelegate);
                    }
                    System.Threading.Thread.Sleep(1000);
                }
                catch
                {
                    // An exception raised while stopping is not reported, but any exception still
                    // ends the loop.
                    if (!mainDemoForm.stopWorkerThread)
                    {
                        MessageBox.Show("Error occured in Windows shared memory utility thread");
                    }
                    break;
                }

            } while (!mainDemoForm.stopWorkerThread);
        }

        public void CheckRtssSharedMemory()
        {
            do
            {
                try
                {
                    mainDemoForm.Invoke(mainDemoForm.RtssWorkerDoneDelegate);

                    // Takes over the Windows delegate when bothProcess is checked, the reverse of
                    // the test in CheckWinSharedMemory.
                    if (mainDemoForm.bothProcess.Checked)
                    {
                        mainDemoForm.Invoke(mainDemoForm.winWorkerDoneDelegate);
                    }
                    System.Threading.Thread.Sleep(1000);
                }
                catch
                {
                    if (!mainDemoForm.stopWorkerThread)
                    {
                        MessageBox.Show("Error occured in RTX shared memory utility thread");
                    }
                    break;
                }
            } while (!mainDemoForm.stopWorkerThread);

        }

        public void StartLoad()
        {
            string FileName = "RtxDemoLoadFile.tmp.";
            System.IO.FileStream writeFile;

            byte[] buffer = new byte[512];

            int i;
            for (i = 0; i < buffer.GetLength(0); i++)
            {
                buffer[i] = 90;
            }

            int CurProc;
            CurProc = System.Diagnostics.Process.GetCurrentProcess().Id;

            // Appending the process id, as in RtxDemoLoadFile.tmp.4120, gives each running process
            // its own file.
            FileName += CurProc.ToString();
            // The file is made in the current directory.
            FileName = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), FileName);
            while (!mainDemoForm.stopLoadThread)
            {
                try
                {
                    // FileMode.Create truncates an existing file, so each pass starts from an
                    // empty file.
                    writeFile = new System.IO.FileStream(@FileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                }
                catch
                {
                    MessageBox.Show("Cannot open RTXDemoLoadFile.");
                    break;
                }

                if (!mainDemoForm.stopLoadThread)
                {
                    // Each pass writes up to 1000 blocks of 512 bytes, 512,000 bytes in all, and
                    // checks the stop flag after every block.
                    for (int j = 0; j < 1000; j++)
                    {
                        try
                        {
                            writeFile.Write(buffer, 0, buffer.GetLength(0));
                        }
                        catch
                        {
                            MessageBox.Show("Error in writing to RTXDemoLoadFile");
                            writeFile.Close();
                            // A write failure closes the file and leaves the method at once,
                            // skipping the close below.
                            return;
                        }
                        if (mainDemoForm.stopLoadThread)
                        {
                            break;
                        }
                    }
                }
                try
                {
                    writeFile.Close();
                }
                catch
                {
                    MessageBox.Show("Cannot close RTXDemoLoadFile");
                    break;
                }
            }

        }
    }
}
