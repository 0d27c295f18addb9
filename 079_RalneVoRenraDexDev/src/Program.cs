/*
 * Starts the Windows Forms app: it sets rendering defaults, hooks two global exception handlers,
 * runs a one-time initializer, then runs the main form's message loop and unhooks the handlers
 * once it ends. Exceptions on the UI thread open a dialog that lets the user quit or carry on.
 * Exceptions that reach the app domain are written to the Windows Application event log, and then
 * the app exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using App.Bootstrap;

namespace RalneVo.RenraDexDev
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or it throws InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);

            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);

            // This runs before the message loop and before the domain-wide handler is attached, so
            // neither handler sees an exception thrown here.
            Initializer.Initialize();

             AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.Run(new FormMain());

            Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);

            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs t)
        {
            // Cancel is the default, so if the dialog itself throws, the Abort check below stays
            // false and only the catch's exit runs.
            DialogResult result = DialogResult.Cancel;
            try
            {
                result = MessageBox.Show("Произошла ошибка: " + t.Exception.Message + "\r\n Стек: " + t.Exception.StackTrace, "Глобальная ошибка в RenraDex " + Application.ProductVersion + " \n(Для обращения в компанию ТПАСПЭЙС — Вам нужно сдеать скриншот)!", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
            }
            catch
            {
                // The fallback dialog leaves out the exception details, and the finally exits even
                // if this dialog fails too.
                try
                {
                    MessageBox.Show("Критическая ошибка !!! (Для обращения в компанию ТПАСПЭЙС — Вам нужно сдеать скриншот)!", "Глобальная ошибка в RenraDex " + Application.ProductVersion + " \n(Для обращения в компанию ТПАСПЭЙС — Вам нужно сдеать скриншот)!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Application.Exit();
                }

            }

            // Retry and Ignore both return to the message loop, so the app keeps running.
            if (result == DialogResult.Abort)
            {
                Application.Exit();
            }
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // A thrown object that isn't an Exception makes this cast fail and lands in the
                // catch.
                Exception ex = (Exception)e.ExceptionObject;
                string errorMsg = "Произошла ошибка: ";

                // Creating an event source normally needs administrator rights, and a failure here
                // goes to the catch dialog.
                if (!EventLog.SourceExists("TPALisp"))
                {
                    EventLog.CreateEventSource("TPALisp", "Application");
                }

                using (EventLog log = new EventLog())
                {
                    log.Source = "TPALisp";
                    log.WriteEntry(errorMsg + ex.Message + "\r\n Стек: " + ex.StackTrace);
                }
            }
            catch (Exception exc)
            {
                try
                {
                    MessageBox.Show("Невозможно обработать сообщение об ошибки источник ошибки не определен либо \nнедоступен журнал событий Windows. Обратитесь к системному администратору " +
                                    "с описанием следующей ошибки:" + "\n\n" + exc.Message,
                                    "Глобальная ошибка в RenraDex " + Application.ProductVersion + " \n(Для обращения в компанию ТПАСПЭЙС — Вам нужно сдеать скриншот)!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }
            finally
            {
                // The app exits whether logging succeeded or not.
                Application.Exit();
            }
        }
    }
}
