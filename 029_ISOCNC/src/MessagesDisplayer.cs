/*
 * Shows modal message boxes whose text is a context line and an error line joined by a newline.
 * The two error variants take their titles from MessagesResourceManager by message code, while the
 * warning uses a fixed title and a warning icon. Each call blocks until the user dismisses the
 * box.
 */
using RalneVo.Base.RCPControls;
using System.Windows.Forms;

namespace ISOCNC
{
    static class MessagesDisplayer
    {
        // ShowAppInitializationErrorMessageBox
        // ------------------------------------

        internal static void ShowAppInitializationErrorMessageBox(string contextMessage, string errorMessage)
        {
            // For example, context "Loading" and error "Not found" give two lines: Loading, then
            // Not found.
            string messageText = contextMessage + "\n" + errorMessage;
            string messageTitle = MessagesResourceManager.GetMessageOf(MessagesCodes.appInitError);

            RCPMessageBox msgBox
                = new RCPMessageBox(messageText, messageTitle, MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);

            // ShowDialog returns only after the box is dismissed; the box is closed and disposed
            // here when that result is OK, the only button offered.
            if (msgBox.ShowDialog() == DialogResult.OK)
            {
                msgBox.Close();
                msgBox.Dispose();
            }
        }





        // ShowAppInitializationWarningMessageBox
        // --------------------------------------

        internal static void ShowAppInitializationWarningMessageBox(string contextMessage, string errorMessage)
        {
            string messageText = contextMessage + "\n" + errorMessage;
            string messageTitle = "Avviso";

            RCPMessageBox msgBox
                = new RCPMessageBox(messageText, messageTitle, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);

            if (msgBox.ShowDialog() == DialogResult.OK)
            {
                msgBox.Close();
                msgBox.Dispose();
            }
        }




        // ShowSelectorErrorMessageBox
        // ---------------------------


        internal static void ShowSelectorErrorMessageBox(string contextMessage, string errorMessage)
        {
            string messageText = contextMessage + "\n" + errorMessage;
            // Same layout as the initialization error box, titled with the selectors error
            // message.
            string messageTitle = MessagesResourceManager.GetMessageOf(MessagesCodes.selectorsError);

            RCPMessageBox msgBox
                = new RCPMessageBox(messageText, messageTitle, MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
            
            if (msgBox.ShowDialog() == DialogResult.OK)
            {
                msgBox.Close();
                msgBox.Dispose();
            }
        }
    }
}
