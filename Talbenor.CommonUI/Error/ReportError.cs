using System;
using System.Windows.Forms;

namespace Talbenor.CommonUI.Error
{
    /// <summary>
    /// Tells the user about an error and lets the program go on. The message is written to the error
    /// output at once and shown in a message box on the main window's thread, so a worker thread
    /// that reports an error is not held up.
    /// </summary>
    public class ReportError
    {
        public static void Show(Exception exception)
        {
            Show("Error", exception);
        }

        public static void Show(string title, Exception exception)
        {
            string message = exception == null ? title : exception.Message;
            Console.Error.WriteLine(title + ": " + exception);

            Form mainForm = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (mainForm != null && mainForm.IsHandleCreated)
                mainForm.BeginInvoke((MethodInvoker)delegate { MessageBox.Show(mainForm, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error); });
        }
    }
}
