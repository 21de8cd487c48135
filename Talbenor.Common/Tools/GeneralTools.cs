/*
 * Static helpers that title-case text by the current thread's culture and open a URL in a browser
 * when Config allows internet use. They also turn a string's hash code into a non-negative int.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Threading;
using Talbenor.Common.Configuration;

namespace Talbenor.Common.Tools
{
    public class GeneralTools
    {
        public static string ToTitleCase(string message)
        {
            CultureInfo presentCulture = Thread.CurrentThread.CurrentCulture;
            TextInfo textInfo = presentCulture.TextInfo;
            return textInfo.ToTitleCase(message);
        }

        public static void InternetRun(string URL)
        {
            try
            {
                if (!Config.AllowInternetUse)
                    return;

                // Use IE IF available
                string IE_Path = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Internet Explorer");
                IE_Path = System.IO.Path.Combine(IE_Path, "iexplore.exe");
                if (File.Exists(IE_Path))
                {
                    System.Diagnostics.Process browserProcess = new System.Diagnostics.Process();
                    // Quotes wrap the URL so the browser gets it as one argument; inner quotes
                    // become %22 so they cannot end it early, and a null URL becomes an empty
                    // argument.
                    browserProcess.StartInfo.Arguments = "\"" + (URL ?? string.Empty).Replace("\"", "%22") + "\"";
                    browserProcess.StartInfo.FileName = IE_Path;
                    browserProcess.Start();
                }
                else
                {
                    // Without that executable, shell execution opens the URL with whatever handler
                    // the system has for it.
                    System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(URL);
                    info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                    info.UseShellExecute = true;
                    System.Diagnostics.Process.Start(info);
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Only a Win32Exception is shown to the user; any other exception reaches the
                // caller.
                MessageBox.Show("Unable to run:\n\n" + URL + "\n\nThe error was:\n" + ex.Message);
            }
        }

        /// <summary>
        /// Returns a positive hashcode
        /// </summary>
        public static int HashCodePositive(string text)
        {
            // Zero stays zero, so the result is non-negative rather than strictly positive: -5
            // becomes 5, and int.MinValue becomes int.MaxValue. A null text throws
            // NullReferenceException.
            int hashCode = text.GetHashCode();
            if (hashCode < 0)
            {
                // Math.Abs would throw OverflowException for int.MinValue, which has no positive
                // counterpart; it gives int.MaxValue instead.
                hashCode = hashCode == int.MinValue ? int.MaxValue : Math.Abs(hashCode);
            }

            return hashCode;
        }
    }
}
