/*
 * Tests of the MtTrace window. Open sets tracing to Verbose, runs MtrMain.Init, shows MtrFormMain
 * and pumps it for some timer ticks. The tests then change debugger fields under dbg[0] through
 * Mt.Exec, click the form's buttons, and check which texts the controls show or which dbg values
 * the buttons wrote. Pump calls after each change give the form's timer time to refresh. The last
 * test instead starts MtTrace.exe as a separate process and drives it with xdotool.
 */
using System.Linq;
using System.Windows.Forms;
using Mtasc;
using MtTrace;
using Xunit;

namespace Tests
{
    public class MtTraceTests
    {
        static bool Shows(Control c, string text)
        {
            // Compares the whole Text exactly and recurses through all child controls, so a text
            // anywhere in the form counts.
            return c.Text == text || c.Controls.Cast<Control>().Any(x => Shows(x, text));
        }

        /// <summary>MtrMain.Init as Main runs it, then the trace window for a few ticks.</summary>
        static MtrFormMain Open()
        {
            MtrMain.appSwitch.Level = System.Diagnostics.TraceLevel.Verbose;
            Assert.True(MtrMain.Init());
            var f = new MtrFormMain();
            f.Show();
            EdiTascApp.Pump(1200);
            return f;
        }

        [Fact]
        public void ShowsLevelsAndSelectedSourceOfFileLevel()
        {
            var f = Open();
            try
            {
                Assert.Equal("smc.MasterID = 7", Gui.Find<TextBox>(f, "BufBox").SelectedText);

                // a short script is read once: the box keeps its text and a reader's selection
                string script = System.IO.Path.GetTempFileName();
                System.IO.File.WriteAllText(script, "a = 1\nsmc.MasterID = 7\n");
                // The file begins with the 6 characters of a = 1 and a newline, so bytes 6 to 22
                // cover the 16 characters of smc.MasterID = 7, the text expected to be selected.
                Mt.Exec($"dbg[0].stk[0].ObjId = 201; dbg[0].stk[0].Name = \"{script}\"; dbg[0].stk[0].ibStart = 6; dbg[0].stk[0].ibEnd = 22");
                EdiTascApp.Pump(600);
                var box = Gui.Find<TextBox>(f, "BufBox");
                Assert.Equal("smc.MasterID = 7", box.SelectedText);
                box.Select(0, 1);
                EdiTascApp.Pump(600);
                Assert.Equal("a", box.SelectedText);
                Assert.True(Shows(f, "jogStep") && Shows(f, "Macro") && Shows(f, "String"));
                // Missing or unresolved paths give back the default passed in, here -4 and none.
                Assert.Equal(-4, MtrMain.GetMtInt("dbg[0].nothing", -4));
                Assert.Equal("none", MtrMain.GetMtStr("*dbg[0].stk[1].ObjId", "none"));
            }
            finally { EdiTascApp.Close(f); }
        }

        [Fact]
        public void FreezeStopsDisplayAndResumeUpdatesIt()
        {
            var f = Open();
            try
            {
                // CmdTmrStop toggles: the first click freezes the display, so the CallLevel change
                // leaves String shown until the second click resumes updates.
                Gui.Find<Button>(f, "CmdTmrStop").PerformClick();
                Mt.Exec("dbg[0].CallLevel = 1");
                EdiTascApp.Pump(600);
                Assert.True(Shows(f, "String"));
                Gui.Find<Button>(f, "CmdTmrStop").PerformClick();
                EdiTascApp.Pump(600);
                Assert.False(Shows(f, "String"));
            }
            finally { EdiTascApp.Close(f); }
        }

        [Fact]
        public void StopStepAndResumeReachDebugger()
        {
            var f = Open();
            try
            {
                // Stop sets the engine lock and a break object id, and shows the Step button.
                Gui.Find<Button>(f, "CmdIntStop").PerformClick();
                Assert.Equal(1, Mt.ReadInt("dbg[0].MtLock"));
                Assert.Equal(103, Mt.ReadInt("dbg[0].BreakOnObjId"));
                EdiTascApp.Pump(600);
                Assert.True(Gui.Find<Button>(f, "CmdIntStep").Visible);

                Gui.Find<Button>(f, "CmdIntStep").PerformClick();
                Assert.Equal(0, Mt.ReadInt("dbg[0].MtLock"));
                // The lock is set again by hand, so the next CmdIntStop click acts as resume: it
                // clears both lock and break id and hides Step.
                Mt.Exec("dbg[0].MtLock = 1");
                EdiTascApp.Pump(600);
                Gui.Find<Button>(f, "CmdIntStop").PerformClick();
                Assert.Equal(0, Mt.ReadInt("dbg[0].MtLock"));
                Assert.Equal(0, Mt.ReadInt("dbg[0].BreakOnObjId"));
                EdiTascApp.Pump(600);
                Assert.False(Gui.Find<Button>(f, "CmdIntStep").Visible);

                // a stack deeper than the levels shown: stop breaks on the deepest shown, and
                // the stack shrinks again
                EdiTascApp.Errors.Clear();
                // Level 25 exceeds what the form shows; stk[20] gets object id 120, which the stop
                // click must pick as its break target.
                Mt.Exec("dbg[0].CallLevel = 25; dbg[0].stk[20].ObjId = 120");
                EdiTascApp.Pump(600);
                Gui.Find<Button>(f, "CmdIntStop").PerformClick();
                Assert.Equal(120, Mt.ReadInt("dbg[0].BreakOnObjId"));
                Mt.Exec("dbg[0].CallLevel = 2; dbg[0].MtLock = 0");
                EdiTascApp.Pump(600);
                Assert.Empty(EdiTascApp.Errors);
                Assert.Equal("Levels: 2", Gui.Find<Label>(f, "LblLevels").Text);
            }
            finally { EdiTascApp.Close(f); }
        }

