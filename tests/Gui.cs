using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Starts the suite's programs from bin/ as a user would and types into their windows with
    /// xdotool on the Xvfb display the test run has.
    /// </summary>
    static class Gui
    {
        public static string Bin => AppDomain.CurrentDomain.BaseDirectory;

        public static Process Start(string exe, params string[] args)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, exe) + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            { UseShellExecute = false, WorkingDirectory = Bin };
            return Process.Start(psi);
        }

        public static T Find<T>(Control c, string name) where T : Control
        {
            return (T)c.Controls.Find(name, true)[0];
        }

        public static string Xdotool(string args)
        {
            var p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true });
            string s = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return s.Trim();
        }

        /// <summary>Waits up to 30 s for a visible window whose title matches, and returns its centre.</summary>
        public static (int x, int y) WindowCenter(string titleRegex)
        {
            for (int i = 0; i < 300; i++)
            {
                string ids = Xdotool("search --onlyvisible --name \"" + titleRegex + "\"");
                if (ids != "")
                {
                    string id = ids.Split('\n')[0];
                    int x = 0, y = 0, w = 0, h = 0;
                    foreach (string l in Xdotool("getwindowgeometry --shell " + id).Split('\n'))
                    {
                        string[] kv = l.Split('=');
                        if (kv[0] == "X") x = int.Parse(kv[1]);
                        if (kv[0] == "Y") y = int.Parse(kv[1]);
                        if (kv[0] == "WIDTH") w = int.Parse(kv[1]);
                        if (kv[0] == "HEIGHT") h = int.Parse(kv[1]);
                    }
                    return (x + w / 2, y + h / 2);
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("No window '" + titleRegex + "'");
        }

        /// <summary>
        /// Moves the pointer there and gives its window the keyboard (there is no window manager,
        /// and a closed window may have left the focus nowhere).
        /// </summary>
        public static void FocusAt(int x, int y)
        {
            Xdotool("mousemove " + x + " " + y);
            Thread.Sleep(300);
            foreach (string l in Xdotool("getmouselocation --shell").Split('\n'))
                if (l.StartsWith("WINDOW=")) Xdotool("windowfocus " + l.Substring(7));
        }

        public static void Key(int x, int y, string key)
        {
            FocusAt(x, y);
            Xdotool("key " + key);
        }
    }
}
