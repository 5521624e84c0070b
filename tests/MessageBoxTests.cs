/*
 * Starts MessageBox.exe with a text, a title and a button code, presses a key in its window and
 * checks that the exit code is the DialogResult of that key.
 */
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class MessageBoxTests
    {
        [Theory]
        [InlineData("1", "Escape", DialogResult.Cancel)]
        [InlineData("2", "Return", DialogResult.Yes)]
        public void ExitCodeIsTheButtonPressed(string buttons, string key, DialogResult expected)
        {
            var p = Gui.Start("MessageBox.exe", "Question text", "Box title " + buttons, buttons);
            var c = Gui.WindowCenter("Box title " + buttons);
            Gui.Key(c.x, c.y, key);
            Assert.True(p.WaitForExit(20000));
            Assert.Equal((int)expected, p.ExitCode);
        }

        [Fact]
        public void OneArgumentShowsOkBox()
        {
            var p = Gui.Start("MessageBox.exe", "Only text");
            // With one argument there is no known title to search for, so the test waits 3 s and
            // presses Return at the screen centre.
            System.Threading.Thread.Sleep(3000);
            var s = Screen.PrimaryScreen.Bounds;
            Gui.Key(s.Width / 2, s.Height / 2, "Return");
            Assert.True(p.WaitForExit(20000));
            Assert.Equal((int)DialogResult.OK, p.ExitCode);
        }
    }
}
