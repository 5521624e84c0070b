using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using EdiTasc;
using Mtasc;
using Obdalia;
using Xunit;

namespace Tests
{
    /// <summary>Each dialog opened from the group window's menu, as a user opens it.</summary>
    public class EdiTascDialogTests
    {
        /// <summary>
        /// Looks only one level below each top-level menu and throws if no item has that name.
        /// PerformClick runs the same handler as a user's click.
        /// </summary>
        static void Menu(FormAxGroup f, string item)
        {
            f.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).First(i => i.Name == item).PerformClick();
        }

        /// <summary>
        /// The pump gives the dialog time to appear. Single throws if none or more than one T is
        /// open, so each test closes its dialog before opening the next.
        /// </summary>
        static T Open<T>(FormAxGroup f, string menuItem) where T : Form
        {
            Menu(f, menuItem);
            EdiTascApp.Pump(500);
            return Application.OpenForms.OfType<T>().Single();
        }

        static Point Center(Control c)
        {
            // The result is in screen coordinates, which is what xdotool moves the pointer in.
            return c.PointToScreen(new Point(c.Width / 2, c.Height / 2));
        }

        [Fact]
        public void CoordinateSystemOffsetsTeachAndCancel()
        {
            var f = EdiTascApp.OpenGroup();
            try
            {
                var d = Open<FormOcTrans>(f, "tsmiOcTrans");
                // While the dialog is open the group window is disabled; after OK it must be
                // enabled again.
                Assert.False(f.Enabled);
                Gui.Find<ComboBox>(d, "cbbCoordSystem").SelectedIndex = 2;
                // Choosing a system writes the engine index at once, before OK. This is why Cancel
                // must put it back.
                Assert.Equal(2, Mt.ReadInt("AppAg[0].iOcTrans"));
                var tb0 = Gui.Find<TextBox>(d, "tboxOfs0");
                // The offset boxes are the visible text boxes on tboxOfs0's row, ordered left to
                // right, so ofs[0] is the first axis.
                var ofs = d.Controls.OfType<TextBox>().Where(t => t.Visible && t.Top == tb0.Top).OrderBy(t => t.Left).ToArray();
                Assert.Equal("10.000", ofs[0].Text);
                ofs[0].Text = "15";
                Gui.Find<TextBox>(d, "tboxOcText").Text = "Vice \"left\"";
                Gui.Find<Button>(d, "buttonOk").PerformClick();
                EdiTascApp.Pump(300);
                Assert.Equal(15.0, Mt.ReadDouble("AppAg[0].ocTrans[2].ofs[0]"));
                // Double quotes typed into the text are stored as single quotes.
                Assert.Equal("Vice 'left'", Mt.ReadString("AppAg[0].ocTrans[2].text"));
                // The group window's coordinate-system box shows the new text after OK.
                Assert.Equal("Vice 'left'", f.cbbCoordSys.Text);
                Assert.True(f.Enabled);

                // teach: the typed value is the position wanted at the current reading
                Mt.Exec("AppAg[0].agch.fag.ocRead[0] = 25.0");
                d = Open<FormOcTrans>(f, "tsmiOcTrans");
                Gui.Find<RadioButton>(d, "rbtSetPosition").Checked = true;
                // tb0 comes from the first dialog and is used only for its Top, so the reopened
                // dialog must lay out that row at the same height.
                ofs = d.Controls.OfType<TextBox>().Where(t => t.Visible && t.Top == tb0.Top).OrderBy(t => t.Left).ToArray();
                Assert.Equal("25.000", ofs[0].Text);
                ofs[0].Text = "20";
                Gui.Find<Button>(d, "buttonOk").PerformClick();
                EdiTascApp.Pump(300);
                Assert.Equal(20.0, Mt.ReadDouble("AppAg[0].ocTrans[2].ofs[0]"));

                d = Open<FormOcTrans>(f, "tsmiOcTrans");
                Gui.Find<ComboBox>(d, "cbbCoordSystem").SelectedIndex = 3;
                Assert.Equal(3, Mt.ReadInt("AppAg[0].iOcTrans"));
                // Index 3 is chosen live and then cancelled, so the engine must return to 2 and
                // the next dialog must show 2.
                Gui.Find<Button>(d, "buttonCancel").PerformClick();
                EdiTascApp.Pump(300);
                Assert.Equal(2, Mt.ReadInt("AppAg[0].iOcTrans"));
                d = Open<FormOcTrans>(f, "tsmiOcTrans");
                Assert.Equal(2, Gui.Find<ComboBox>(d, "cbbCoordSystem").SelectedIndex);
                Assert.Equal("CS2:", Gui.Find<Label>(d, "labCS").Text);
                Gui.Find<Button>(d, "buttonCancel").PerformClick();
                EdiTascApp.Pump(300);

                // OK keeps a chosen system 0 or 1 too
                d = Open<FormOcTrans>(f, "tsmiOcTrans");
                Gui.Find<ComboBox>(d, "cbbCoordSystem").SelectedIndex = 1;
                Gui.Find<Button>(d, "buttonOk").PerformClick();
                EdiTascApp.Pump(300);
                Assert.Equal(1, Mt.ReadInt("AppAg[0].iOcTrans"));
            }
            finally { EdiTascApp.Close(f); }
        }

