/*
 * Tests the TmLib WinForms helpers against the test engine. Window bounds and splitter distances
 * are saved under MtApp.xml.UserInterface.AxisGroups.v<group>.Windows.<control Name> and restored
 * from there. Other tests copy template controls with an offset, turn comma key presses into dots,
 * and drive InputBox with simulated keys. They also check engine colour packing, captions looked
 * up in getLocText by prefix plus control Name, and ParamHandler round trips, including its error
 * for an unknown type.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Mtasc;
using Obdalia;
using Xunit;

namespace Tests
{
    public class TmLibTests
    {
        class EntryForm : Form { }

        public TmLibTests() { Engine.Init(); }

        [Fact]
        public void WindowAndSplitterPositionsKeptInEngineSettings()
        {
            var saved = new Form { Name = "FormX", StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 50, 400, 300) };
            // The second argument is the group number, and group 0 maps to the v0 node in the
            // path.
            TmLib.XmlSaveControlPosition(saved, 0);
            Assert.Equal("400", Mt.ReadString("MtApp.xml.UserInterface.AxisGroups.v0.Windows.FormX.Width"));
            var read = new Form { Name = "FormX", StartPosition = FormStartPosition.Manual };
            TmLib.XmlReadControlPosition(read, 0);
            Assert.Equal(new Rectangle(100, 50, 400, 300), read.Bounds);

            saved.WindowState = FormWindowState.Maximized;
            TmLib.XmlSaveControlPosition(saved, 0);
            // A maximized window is saved as its negated width, -400. XmlReadWindowState below
            // reads this back as Maximized.
            Assert.Equal("-400", Mt.ReadString("MtApp.xml.UserInterface.AxisGroups.v0.Windows.FormX.Width"));
            TmLib.XmlReadWindowState(read, 0);
            Assert.Equal(FormWindowState.Maximized, read.WindowState);

            var sc = new SplitContainer { Name = "split1", Width = 500 };
            sc.SplitterDistance = 120;
            TmLib.XmlSaveControlPosition(sc, 0);
            var sc2 = new SplitContainer { Name = "split1", Width = 500 };
            TmLib.XmlReadControlPosition(sc2, 0);
            Assert.Equal(sc.SplitterDistance.ToString(), Mt.ReadString("MtApp.xml.UserInterface.AxisGroups.v0.Windows.split1.SpDist"));
            Assert.Equal(sc.SplitterDistance, sc2.SplitterDistance);

            // no entry for the group: nothing is touched
            var other = new Form { Name = "FormX", Width = 222 };
            // Group 5 was never saved, so the read finds no entry and Width stays 222.
            TmLib.XmlReadControlPosition(other, 5);
            Assert.Equal(222, other.Width);
        }

        [Fact]
        public void CopiesTemplateControlShifted()
        {
            var panel = new Panel();
            var tpl = new Label { Parent = panel, Location = new Point(10, 20), Size = new Size(30, 12), Text = "0", TextAlign = ContentAlignment.MiddleRight, Visible = false };
            var copy = new Label();
            // The copy takes the template's location shifted by (15, 5), giving (10+15, 20+5) =
            // (25, 25). It also takes the size, parent, TextAlign and Text.
            TmLib.CopyControlDxDy(tpl, copy, 15, 5);
            Assert.Equal(new Point(25, 25), copy.Location);
            Assert.Equal(tpl.Size, copy.Size);
            Assert.Same(panel, copy.Parent);
            Assert.Equal(ContentAlignment.MiddleRight, copy.TextAlign);
            Assert.Equal("0", copy.Text);
            var below = new Label();
            // Only y shifts: (10, 20+40) = (10, 60).
            TmLib.CopyControlDy(tpl, below, 40);
            Assert.Equal(new Point(10, 60), below.Location);
        }

        [Fact]
        public void InputHelpersCommaToDotAndInputBox()
        {
            var f = new EntryForm();
            TmLib.SetComma2DotHandler(f);
            Assert.True(f.KeyPreview);
            var e = new KeyPressEventArgs(',');
            // OnKeyPress is protected, so reflection calls it to push a comma through the form's
            // handlers without a message loop. The handler rewrites KeyChar in place.
            typeof(Form).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { e });
            Assert.Equal('.', e.KeyChar);

            string v = "start";
            // InputBox blocks while its dialog is open, so the key presser must be started first.
            // It waits for a window titled exactly "Ask" and sends End, x and Return, which
            // appends x to "start" and confirms.
            var ok = EdiTascApp.PressWhenShown("^Ask$", "End x Return");
            Assert.Equal(DialogResult.OK, TmLib.InputBox("Ask", "Value?", ref v));
            // Waiting on the task makes sure the keys were really sent before the test moves on.
            Assert.True(ok.Wait(5000));
            Assert.Equal("startx", v);

            var cancel = EdiTascApp.PressWhenShown("^Ask$", "Escape");
            Assert.Equal(DialogResult.Cancel, TmLib.InputBox("Ask", "Value?", ref v));
            Assert.True(cancel.Wait(5000));
        }

        [Fact]
        public void EngineColoursPackRedInLowByte()
        {
            // Red goes in the lowest byte: R=0x11, G=0x22, B=0x33 packs to 0x332211.
            Assert.Equal(0x332211, TmLib.ColorToMt(Color.FromArgb(0x11, 0x22, 0x33)));
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), TmLib.ColorFromMt(0x0000FF).ToArgb());
        }

        [Fact]
        public void CaptionsFromEngineTexts()
        {
            Mt.Exec("MtAppx.getLocText[\"Jog.btnClose\"] = \"Schliessen\"");
            var b = new Button { Name = "btnClose", Text = "Close" };
            // The lookup key is the prefix plus the control Name, here "Jog.btnClose".
            TmLib.GetLocText("Jog.", b);
            Assert.Equal("Schliessen", b.Text);
            var noText = new Label { Name = "lblNone" };
            TmLib.GetLocText("Jog.", noText);
            // With no entry for the key, the caption becomes the key itself.
            Assert.Equal("Jog.lblNone", noText.Text);
        }

        [Fact]
        public void ParamHandlerWritesAndReads()
        {
            Mt.Exec("par.speed = 0.0");
            var p = new TmLib.ParamHandler("double", "F1", "speed");
            // The written value is rounded to the F1 format first, so 2.46 is stored as 2.5.
            p.writeToMt("par", "2.46");
            Assert.Equal(2.5, Mt.ReadDouble("par.speed"));
            Assert.Equal("2.5", p.readFromMt("par"));
            var s = new TmLib.ParamHandler("string", "", "name");
            s.writeToMt("par", "a\\b");
            Assert.Equal("a\\b", s.readFromMt("par"));
            // An unknown type does not throw; it reports "Illegal dtype in Tag" through the engine
            // callback.
            new TmLib.ParamHandler("float", "", "x").writeToMt("par", "1");
            Assert.Contains(Engine.Calls, c => c.text == "Illegal dtype in Tag");
        }
    }
}
