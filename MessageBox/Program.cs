/*
 * Shows a message box built from command-line arguments and returns the clicked button's
 * DialogResult as the exit code. One argument sets the text, two add a caption, and three add a
 * button set and line-break markers.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace MessageBox
{
    internal static class Program
    {
        private static string utf8tostring(string str)
        {
            // Reads the string back as its default-code-page bytes and decodes those bytes as
            // UTF-8.
            return Encoding.UTF8.GetString(Encoding.Default.GetBytes(str));
        }

        [STAThread]
        private static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Returned as the exit code when the argument count is not 1 to 3.
            DialogResult messageBoxResult = DialogResult.Abort;

            Form f=new Form();
            f.TopMost=true;
            if (args.Length == 1)
                messageBoxResult = System.Windows.Forms.MessageBox.Show(f, utf8tostring(args[0]));
            else if (args.Length == 2)
                messageBoxResult = System.Windows.Forms.MessageBox.Show(f, utf8tostring(args[0]), utf8tostring(args[1]));
            else if (args.Length == 3)
            {
                // Any third argument other than "1", "2" or "3" keeps OK.
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                if (args[2] == "1")
                    buttons = MessageBoxButtons.OKCancel;
                else if (args[2] == "2")
                    buttons = MessageBoxButtons.YesNo;
                else if (args[2] == "3")
                    buttons = MessageBoxButtons.YesNoCancel;
                string message = args[0].Replace("ÿ", "\t");
                // Pairs are replaced first, so "aÿÿb" gives one line break, not two.
                message = message.Replace("\t\t", Environment.NewLine).Replace("\t", Environment.NewLine);
                string title = args[1].Replace("ÿ", "\t");
                title = title.Replace("\t\t", Environment.NewLine).Replace("\t", Environment.NewLine);
                messageBoxResult = System.Windows.Forms.MessageBox.Show(f,utf8tostring(message), utf8tostring(title), buttons);
            }
            return (int)messageBoxResult;
        }
    }
}
