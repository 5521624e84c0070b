using System;
using System.Drawing;
using System.Windows.Forms;
using Mtasc;

namespace MtTrace
{
    /// <summary>
    /// The one script input window: Run (or Ctrl+Enter) runs the selected text, or all of it, on
    /// the engine.
    /// </summary>
    public class MtrFormCmd : Form
    {
        private static MtrFormCmd instance;

        /// <summary>
        /// A form closed by the user is disposed, so the next access builds a new one.
        /// </summary>
        public static MtrFormCmd Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed) instance = new MtrFormCmd();
                return instance;
            }
        }

        private TextBox tbScript;
        private Button btnRun;
        private Label lblResult;

        /// <summary>
        /// Private, so the window is reached only through Instance.
        /// </summary>
        private MtrFormCmd()
        {
            tbScript = new TextBox();
            btnRun = new Button();
            lblResult = new Label();
            SuspendLayout();
            tbScript.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbScript.Font = new Font("Courier New", 9F);
            tbScript.Location = new Point(8, 8);
            tbScript.Multiline = true;
            tbScript.Name = "tbScript";
            tbScript.ScrollBars = ScrollBars.Both;
            tbScript.Size = new Size(468, 200);
            tbScript.WordWrap = false;
            tbScript.KeyDown += new KeyEventHandler(tbScript_KeyDown);
            btnRun.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnRun.Location = new Point(396, 216);
            btnRun.Name = "btnRun";
            btnRun.Size = new Size(80, 25);
            btnRun.Text = "Run";
            btnRun.Click += new EventHandler(btnRun_Click);
            lblResult.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblResult.AutoSize = true;
            lblResult.Location = new Point(8, 222);
            lblResult.Name = "lblResult";
            ClientSize = new Size(484, 250);
            Controls.Add(tbScript);
            Controls.Add(btnRun);
            Controls.Add(lblResult);
            Name = "MtrFormCmd";
            Text = "MtTrace - Script";
            ResumeLayout(false);
            PerformLayout();
        }

        private void tbScript_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Return)
            {
                btnRun_Click(sender, e);
                // Keeps the Enter from also inserting a line break into the script.
                e.SuppressKeyPress = true;
            }
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            string cmd = tbScript.SelectionLength > 0 ? tbScript.SelectedText : tbScript.Text;
            // Environment.NewLine is replaced first, so "\r\n" becomes one ";" instead of leaving
            // "\r;". Only a positive result counts as an error.
            bool err = Mt.ExecLock(cmd.Replace(Environment.NewLine, ";").Replace("\n", ";")) > 0;
            lblResult.Text = err ? "Error" : "OK";
            lblResult.ForeColor = err ? Color.Red : Color.Green;
        }
    }
}