        [Fact]
        public void JogOpensOnRequestStepsHoldsAndClosesOnRequest()
        {
            var f = EdiTascApp.OpenGroup();
            try
            {
                // The "or" sets the open request bit and keeps any others. Bit 4 in jstat reports
                // the window open, bit 8 in jstatRq closes it, and jstatRq reads 0 once handled.
                Mt.Exec("AppAg[0].xMgr.jogGUI.jstatRq = AppAg[0].xMgr.jogGUI.jstatRq or 4");
                EdiTascApp.Pump(800);
                var d = Application.OpenForms.OfType<FormHanddrive>().Single();
                Assert.Equal(4, Mt.ReadInt("AppAg[0].xMgr.jogGUI.jstat and 4"));
                EdiTascApp.Pump(500);

                Point xPlus = Center(Gui.Find<Button>(d, "buttonXRight"));
                // Real pointer events through xdotool are needed, because the window times the
                // press between mouse down and mouse up. PerformClick has no press.
                Gui.Xdotool($"mousemove {xPlus.X} {xPlus.Y} click 1");
                EdiTascApp.Pump(600);
                Assert.Equal(1.0, Mt.ReadDouble("_ocNext[0]"));

                // Held for 700 ms, the press jogs continuously instead of stepping, and ends at
                // 10001.0.
                Gui.Xdotool($"mousedown 1");
                EdiTascApp.Pump(700);
                Gui.Xdotool($"mouseup 1");
                EdiTascApp.Pump(500);
                Assert.Equal(10001.0, Mt.ReadDouble("_ocNext[0]"));

                // a press that ends on the tick before the continuous jog starts is a step
                var pressTime = typeof(FormHanddrive).GetField("pressTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Gui.Xdotool("mousedown 1");
                // Waits up to about 3000 iterations for pressTime to reach 3 before releasing. A
                // release on that tick adds one step: 10001 + 1 = 10002.
                for (int i = 0; i < 3000 && (int)pressTime.GetValue(d) != 3; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(1); }
                Gui.Find<ComboBox>(d, "cbbDistance").Focus();
                Gui.Xdotool("mouseup 1");
                EdiTascApp.Pump(500);
                Assert.Equal(10002.0, Mt.ReadDouble("_ocNext[0]"));

                var slow = Gui.Find<TextBox>(d, "textBoxSpeedSlow");
                // The box commits on losing focus, so focus is moved away after typing.
                slow.Focus();
                slow.Text = "90";
                Gui.Find<ComboBox>(d, "cbbDistance").Focus();
                EdiTascApp.Pump(200);
                // The engine stores the typed value divided by 60: 90 becomes 1.5. Reopened, the
                // window shows 90.000 again.
                Assert.Equal(90.0 / 60.0, Mt.ReadDouble("AppAg[0].xMgr.jogGui.js.speedSlow[0]"));

                // holding Ctrl then toggles slow and fast once
                int toggles = 0;
                // Ctrl held for a second must flip the fast radio exactly once, not once per key
                // event.
                Gui.Find<RadioButton>(d, "rbSpeedFast").CheckedChanged += (s, e) => toggles++;
                Point stop = Center(Gui.Find<Button>(d, "buttonStop"));
                // FocusAt gives the jog window the keyboard, so the Ctrl events reach it.
                Gui.FocusAt(stop.X, stop.Y);
                Gui.Xdotool("keydown ctrl");
                EdiTascApp.Pump(1000);
                Gui.Xdotool("keyup ctrl");
                EdiTascApp.Pump(300);
                Assert.Equal(1, toggles);

                Mt.Exec("AppAg[0].xMgr.jogGUI.jstatRq = AppAg[0].xMgr.jogGUI.jstatRq or 8");
                EdiTascApp.Pump(800);
                Assert.Empty(Application.OpenForms.OfType<FormHanddrive>());
                Assert.Equal(0, Mt.ReadInt("AppAg[0].xMgr.jogGUI.jstat and 4"));
                Assert.Equal(0, Mt.ReadInt("AppAg[0].xMgr.jogGUI.jstatRq"));

                // the typed speed reads back as typed in the window opened again
                Mt.Exec("AppAg[0].xMgr.jogGUI.jstatRq = AppAg[0].xMgr.jogGUI.jstatRq or 4");
                EdiTascApp.Pump(800);
                d = Application.OpenForms.OfType<FormHanddrive>().Single();
                Assert.Equal("90.000", Gui.Find<TextBox>(d, "textBoxSpeedSlow").Text);
                Mt.Exec("AppAg[0].xMgr.jogGUI.jstatRq = AppAg[0].xMgr.jogGUI.jstatRq or 8");
                EdiTascApp.Pump(800);
            }
            finally { EdiTascApp.Close(f); }
        }

        [Fact]
        public void TerminalLineRunsWithCtrlEnter()
        {
            var f = EdiTascApp.OpenGroup();
            string printed = null;
            // The body runs off the form's thread while that thread keeps pumping. Every control
            // access therefore goes through Invoke, and the sleeps give the UI time to act.
            EdiTascApp.RunWhile(f, () =>
            {
                Point p = Point.Empty;
                f.Invoke((MethodInvoker)(() => Menu(f, "tsmiTerminal")));
                System.Threading.Thread.Sleep(800);
                f.Invoke((MethodInvoker)(() =>
                {
                    var tb = Gui.Find<TextBox>(Application.OpenForms.OfType<FormMtascTerminal>().Single(), "textBoxScripting");
                    // A point inside the script box, in screen coordinates, for the click that
                    // focuses it.
                    p = tb.PointToScreen(new Point(40, 8));
                }));
                Gui.FocusAt(p.X, p.Y);
                // The line is typed as real keys. Ctrl+Return runs it, and its print lands in the
                // group window's tbPrint.
                Gui.Xdotool("click 1 sleep 0.3 type --delay 10 'AppAg[0].print \"from terminal\"'");
                Gui.Xdotool("key ctrl+Return");
                System.Threading.Thread.Sleep(1000);
                f.Invoke((MethodInvoker)(() => printed = Gui.Find<TextBox>(f, "tbPrint").Text));
            });
            // The window is closed before asserting, so a failed assertion does not leave it open.
            EdiTascApp.Close(f);
            Assert.Contains("from terminal", printed);
        }

        [Fact]
        public void SheetShowsCellsAndRefreshes()
        {
            var f = EdiTascApp.OpenGroup();
            try
            {
                var d = Open<FormMtSheetDisplay>(f, "tsmiSheet");
                // no sheet yet: a double-click on the object name has no cells to refresh
                EdiTascApp.Errors.Clear();
                Point objName = Center(Gui.Find<TextBox>(d, "tbObjName"));
                Gui.Xdotool($"mousemove {objName.X} {objName.Y} click --repeat 2 1");
                EdiTascApp.Pump(500);
                Assert.Empty(EdiTascApp.Errors);
                var name = Gui.Find<TextBox>(d, "tbDspSheet");
                name.Text = "sheet1";
                Point p = Center(name);
                // Return in the name box loads the sheet. The title and object name then come from
                // it.
                Gui.Key(p.X, p.Y, "Return");
                EdiTascApp.Pump(500);
                Assert.Equal("Axis Group 0", d.Text);
                Assert.Equal("AppAg[0]", Gui.Find<TextBox>(d, "tbObjName").Text);
                // The column headers are the visible one-character labels, read left to right.
                Assert.Equal(new[] { "X", "Y", "Z" }, d.Controls.OfType<Label>().Where(l => l.Visible && l.Text.Length == 1).OrderBy(l => l.Left).Select(l => l.Text));

                // updateRq = 1 asks the window to refresh. The window must redraw the changed cell
                // and reset the request to 0.
                Mt.Exec("sheet1.getStr[0][1] = \"Y2\"; sheet1.updateRq = 1");
                EdiTascApp.Pump(1500);
                Assert.Contains(d.Controls.OfType<Label>(), l => l.Text == "Y2");
                Assert.Equal(0, Mt.ReadInt("sheet1.updateRq"));
                EdiTascApp.Close(d);
            }
            finally { EdiTascApp.Close(f); }
        }

        [Fact]
        public void TcpClientConnectsSendsAndReceives()
        {
            var f = EdiTascApp.OpenGroup();
            // Listens on loopback at the port the engine's tcpcl object holds. It starts before
            // the window opens, so the client's connect finds it.
            var server = new TcpListener(IPAddress.Loopback, Mt.ReadInt("tcpcl.port"));
            server.Start();
            try
            {
                // The key press is armed before the menu click, so it is already watching when the
                // TCP Client box appears. The task completes once Return has been sent.
                var ok = EdiTascApp.PressWhenShown("^TCP Client$", "Return");
                Menu(f, "tsmiTcpClient");
                Assert.True(ok.Wait(10000));
                var accept = server.AcceptTcpClientAsync();
                // Polls up to 5 s (50 × 100 ms) for the connection while the UI keeps pumping.
                for (int i = 0; i < 50 && !accept.IsCompleted; i++) EdiTascApp.Pump(100);
                var peer = accept.Result.GetStream();
                EdiTascApp.Pump(800);
                // Status 2 while connected, 0 after disconnect.
                Assert.Equal(2, Mt.ReadInt("tcpcl.status"));

                // two packages before the window handles the first: both arrive, quotes as sent
                EdiTascApp.Errors.Clear();
                Mt.Exec("tcpcl.splitSep = -1");
                var b = Encoding.ASCII.GetBytes("hello");
                peer.Write(b, 0, b.Length);
                // The two writes are 600 ms apart and nothing is pumped between them, so both wait
                // unhandled.
                System.Threading.Thread.Sleep(600);
                b = Encoding.ASCII.GetBytes("say \"hi\"");
                peer.Write(b, 0, b.Length);
                System.Threading.Thread.Sleep(600);
                EdiTascApp.Pump(1500);
                Assert.Equal("hello", Mt.ReadString("tcpcl.readBuf[0]"));
                Assert.Equal("say \"hi\"", Mt.ReadString("tcpcl.readBuf[1]"));
                Assert.Equal(2, Mt.ReadInt("tcpcl.readCnt"));
                Assert.Empty(EdiTascApp.Errors);

                var d = Application.OpenForms.OfType<FormTcpClient>().Single();
                Gui.Find<TextBox>(d, "tbToSend").Text = "ping";
                Gui.Find<Button>(d, "btnSend").PerformClick();
                var buf = new byte[16];
                // Read blocks until the client's bytes arrive. 16 bytes is more than "ping" needs.
                int n = peer.Read(buf, 0, buf.Length);
                Assert.Equal("ping", Encoding.ASCII.GetString(buf, 0, n));

                // Connect again disconnects while the server is silent
                Gui.Find<Button>(d, "btnConnect").PerformClick();
                EdiTascApp.Pump(1200);
                Assert.Equal(0, Mt.ReadInt("tcpcl.status"));
                // A Read returning 0 means the client has closed its end.
                Assert.Equal(0, peer.Read(buf, 0, buf.Length));
                EdiTascApp.Close(d);

                // a script's send to a server that dropped the connection is reported as an error
                ok = EdiTascApp.PressWhenShown("^TCP Client$", "Return");
                Menu(f, "tsmiTcpClient");
                Assert.True(ok.Wait(10000));
                accept = server.AcceptTcpClientAsync();
                for (int i = 0; i < 50 && !accept.IsCompleted; i++) EdiTascApp.Pump(100);
                // The server closes the accepted socket at once, so every later script send goes
                // to a dropped connection.
                accept.Result.Close();
                EdiTascApp.Pump(800);
                d = Application.OpenForms.OfType<FormTcpClient>().Single();
                for (int i = 0; i < 3; i++)
                {
                    Mt.Exec("tcpcl.sendBuf = &(\"x\"); tcpcl.sendRq = 1");
                    EdiTascApp.Pump(700);
                }
                // The failed send must show up in the window's history, not as an application
                // error.
                Assert.Empty(EdiTascApp.Errors);
                Assert.Contains("ERROR", Gui.Find<TextBox>(d, "tbHistory").Text);
                EdiTascApp.Close(d);

                // with no engine object the client connects on Connect to the address it shows
                ok = EdiTascApp.PressWhenShown("^TCP Client$", "End BackSpace BackSpace BackSpace BackSpace BackSpace Return");
                Menu(f, "tsmiTcpClient");
                Assert.True(ok.Wait(10000));
                d = Application.OpenForms.OfType<FormTcpClient>().Single();
                Assert.Equal("TcpClient - No Mtasc interface", d.Text);
                EdiTascApp.Pump(500);
                // Accept starts before Connect is clicked, so the incoming connection is caught.
                accept = server.AcceptTcpClientAsync();
                Gui.Find<Button>(d, "btnConnect").PerformClick();
                for (int i = 0; i < 50 && !accept.IsCompleted; i++) EdiTascApp.Pump(100);
                Assert.True(accept.IsCompleted);
                EdiTascApp.Pump(800);
                Assert.Equal("Connected", Gui.Find<TextBox>(d, "tbStatus").Text);
                EdiTascApp.Close(d);
            }
            finally { server.Stop(); EdiTascApp.Close(f); }
        }

        [Fact]
        public void TestGraphicDrawsLine()
        {
            var f = EdiTascApp.OpenGroup();
            try
            {
                var d = Open<FormTestGraphic>(f, "tsmiTestGraphic");
                Gui.Find<Button>(d, "button1").PerformClick();
                var img = (Bitmap)Gui.Find<PictureBox>(d, "pictureBox1").Image;
                // After button1 the pixel at (50, 50) must be red.
                Assert.Equal(Color.Red.ToArgb(), img.GetPixel(50, 50).ToArgb());
                EdiTascApp.Close(d);
            }
            finally { EdiTascApp.Close(f); }
        }
    }
}