        [Fact]
        public void LevelShiftMovesRows()
        {
            var f = Open();
            try
            {
                // Shifting right once hides the Macro row and keeps String; LineShiftLL brings
                // Macro back.
                Gui.Find<Button>(f, "LineShiftR").PerformClick();
                EdiTascApp.Pump(400);
                Assert.False(Shows(f, "Macro"));
                Assert.True(Shows(f, "String"));
                Gui.Find<Button>(f, "LineShiftLL").PerformClick();
                EdiTascApp.Pump(400);
                Assert.True(Shows(f, "Macro"));
            }
            finally { EdiTascApp.Close(f); }
        }

        [Fact]
        public void VariablesOfStoppedThreadShowNamesAndValue()
        {
            var f = Open();
            try
            {
                // a running thread keeps the variable display closed
                var tree = Gui.Find<TreeView>(f, "TreePanel");
                var vars = Gui.Find<Button>(f, "CmdIntVars");
                Assert.False(tree.Visible);
                Gui.Find<Button>(f, "CmdIntStop").PerformClick();
                EdiTascApp.Pump(600);
                vars.PerformClick();
                EdiTascApp.Pump(300);
                Assert.True(tree.Visible);

                tree.Nodes["Global"].Expand();
                Assert.Equal(new[] { "counter", "partName", "pos", "speed" }, tree.Nodes["Global"].Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Expanding Global is expected to leave dbg[0].varCode at 0, with the names in the
                // listed order.
                Assert.Equal(0, Mt.ReadInt("dbg[0].varCode"));
                EdiTascApp.Pump(300);
                var speed = tree.Nodes["Global"].Nodes.Cast<TreeNode>().Single(n => n.Text == "speed");
                var p = tree.PointToScreen(new System.Drawing.Point(speed.Bounds.X + 5, speed.Bounds.Y + speed.Bounds.Height / 2));
                // Clicking the speed node shows its value in TxtVar, formatted with three
                // decimals.
                Gui.Xdotool($"mousemove {p.X} {p.Y} click 1");
                EdiTascApp.Pump(300);
                Assert.Equal("12.500", Gui.Find<TextBox>(f, "TxtVar").Text);

                // CmdIntVars toggles the tree: closed, then open again.
                vars.PerformClick();
                EdiTascApp.Pump(300);
                Assert.False(tree.Visible);
                vars.PerformClick();
                EdiTascApp.Pump(300);
                Assert.True(tree.Visible);

                // resume closes it
                Gui.Find<Button>(f, "CmdIntStop").PerformClick();
                EdiTascApp.Pump(600);
                Assert.False(tree.Visible);
            }
            finally { EdiTascApp.Close(f); }
        }

        [Fact]
        public void ScriptWindowRunsCloseRequest()
        {
            var p = Gui.Start("MtTrace.exe");
            try
            {
                var c = Gui.WindowCenter("MtTrace - Mtasc Trace");
                System.Threading.Thread.Sleep(1500);
                // BufBox, top left of the window: Shift+Ctrl+click opens the script window
                int x = c.x - 300, y = c.y - 230;
                Gui.FocusAt(x, y);
                Gui.Xdotool("click 1");
                System.Threading.Thread.Sleep(500);
                Gui.Xdotool("keydown ctrl keydown shift sleep 0.3 click 1 sleep 0.3 keyup shift keyup ctrl");
                var s = Gui.WindowCenter("MtTrace - Script");
                // Ctrl+A, 20 px above the script window's centre, selects any text already there
                // before the new script is typed.
                Gui.Key(s.x, s.y - 20, "ctrl+a");
                Gui.Xdotool("type --delay 10 'smc.arg0 = \"MtTrace.close\"; smc.lockedByMaster = 1'");
                // Ctrl+Return runs the script; MtTrace must end within 10 s.
                Gui.Xdotool("key ctrl+Return");
                Assert.True(p.WaitForExit(10000));
            }
            finally { if (!p.HasExited) p.Kill(); }
        }
    }
}
