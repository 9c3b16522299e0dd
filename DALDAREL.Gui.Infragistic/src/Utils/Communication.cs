/*
 * Opens the system's default mail handler with a new message to the given address, by handing a
 * mailto URI to the shell.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace DALDAREL.Gui.Infragistic.Utils
{
    public class Communication
    {
        public static void SendMail(string mailTo)
        {
            using (Process process = new Process())
            {
                process.StartInfo.FileName = "mailto:" + mailTo;
                // The shell has to be used so that the mailto URI goes to whatever program is
                // registered for it.
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.RedirectStandardOutput = false;
                process.Start();
            }
        }
    }
}
