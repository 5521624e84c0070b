/*
 * Tests of the MtConfig program. Open runs Program.Init and shows Form1 in-process, and ClickNode
 * selects a tree node with a real mouse click. Each test checks what the opened panel or dialog
 * writes into the engine through Mt paths. Modal dialogs are driven by InDialog, started before
 * the click that opens them; warning boxes are answered with EdiTascApp.PressWhenShown.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MtConfig;
using Mtasc;
using Xunit;

namespace Tests
{
    public class MtConfigTests
    {
        /// <summary>Program.Init as Main runs it, then Form1 shown and a tree node clicked as a user would.</summary>
        static Form1 Open()
        {
            Assert.True(MtConfig.Program.Init());
            var f = new Form1();
            f.Show();
            EdiTascApp.Pump(300);
            return f;
        }

        static void ClickNode(Form1 f, string name)
        {
            var tv = Gui.Find<TreeView>(f, "treeView1");
            var n = tv.Nodes.Find(name, true)[0];
            // The point 5 px inside the node's left edge, at mid-height, is turned into screen
            // coordinates because xdotool clicks in screen pixels, and a real click runs the
            // tree's mouse handlers.
            Point p = tv.PointToScreen(new Point(n.Bounds.X + 5, n.Bounds.Y + n.Bounds.Height / 2));
            Gui.Xdotool($"mousemove {p.X} {p.Y} click 1");
        }

        /// <summary>
        /// Runs inside the modal dialog of type T once it is open, on its thread; a failure
        /// closes the dialog, so that the test ends.
        /// </summary>
        static Task InDialog<T>(Action<T> a) where T : Form
        {
            return Task.Run(() =>
            {
                T d = null;
                // Polls every 100 ms, at most 100 times, for a visible open form of type T, then
                // waits another 500 ms before running the action.
                for (int i = 0; i < 100 && d == null; i++)
                {
                    System.Threading.Thread.Sleep(100);
                    d = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                }
                System.Threading.Thread.Sleep(500);
                // The action runs on a pool thread, not the dialog's, so it touches controls
                // through Invoke; on failure the dialog is closed with BeginInvoke on its own
                // thread and the exception is rethrown, which faults the task the test waits on.
                try { a(d); }
                catch { d.BeginInvoke((MethodInvoker)d.Close); throw; }
            });
        }

        [Fact]
        public void StartsWithConfigurationTree()
        {
            var p = Gui.Start("MtConfig.exe");
            try { Gui.WindowCenter("^MtConfig$"); }
            finally { p.Kill(); }
        }

        [Fact]
        public void AxesPanelSavesAfterRestartQuestion()
        {
            var f = Open();
            try
            {
                ClickNode(f, "nodeAxes");
                EdiTascApp.Pump(500);
                var panel = Application.OpenForms.OfType<LaaAxes>().Single();
                Gui.Find<NumericUpDown>(panel, "updnVdim").Value = 2;
                Gui.Find<TextBox>(panel, "txtAMask").Text = "0005";
                Assert.False(panel.Controls.OfType<CheckBox>().Single(c => c.Visible && c.Text == "1").Checked);

                // Tab moves the focus to the second button before Return presses it; vDim must
                // stay 0, so that answer saved nothing.
                var no = EdiTascApp.PressWhenShown("^Warning$", "Tab Return");
                Gui.Find<Button>(panel, "button1").PerformClick();
                Assert.True(no.Wait(5000));
                Assert.Equal(0, Mt.ReadInt("MtApp.xml.MtDrv.laa.v0.vDim"));

                Gui.Find<CheckBox>(panel, "chkDrvEnable").Checked = false;
                // Answered with Return this time: vDim 2 comes from the updown, aMask 5 from the
                // text 0005, and the unchecked drive enable is stored as the string 0.
                var yes = EdiTascApp.PressWhenShown("^Warning$", "Return");
                Gui.Find<Button>(panel, "button1").PerformClick();
                Assert.True(yes.Wait(5000));
                Assert.Equal(2, Mt.ReadInt("MtApp.xml.MtDrv.laa.v0.vDim"));
                Assert.Equal(3, Mt.ReadInt("MtApp.xml.MtDrv.laa.v0.vDimPrv"));
                Assert.Equal(5, Mt.ReadInt("MtApp.xml.MtDrv.laa.v0.aMask"));
                Assert.Equal("0", Mt.ReadString("MtApp.xml.MtDrv.laa.v0.DrvEnable.v0"));

                // the panel opened again shows the saved state
                ClickNode(f, "nodeAxes");
                EdiTascApp.Pump(500);
                panel = Application.OpenForms.OfType<LaaAxes>().Single();
                Assert.False(Gui.Find<CheckBox>(panel, "chkDrvEnable").Checked);
            }
            finally { EdiTascApp.Close(f); }
        }

        [Fact]
        public void OutputDescriptorWritesEngineAndEscRestores()
        {
            var f = Open();
            try
            {
                // Started before ClickNode so that it is already polling when the click opens the
                // descriptor dialog.
                var inside = InDialog<HwEditIOData>(d =>
                {
                    Point bit0 = Point.Empty;
                    d.Invoke((MethodInvoker)(() =>
                    {
                        Assert.Equal("Output Descriptor 0", d.Text);
                        Gui.Find<TextBox>(d, "txtAddress").Text = "0310";
                        Gui.Find<TextBox>(d, "txtLabel").Text = "Out \"A\"";
                        Gui.Find<RadioButton>(d, "rbP4C1").Checked = true;
                        Gui.Find<CheckBox>(d, "chkMemBackup").Checked = true;
                        var lbVal0 = Gui.Find<Label>(d, "lbVal0");
                        // The bit label wanted sits in the same row as lbVal0 and carries the int
                        // Tag 0.
                        var b = lbVal0.Parent.Controls.OfType<Label>().Single(l => l.Tag is int && (int)l.Tag == 0 && l.Top == lbVal0.Top);
                        bit0 = b.PointToScreen(new Point(b.Width / 2, b.Height / 2));
                    }));
                    // The address text 0310 must arrive as 0x310, and the label without its double
                    // quotes.
                    Assert.Equal(0x310, Mt.ReadInt("Mtc_d.adr"));
                    Assert.Equal("Out A", Mt.ReadString("Mtc_lt"));
                    Assert.Equal("P4C1", Mt.ReadString("Mtc_d.type"));
                    Assert.Equal(1, Mt.ReadInt("Mtc_d.mapFlags"));

                    // output value 0b11 shown; a click clears bit 0, the timer writes it out through
                    // the inverted bits 0 and 1, so the register gets bit 0
                    Gui.Xdotool($"mousemove {bit0.X} {bit0.Y} click 1");
                    System.Threading.Thread.Sleep(800);
                    Assert.Equal(0x01, Mt.ReadInt("in Mtc_dTmp"));
                    // a new width keeps the output value
                    d.Invoke((MethodInvoker)(() => Gui.Find<NumericUpDown>(d, "updnByteSize").Value = 1));
                    System.Threading.Thread.Sleep(800);
                    Assert.Equal(0x01, Mt.ReadInt("in Mtc_dTmp"));

                    d.Invoke((MethodInvoker)(() => Gui.Find<CheckBox>(d, "chkUseMacro").Checked = true));
                    Assert.Equal(2, Mt.ReadInt("Mtc_md"));
                    d.Invoke((MethodInvoker)(() => Gui.Find<Button>(d, "button1").PerformClick()));
                });
                ClickNode(f, "nodeOutput");
                EdiTascApp.Pump(300);
                Assert.True(inside.Wait(20000));
                // After button1 closes the dialog, the engine holds the earlier descriptor again:
                // address 0x300, type CC, the old label and macro value 0.
                Assert.Equal(0x300, Mt.ReadInt("Mtc_d.adr"));
                Assert.Equal("CC", Mt.ReadString("*_drvPdTypes[Mtc_d.type]"));
                Assert.Equal("Inputs 0-7", Mt.ReadString("Mtc_lt"));
                Assert.Equal(0, Mt.ReadInt("Mtc_md"));
            }
            finally { EdiTascApp.Close(f); }
        }

        [Fact]
        public void InputDescriptorShowsRegisterBits()
        {
            var f = Open();
            try
            {
                // Sets a full mask and no inversion and writes 0x0101 before the dialog opens.
                Mt.Exec("Mtc_dTmp.mask = -1; Mtc_dTmp.inv = 0; out Mtc_dTmp 0x0101");
                string shown = null;
                var inside = InDialog<HwEditIOData>(d => d.Invoke((MethodInvoker)(() =>
                {
                    var lbVal0 = Gui.Find<Label>(d, "lbVal0");
                    // Labels are ordered by Tag, so the string lists bit 0 first and reads
                    // reversed against binary notation: 01000000 has only bit 1 set.
                    var bits = lbVal0.Parent.Controls.OfType<Label>().Where(l => l.Tag is int && l.Top == lbVal0.Top).OrderBy(l => (int)l.Tag);
                    shown = string.Concat(bits.Select(l => l.Text).Take(8));
                    // Closing from inside Invoke ends the modal dialog, which lets the test's Wait
                    // return.
                    d.Close();
                })));
                ClickNode(f, "nodeInput");
                EdiTascApp.Pump(300);
                Assert.True(inside.Wait(20000));
                // register 0x01 in the low byte, inverted bits 0 and 1, masked to 8 bits: 0b10
                Assert.Equal("01000000", shown);
            }
            finally { EdiTascApp.Close(f); }
        }

        [Fact]
        public void OscilloscopeDrawsTraceOfAxis0()
        {
            var f = Open();
            try
            {
                ClickNode(f, "nodeOsci");
                EdiTascApp.Pump(1000);
                var pb = Gui.Find<PictureBox>(f, "pbOsci");
                using (var bmp = new Bitmap(pb.Width, pb.Height))
                {
                    // DrawToBitmap renders the box's current image into bmp, so pixels are checked
                    // without reading the screen.
                    pb.DrawToBitmap(bmp, new Rectangle(0, 0, pb.Width, pb.Height));
                    // following error 12.5 of a 200 half-scale: a green bar just above the middle
                    Assert.Equal(Color.Green.ToArgb(), bmp.GetPixel(2, pb.Height / 2 - 3).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(2, pb.Height / 4).ToArgb());
                }
            }
            finally { EdiTascApp.Close(f); }
        }
    }
}
