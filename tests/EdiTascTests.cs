/*
 * Tests of the EdiTasc program. A few start the executable under mono and reach its windows with
 * xdotool through Gui. The rest open a group form in-process with EdiTascApp, feed it input or
 * engine commands, and read the results back as Mt paths. Message boxes are answered by arming
 * EdiTascApp.PressWhenShown before the step that opens them and waiting on the returned task
 * afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EdiTasc;
using Mtasc;
using Obdalia;
using Xunit;

namespace Tests
{
    public class EdiTascTests
    {
        [Fact]
        public void StartsWithGroupWindow()
        {
            var p = Gui.Start("EdiTasc.exe");
            try
            {
                // The title goes to xdotool as a regex, so the brackets are escaped to match the
                // literal text AppAg[0]; WindowCenter throws after about 30 s if no such window
                // appears.
                Gui.WindowCenter("EdiTasc - AppAg\\[0\\]");
                Assert.False(p.HasExited);
            }
            finally { p.Kill(); }
        }

        [Fact]
        public void MissingAppInitClosesWithMessage()
        {
            string dir = Path.Combine(Path.GetTempPath(), "edinoinit" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Every top-level file of the build directory except AppInit.ts is copied, so the copy
            // starts without that file.
            foreach (string f in Directory.GetFiles(Gui.Bin))
                if (Path.GetFileName(f) != "AppInit.ts") File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            // Gui.Start always runs the program from Bin, so the copy in the temp directory is
            // started directly instead.
            var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", Path.Combine(dir, "EdiTasc.exe")) { UseShellExecute = false });
            // The anchored regex matches only a window titled exactly EdiTasc; Return dismisses
            // it, and the process must then exit within 20 s.
            var c = Gui.WindowCenter("^EdiTasc$");
            Gui.Key(c.x, c.y, "Return");
            Assert.True(p.WaitForExit(20000));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void MouseDragShiftsView()
        {
            var f = EdiTascApp.OpenGroup();
            try
            {
                Point c = f.pboxScaleLayer.PointToScreen(new Point(f.pboxScaleLayer.Width / 2, f.pboxScaleLayer.Height / 2));
                // Each xdotool command is followed by a 300 ms pump so the form handles that mouse
                // event before the next one; the pointer ends 41,21 pixels from where the button
                // went down.
                foreach (string cmd in new[] { $"mousemove {c.X} {c.Y}", "mousedown 1", $"mousemove {c.X + 1} {c.Y + 1}", $"mousemove {c.X + 41} {c.Y + 21}", "mouseup 1" })
                {
                    Gui.Xdotool(cmd);
                    EdiTascApp.Pump(300);
                }
                var ofs = Mt.ReadObject("AppAg[0].agch.g3.vtransUP.ofsxyz");
                Assert.Equal(new object[] { 20.0, 10.0, 0.0 }, ofs.GetArray());
                Assert.Equal((int)G3View.viewCtrlMode.offsetDeltaDc, Mt.ReadInt("AppAg[0].agch.g3.vtransUP.vtMode"));
                Assert.Equal(1.0, Mt.ReadDouble("AppAg[0].xMgr.vtransPrv.scaleFac"));
            }
            finally { EdiTascApp.Close(f); }
        }

        [Fact]
        public void LoadsKnownFileKindAndRefusesUnknown()
        {
            var f = EdiTascApp.OpenGroup();
            try
            {
                f.LoadFile("/tmp/part.nc");
                Assert.Equal("/tmp/part.nc", Mt.ReadString("AppAg[0].xMgr.file"));
                Assert.Equal((int)MtFile.MtFileType.GCode, Mt.ReadInt("AppAg[0].xMgr.fileType"));
                Assert.True(f.g3view.callrqUpdateImageRedraw);

                // The unknown extension brings up an Open File box; after Return the loaded title
                // is still part.nc, so the refused file replaced nothing.
                var pressed = EdiTascApp.PressWhenShown("Open File", "Return");
                f.LoadFile("/tmp/part.xyz");
                Assert.True(pressed.Wait(5000));
                Assert.Equal("part.nc", CAppAg.GetAg(0).FileLoaded.title);
            }
            finally { EdiTascApp.Close(f); }
        }

        [Fact]
        public void PrintsReachGroupAndMainWindow()
        {
            var f = EdiTascApp.OpenGroup();
            var main = new FormEtMain();
            // Program keeps its main form in the private static field frmEtMain; setting it by
            // reflection lets an unprefixed print reach this form, as the tbPrint check expects.
            typeof(EdiTasc.Program).GetField("frmEtMain", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, main);
            main.Show();
            try
            {
                var group = CAppAg.GetAg(0).frmAG;
                Mt.Exec("AppAg[0].print \"to group\"; print 42");
                EdiTascApp.Pump(300);
                Assert.Contains("to group", group.Controls.Find("tbPrint", true)[0].Text);
                Assert.Contains("42", main.Controls.Find("tbPrint", true)[0].Text);

                var pressed = EdiTascApp.PressWhenShown("^EdiTasc$", "Return");
                Mt.Exec("answer = MsgBox \"Go on?\" \"t\" MB_YESNO");
                Assert.True(pressed.Wait(5000));
                Assert.Equal(1, Mt.ReadInt("answer"));
            }
            finally { EdiTascApp.Close(main, f); }
        }
    }
}
