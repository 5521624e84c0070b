using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using EdiTasc;
using Obdalia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs EdiTasc's own start (Program.InitMt, CAppAg.GlobalInit, the group window) inside the
    /// test process, which starts from bin/ like the program.
    /// </summary>
    static class EdiTascApp
    {
        /// <summary>What the programs' event handlers threw while a test pumped their messages.</summary>
        public static readonly System.Collections.Generic.List<Exception> Errors = new System.Collections.Generic.List<Exception>();

        static EdiTascApp()
        {
            Application.ThreadException += (s, e) => Errors.Add(e.Exception);
        }

        public static bool InitMt()
        {
            return (bool)typeof(EdiTasc.Program).GetMethod("InitMt", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        public static FormAxGroup OpenGroup()
        {
            Assert.True(InitMt());
            CAppAg.GlobalInit();
            var f = new FormAxGroup(0);
            f.Show();
            Pump(500);
            return f;
        }

        /// <summary>Closes and lets the window go, so that no stale window stays on the display.</summary>
        public static void Close(params Form[] forms)
        {
            foreach (Form f in forms) { f.Close(); f.Dispose(); }
            Pump(300);
        }

        public static void Pump(int ms)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs the program's message loop on main while input works from another thread, as a
        /// user does; main closes when input is done. (Mono raises PreviewKeyDown only there.)
        /// </summary>
        public static void RunWhile(Form main, Action input)
        {
            Exception error = null;
            var t = Task.Run(() =>
            {
                try { Thread.Sleep(300); input(); }
                catch (Exception e) { error = e; }
                finally { main.BeginInvoke((MethodInvoker)main.Close); }
            });
            Application.Run(main);
            t.Wait();
            if (error != null) throw error;
        }

        /// <summary>Presses a key in the window that will open, while this thread is held by it.</summary>
        public static Task PressWhenShown(string title, string key)
        {
            return Task.Run(() =>
            {
                var c = Gui.WindowCenter(title);
                Gui.Key(c.x, c.y, key);
            });
        }
    }
}
