/*
 * Jog window for one controller channel. Mouse presses on the axis buttons and arrow or page keys
 * only record a pressed state. A background thread polls every 100 ms and turns that state into
 * controller script commands. A press released within the first polls moves the axis once by the
 * step distance chosen in the combo box; a longer hold starts a long relative move that is stopped
 * on release. Load reads step distances and speeds from the controller and starts the thread;
 * closing stops it, writes the steps back and saves them to XML.
 */
namespace Obdalia
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    public class FormHanddrive : Form
    {
        /// <summary>
        /// Channel index from the constructor; selects appAg and is handed to the worker thread.
        /// </summary>
        private int agi;
        private Button btnApplyPos;
        private Button btnClose;
        private Button buttonADown;
        private Button buttonAUp;
        private Button buttonBDown;
        private Button buttonBUp;
        private Button buttonCDown;
        private Button buttonCUp;
        private Button buttonStop;
        private Button buttonUDown;
        private Button buttonUUp;
        private Button buttonVDown;
        private Button buttonVUp;
        private Button buttonXLeft;
        private Button buttonXRight;
        private Button buttonYDown;
        private Button buttonYUp;
        private Button buttonZDown;
        private Button buttonZUp;
        private CAppAg appAg;
        private ComboBox cbbDistance;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Sign written into the move command, "+" or "-"; always set together with iAxis by a
        /// button press or jog key.
        /// </summary>
        private string dir = "+";
        /// <summary>
        /// Step distance text as shown in the combo box; it goes into the step move only when it
        /// parses as a number.
        /// </summary>
        private string distanceAsString = "0";
        /// <summary>
        /// Set while typing in the combo box; on leave the typed text replaces the fifth, custom
        /// item.
        /// </summary>
        private bool distanceWasChanged = false;
        /// <summary>
        /// Zero-based axis index put into _ocNext[...] by the worker's move commands.
        /// </summary>
        private int iAxis;
        private int iOcTransPrv;
        private int toolIndexPrv;
        /// <summary>
        /// Sixteen buttons in minus/plus pairs: entry 2*i moves axis i negatively, entry 2*i+1
        /// positively.
        /// </summary>
        private Button[] jogButton;
        private Label lblFastTip;
        private Label lblSpeed;
        private Label lblStepDist;
        /// <summary>
        /// Last modifier state seen by the worker. It starts at Control, so a first tick with Ctrl
        /// already held finds no change and does not toggle the speed.
        /// </summary>
        private Keys modKeys = Keys.Control;
        private bool moveDistanceRunning = false;
        /// <summary>
        /// True while a continuous jog started by a long press runs; the release then stops it
        /// instead of making a step.
        /// </summary>
        private bool motionActive = false;
        /// <summary>
        /// True between press and release; written by the UI handlers and read by the worker.
        /// </summary>
        private bool pressing = false;
        /// <summary>
        /// Poll counter for the current press: 0 when idle, 1 on press, then raised once per tick
        /// up to 4.
        /// </summary>
        private int pressTime = 0;
        private PictureBox pbTopMost;
        private RadioButton rbSpeedFast;
        private RadioButton rbSpeedSlow;
        /// <summary>
        /// Controller change counter taken when the form is built; the worker issues mreset
        /// whenever the live value differs from this copy, then takes the new value.
        /// </summary>
        private int ctransChangedCnt = Mtasc.Mt.ReadInt("plc.dirtyFlags.origin 'C'");
        private CAppAg.MtThread ttimer1;
        /// <summary>
        /// Worker loop control: the thread sets 1 when it starts and loops while the value is below
        /// 3; FormClosed sets 3.
        /// </summary>
        private int ttimer1State = 0;
        private bool locked = false;
        public GroupBox grpBoxGui;
        /// <summary>
        /// Read by the caller after closing; true only when the apply button closed the window.
        /// </summary>
        public bool useLastPos = false;
        /// <summary>
        /// Set when a speed box is left, so the next tick re-runs the speed toggle check even
        /// without a modifier change.
        /// </summary>
        private bool speedDirty = false;
        private TextBox textBoxSpeedFast;
        private TextBox textBoxSpeedSlow;

        /// <summary>
        /// Keeps the channel index and its app object, which every later controller command uses,
        /// then builds the controls.
        /// </summary>
        public FormHanddrive(int agIndex)
        {
            this.agi = agIndex;
            this.appAg = CAppAg.GetAg(this.agi);
            this.InitializeComponent();
        }

        /// <summary>
        /// Uses invariant culture without thousands separators, so "1.5" and "1e3" pass while "1,5"
        /// and an empty string fail.
        /// </summary>
        private static bool IsNumber(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// Does not clear pressing itself; FormClosed does that while the worker still runs.
        /// </summary>
        private void btnApplyPos_Click(object sender, EventArgs e)
        {
            this.useLastPos = true;
            this.Close();
        }

        /// <summary>
        /// Also reached by Escape, since this is the CancelButton; clears pressing before closing.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.jogStop();
            this.useLastPos = false;
            this.Close();
        }

        /// <summary>
        /// Ends the press when focus leaves a jog button, so the worker sees a release even without
        /// a MouseUp.
        /// </summary>
        private void Button_LostFocus(object sender, EventArgs e)
        {
            this.jogStop();
        }

        /// <summary>
        /// Sends mstop 3 and a channel reset directly; pressing and motionActive are left as they
        /// are.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            CAppAg.ExecR(this.appAg.ag + ".agch.fag.mstop 3; " + this.appAg.ag + ".agch.reset;");
        }

        /// <summary>
        /// Item 4 starts empty and Load fills it from step[4]; storing the typed text there keeps
        /// the custom distance in the list, and FormClosed writes it back.
        /// </summary>
        private void cbbDistance_Leave(object sender, EventArgs e)
        {
            if (this.distanceWasChanged)
            {
                this.cbbDistance.Items[4] = this.distanceAsString;
                this.distanceWasChanged = false;
            }
        }

        private void cbbDistance_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.distanceAsString = this.cbbDistance.Text;
        }

        private void cbbDistance_TextUpdate(object sender, EventArgs e)
        {
            this.distanceAsString = this.cbbDistance.Text;
            this.distanceWasChanged = true;
        }

        /// <summary>
        /// Keystroke filter for the distance combo and both speed boxes: backspace and '-' pass,
        /// ',' becomes '.', other non-digits are dropped and a second '.' is refused. Example:
        /// typing "1,5" yields "1.5", and a further '.' is blocked.
        /// </summary>
        private void control_KeyPress_numericCheck(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b')
            {
                if (e.KeyChar == '-')
                {
                    return;
                }
                Control control = (Control)sender;
                if (e.KeyChar == ',')
                {
                    e.KeyChar = '.';
                }
                if (!(char.IsDigit(e.KeyChar) || (e.KeyChar == '.')))
                {
                    e.Handled = true;
                }
                if ((e.KeyChar == '.') && control.Text.Contains("."))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Clicking empty group space moves focus off the edit controls, which lets KeyDown and
        /// ProcessCmdKey handle jog keys again.
        /// </summary>
        private void grpBoxGui_Click(object sender, EventArgs e)
        {
            this.grpBoxGui.Focus();
        }

        /// <summary>
        /// Locks the jog wheel, loads the current jog speed and acceleration as move parameters and
        /// resets the channel thread before the worker moves.
        /// </summary>
        private void JogWheelLock()
        {
            CAppAg.ExecR(this.appAg.ag + ".xMgr.jogWheel.lock 1; mp_f = " + this.appAg.ag + ".xMgr.jogGui.spCurr; mp_r = " + this.appAg.ag + ".xMgr.jogGui.js.accel; MvPar; Thread_agi.reset;");
        }

        /// <summary>
        /// Loads the jog wheel's own fast speed and acceleration as move parameters and unlocks it;
        /// runs after each step move and after stopping a continuous jog.
        /// </summary>
        private void JogWheelUnlock()
        {
            CAppAg.ExecR("mp_f = " + this.appAg.ag + ".xMgr.jogWheel.js.speedFast; mp_r = " + this.appAg.ag + ".xMgr.jogWheel.js.accel; MvPar; " + this.appAg.ag + ".xMgr.jogWheel.unlock");
        }

        /// <summary>
        /// Tag is 2*axis plus 1 for plus: the low bit picks the sign, the rest the axis. Example:
        /// Tag 5 (buttonZUp) gives axis 2 and "+". pressTime restarts at 1, so the worker times the
        /// hold from this press.
        /// </summary>
        private void jogButton_MouseDown(object sender, MouseEventArgs e)
        {
            bool lockedPrv = this.locked;
            this.locked = true;
            this.pressing = true;
            this.pressTime = 1;
            int tag = (int)((Button)sender).Tag;
            this.iAxis = tag >> 1;
            if ((tag & 1) == 0)
            {
                this.dir = "-";
            }
            else
            {
                this.dir = "+";
            }
            this.locked = lockedPrv;
        }

        private void jogButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.jogStop();
        }

        /// <summary>
        /// Only clears pressing; on its next tick the worker picks step or stop from pressTime and
        /// motionActive.
        /// </summary>
        private void jogStop()
        {
            bool lockedPrv = this.locked;
            this.locked = true;
            this.pressing = false;
            this.locked = lockedPrv;
        }

        private void MoveDistance(int index, string direction)
        {
            if (this.rbSpeedSlow.Checked)
            {
                CAppAg.ExecR("ml_f = " + this.appAg.ag + ".xMgr.jogGui.js.speedSlow[0]; MvPar;");
            }
            else
            {
                CAppAg.ExecR("ml_f = " + this.appAg.ag + ".xMgr.jogGui.js.speedFast[0]; MvPar;");
            }
            if (IsNumber(this.distanceAsString) && (direction == "+" || direction == "-"))
            {
                CAppAg.ExecR("_ocNext[" + index.ToString() + "] = _ocNext[" + index.ToString() + "] " + direction + " " + this.distanceAsString + "; ml;");
            }
        }

        private void FormHanddrive_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Setting state 3 ends the worker loop; the 200 ms wait spans two of its 100 ms sleeps
            // before termination is checked and the channel is reset. If the thread never ran,
            // this stop sequence is skipped.
            if (this.ttimer1.IsRunning())
            {
                this.jogStop();
                this.ttimer1State = 3;
                System.Threading.Thread.Sleep(200);
                this.ttimer1.CheckIfTerminated();
                CAppAg.ExecR(this.appAg.ag + ".agch.reset");
            }
            TmLib.XmlSaveControlPosition(this, 0);
            // Held under the same appAg lock as the jstat change in Load. Only non-empty numeric
            // items are written to step[i], then the selection to si; an exception in this block
            // is swallowed so the XML save still runs.
            lock (this.appAg)
            {
                Mtasc.Mt.Exec(this.appAg.ag + ".xMgr.jogGUI.jstat = " + this.appAg.ag + ".xMgr.jogGUI.jstat and -1 xor 4 + 8");
                Mtasc.Mt.Exec(this.appAg.ag + ".xMgr.jogGUI.jstatRq = " + this.appAg.ag + ".xMgr.jogGUI.jstatRq and -1 xor 4 + 8");
                try
                {
                    for (int i = 0; i < this.cbbDistance.Items.Count; i++)
                    {
                        string str = this.cbbDistance.Items[i].ToString();
                        if (str != "" && IsNumber(str))
                        {
                            CAppAg.ExecR(this.appAg.ag + ".xMgr.jogGui.js.step[" + i.ToString() + "] = " + str);
                        }
                    }
                    CAppAg.ExecR(this.appAg.ag + ".xMgr.jogGui.js.si = " + this.cbbDistance.SelectedIndex.ToString());
                }
                catch
                {
                }
                CAppAg.ExecR(this.appAg.ag + ".getXmlAg.JogSettings.jogGui_js._Mt2Xml " + this.appAg.ag + ".xMgr.jogGui.js");
            }
        }

        /// <summary>
        /// Right/Left drive axis 0, Up/Down axis 1 and PageUp/PageDown axis 2; keys are ignored
        /// while an edit control has focus. pressTime is only set when idle, so auto-repeat keeps
        /// the first press time and a held key becomes a continuous jog, not repeated steps.
        /// </summary>
        private void FormHanddrive_KeyDown(object sender, KeyEventArgs e)
        {
            if (!(this.cbbDistance.Focused || (this.textBoxSpeedSlow.Focused || this.textBoxSpeedFast.Focused)))
            {
                bool jogKey = false;
                if (e.KeyCode == Keys.Right)
                {
                    this.dir = "+";
                    this.iAxis = 0;
                    jogKey = true;
                }
                else if (e.KeyCode == Keys.Left)
                {
                    this.dir = "-";
                    this.iAxis = 0;
                    jogKey = true;
                }
                else if (e.KeyCode == Keys.Up)
                {
                    this.dir = "+";
                    this.iAxis = 1;
                    jogKey = true;
                }
                else if (e.KeyCode == Keys.Down)
                {
                    this.dir = "-";
                    this.iAxis = 1;
                    jogKey = true;
                }
                else if (e.KeyCode == Keys.PageUp)
                {
                    this.dir = "+";
                    this.iAxis = 2;
                    jogKey = true;
                }
                else if (e.KeyCode == Keys.PageDown)
                {
                    this.dir = "-";
                    this.iAxis = 2;
                    jogKey = true;
                }
                if (jogKey)
                {
                    bool lockedPrv = this.locked;
                    this.locked = true;
                    this.pressing = true;
                    if (this.pressTime == 0)
                    {
                        this.pressTime = 1;
                    }
                    this.locked = lockedPrv;
                }
            }
        }

        /// <summary>
        /// A jog key release ends the press even while an edit control has focus.
        /// </summary>
        private void FormHanddrive_KeyUp(object sender, KeyEventArgs e)
        {
            bool jogKey = false;
            switch (e.KeyCode)
            {
                case Keys.Down:
                    jogKey = true;
                    break;
                case Keys.Left:
                    jogKey = true;
                    break;
                case Keys.Right:
                    jogKey = true;
                    break;
                case Keys.Up:
                    jogKey = true;
                    break;
                case Keys.PageUp:
                    jogKey = true;
                    break;
                case Keys.PageDown:
                    jogKey = true;
                    break;
            }
            if (jogKey)
            {
                this.jogStop();
            }
        }

        /// <summary>
        /// Focus leaving the form ends any press.
        /// </summary>
        private void FormHanddrive_Leave(object sender, EventArgs e)
        {
            this.jogStop();
        }

        /// <summary>
        /// Arrow keys count as input keys, so they reach the key handlers instead of moving focus
        /// between controls.
        /// </summary>
        protected override bool IsInputKey(Keys key)
        {
            switch (key)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(key);
        }

        private void FormHanddrive_Load(object sender, EventArgs e)
        {
            this.Text = Mtasc.Mt.GetLocText("Jog.FormHanddrive");
            TmLib.GetLocText("Jog.", this.lblFastTip);
            TmLib.GetLocText("Jog.", this.lblStepDist);
            TmLib.GetLocText("Jog.", this.lblSpeed);
            this.rbSpeedSlow.Text = Mtasc.Mt.GetLocText("Jog.rbSpeedSlow") + this.appAg.strSpeedUnit;
            this.rbSpeedFast.Text = Mtasc.Mt.GetLocText("Jog.rbSpeedFast") + this.appAg.strSpeedUnit;
            TmLib.GetLocText("Jog.", this.btnApplyPos);
            TmLib.GetLocText("Jog.", this.btnClose);
            this.locked = true;
            this.appAg.SetAgColor(this);
            this.Icon = CAppAg.EtIcon;
            this.pbTopMost.Image = EdiTasc.Properties.Resources.Pin1;
            // Restores the window position stored under index 0, the index FormClosed saves with.
            TmLib.XmlReadControlPosition(this, 0);
            this.iOcTransPrv = Mtasc.Mt.ReadInt(this.appAg.ag + ".iOcTrans");
            string[] axisLabels = null;
            // Button labels follow the active coordinate system, machine or the other set.
            if (this.appAg.coordSysMgr.coordType == CoordType.MACHINE_COORDINATES)
            {
                axisLabels = this.appAg.axisLabelsMc;
            }
            else
            {
                axisLabels = this.appAg.axisLabelsOc;
            }
            this.jogButton = new Button[16];
            this.jogButton[0] = this.buttonXLeft;
            this.jogButton[1] = this.buttonXRight;
            this.jogButton[2] = this.buttonYDown;
            this.jogButton[3] = this.buttonYUp;
            this.jogButton[4] = this.buttonZDown;
            this.jogButton[5] = this.buttonZUp;
            this.jogButton[6] = this.buttonADown;
            this.jogButton[7] = this.buttonAUp;
            this.jogButton[8] = this.buttonBDown;
            this.jogButton[9] = this.buttonBUp;
            this.jogButton[10] = this.buttonCDown;
            this.jogButton[11] = this.buttonCUp;
            this.jogButton[12] = this.buttonUDown;
            this.jogButton[13] = this.buttonUUp;
            this.jogButton[14] = this.buttonVDown;
            this.jogButton[15] = this.buttonVUp;
            // Only the first vDim axes get labels, mouse handlers, visibility and integer tags;
            // the rest stay hidden. The mouse handlers cast Tag to int, and only these buttons get
            // them.
            for (int i = 0; i < this.appAg.vDim; i++)
            {
                this.jogButton[2 * i].Text = axisLabels[i];
                this.jogButton[(2 * i) + 1].Text = axisLabels[i];
                this.jogButton[2 * i].MouseDown += new MouseEventHandler(this.jogButton_MouseDown);
                this.jogButton[(2 * i) + 1].MouseDown += new MouseEventHandler(this.jogButton_MouseDown);
                this.jogButton[2 * i].MouseUp += new MouseEventHandler(this.jogButton_MouseUp);
                this.jogButton[(2 * i) + 1].MouseUp += new MouseEventHandler(this.jogButton_MouseUp);
                this.jogButton[2 * i].Visible = true;
                this.jogButton[(2 * i) + 1].Visible = true;
                this.jogButton[2 * i].Tag = 2 * i;
                this.jogButton[(2 * i) + 1].Tag = (2 * i) + 1;
            }
            // LostFocus goes on all sixteen buttons, hidden ones included.
            foreach (Button button in this.jogButton)
            {
                button.LostFocus += new EventHandler(this.Button_LostFocus);
            }
            // Five slots, four presets and an empty custom slot; the loop below replaces each one
            // with the controller's step[j], formatted with ocFmt.
            string[] items = new string[] { "100.0", "10.0", "1.0", "0.1", "" };
            this.cbbDistance.Items.AddRange(items);
            try
            {
                for (int j = 0; j < this.cbbDistance.Items.Count; j++)
                {
                    this.cbbDistance.Items[j] = Mtasc.Mt.ReadDouble(this.appAg.ag + ".xMgr.jogGui.js.step[" + j.ToString() + "]").ToString(CAppAg.ocFmt, Mtasc.Mt.ciFormat);
                }
                this.cbbDistance.SelectedIndex = Mtasc.Mt.ReadInt(this.appAg.ag + ".xMgr.jogGui.js.si");
            }
            catch
            {
                // If any read fails or the stored index is rejected, the first item is selected.
                this.cbbDistance.SelectedIndex = 0;
            }
            this.cbbDistance.KeyPress += new KeyPressEventHandler(this.control_KeyPress_numericCheck);
            this.distanceAsString = this.cbbDistance.Text;
            // The shown speed is the controller value times speedFac, and the Leave handlers
            // divide by it again. With a factor of 60, a stored 10 shows as 600.
            this.textBoxSpeedSlow.Text = (Mtasc.Mt.ReadDouble(this.appAg.ag + ".xMgr.jogGui.js.speedSlow[0]") * this.appAg.speedFac).ToString(CAppAg.ocFmt, Mtasc.Mt.ciFormat);
            this.textBoxSpeedFast.Text = (Mtasc.Mt.ReadDouble(this.appAg.ag + ".xMgr.jogGui.js.speedFast[0]") * this.appAg.speedFac).ToString(CAppAg.ocFmt, Mtasc.Mt.ciFormat);
            this.textBoxSpeedSlow.KeyPress += new KeyPressEventHandler(this.control_KeyPress_numericCheck);
            this.textBoxSpeedFast.KeyPress += new KeyPressEventHandler(this.control_KeyPress_numericCheck);
            this.rbSpeedSlow.Select();
            this.grpBoxGui.Click += new EventHandler(this.grpBoxGui_Click);
            lock (this.appAg)
            {
                Mtasc.Mt.Exec(this.appAg.ag + $".xMgr.jogGUI.jstat = {this.appAg.ag}.xMgr.jogGUI.jstat or 4");
            }
            this.locked = false;
            // Worker body: marks the thread as started, sends the jog acceleration, then runs
            // ThreadTimerTick every 100 ms until FormClosed sets state 3.
            CAppAg.MtThread.threadCode deleg = delegate {
                this.ttimer1State = 1;
                CAppAg.ExecR("Thread_fag.mp_r._ = " + this.appAg.ag + ".xMgr.jogGui.js.accel; Thread_fag.posiWrite;");
                while (this.ttimer1State < 3)
                {
                    this.ThreadTimerTick();
                    System.Threading.Thread.Sleep(100);
                }
            };
            // Pushes the selected radio button's speed set into spCurr before the worker starts.
            this.rbSpeedSlow_CheckedChanged(null, null);
            this.ttimer1 = new CAppAg.MtThread(deleg, CAppAg.MtThread.TLockLevel.ncLock, this.agi, 0);
            System.Threading.Thread.Sleep(100);
            // The thread gets 100 ms to start; if it is not running then, the window closes at
            // once.
            if (!this.ttimer1.IsRunning())
            {
                this.Close();
            }
        }

        private void FormHanddrive_MouseEnter(object sender, EventArgs e)
        {
            CAppAg.MouseEnter(this);
        }

        /// <summary>
        /// Same arrow key marking as IsInputKey, done at the preview stage.
        /// </summary>
        private void FormHanddrive_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    e.IsInputKey = true;
                    break;
            }
        }

        /// <summary>
        /// Turns on always-on-top to match the Pin1 image set in Load; the pin click toggles both
        /// together.
        /// </summary>
        private void FormHanddrive_Shown(object sender, EventArgs e)
        {
            this.TopMost = true;
        }

        private void pbTopMost_Click(object sender, EventArgs e)
        {
            if (this.TopMost)
            {
                this.pbTopMost.Image = EdiTasc.Properties.Resources.Pin0;
                this.TopMost = false;
            }
            else
            {
                this.pbTopMost.Image = EdiTasc.Properties.Resources.Pin1;
                this.TopMost = true;
            }
        }

        /// <summary>
        /// With an edit control focused, returning false leaves the key to that control. Otherwise
        /// arrow keys go straight to the KeyDown handler and are consumed, so auto-repeat arrives
        /// here too; page keys reach KeyDown through KeyPreview.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (this.cbbDistance.Focused || (this.textBoxSpeedSlow.Focused || this.textBoxSpeedFast.Focused))
            {
                return false;
            }
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    this.FormHanddrive_KeyDown(Control.FromHandle(msg.HWnd), new KeyEventArgs(keyData));
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Copies the selected speed set into spCurr. It runs from Load and whenever either radio
        /// button changes, including the worker's Ctrl toggle.
        /// </summary>
        private void rbSpeedSlow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbSpeedSlow.Checked)
            {
                CAppAg.ExecR(this.appAg.ag + ".xMgr.jogGui.spCurr = " + this.appAg.ag + ".xMgr.jogGui.js.speedSlow;");
            }
            else
            {
                CAppAg.ExecR(this.appAg.ag + ".xMgr.jogGui.spCurr = " + this.appAg.ag + ".xMgr.jogGui.js.speedFast;");
            }
        }

        /// <summary>
        /// Divides the shown value by speedFac before storing it; non-numeric text is not written,
        /// but speedDirty is set either way.
        /// </summary>
        private void textBoxSpeedFast_Leave(object sender, EventArgs e)
        {
            if (IsNumber(this.textBoxSpeedFast.Text))
            {
                CAppAg.ExecFmtR("{0}.xMgr.jogGui.js.speedFast[0] = {1};", this.appAg.ag, double.Parse(this.textBoxSpeedFast.Text, CultureInfo.InvariantCulture) / this.appAg.speedFac);
            }
            this.speedDirty = true;
        }

        private void textBoxSpeedSlow_Leave(object sender, EventArgs e)
        {
            if (IsNumber(this.textBoxSpeedSlow.Text))
            {
                CAppAg.ExecFmtR("{0}.xMgr.jogGui.js.speedSlow[0] = {1};", this.appAg.ag, double.Parse(this.textBoxSpeedSlow.Text, CultureInfo.InvariantCulture) / this.appAg.speedFac);
            }
            this.speedDirty = true;
        }

        /// <summary>
        /// Runs on the worker thread every 100 ms; radio changes and closing are handed to the UI
        /// thread with Invoke or BeginInvoke.
        /// </summary>
        private void ThreadTimerTick()
        {
            this.locked = true;
            if (this.ctransChangedCnt != Mtasc.Mt.ReadInt("plc.dirtyFlags.origin 'C'"))
            {
                this.ctransChangedCnt = Mtasc.Mt.ReadInt("plc.dirtyFlags.origin 'C'");
                CAppAg.ExecR("mreset");
            }
            // Runs only on a modifier change or after a speed edit. A change to exactly Ctrl flips
            // slow and fast; letting go of Ctrl does not flip back, so each Ctrl press flips once.
            // A speed edit with Ctrl still held flips again.
            if (CAppAg.ModifierKeys != this.modKeys || this.speedDirty)
            {
                this.modKeys = CAppAg.ModifierKeys;
                this.speedDirty = false;
                if (this.modKeys == Keys.Control)
                {
                    if (this.rbSpeedSlow.Checked)
                    {
                        // Invoke waits for the UI thread, so the CheckedChanged handler has
                        // updated spCurr before a running jog reads it below.
                        this.Invoke(new MethodInvoker(() => this.rbSpeedFast.Checked = true));
                    }
                    else
                    {
                        this.Invoke(new MethodInvoker(() => this.rbSpeedSlow.Checked = true));
                    }
                    if (this.motionActive)
                    {
                        CAppAg.ExecR("mp_f = " + this.appAg.ag + ".xMgr.jogGui.spCurr; MvPar;");
                    }
                }
            }
            // Hold timing: pressTime is 1 at press, and the next ticks raise it to 2 and 3. The
            // tick that finds 3 starts a relative move of 10000 in dir on iAxis and raises
            // pressTime to 4, where it stays. A hold of about 200 to 300 ms thus becomes a
            // continuous jog.
            if (this.pressing)
            {
                if (this.pressTime == 3)
                {
                    this.JogWheelLock();
                    this.motionActive = true;
                    CAppAg.ExecFmtR("_ocNext[{0}] = _ocNext[{0}] {1} 10000; mp", this.iAxis, this.dir);
                }
                if (this.pressTime < 4)
                {
                    this.pressTime++;
                }
            }
            else
            {
                // A release while pressTime is still 1 to 3, before the continuous jog started,
                // counts as a click. It moves once by the selected step distance and waits for
                // that move before unlocking the jog wheel.
                if (((this.pressTime > 0) && (this.pressTime < 4)) && !this.motionActive)
                {
                    this.JogWheelLock();
                    // With a non-numeric distance no move is sent, but the wheel is still locked
                    // and unlocked.
                    if (this.rbSpeedFast.Checked)
                    {
                        CAppAg.ExecR("mp_f = AppAgC.xMgr.jogGui.js.speedFast; MvPar;");
                    }
                    else
                    {
                        CAppAg.ExecR("mp_f = AppAgC.xMgr.jogGui.js.speedSlow; MvPar;");
                    }
                    if (IsNumber(this.distanceAsString))
                    {
                        CAppAg.ExecFmtR("_ocNext[{0}] = _ocNext[{0}] {1} {2}; mp; wait 0 3;", this.iAxis, this.dir, this.distanceAsString);
                    }
                    this.JogWheelUnlock();
                }
                // Stops the continuous jog, waits for it, resets the thread, then restores the jog
                // wheel.
                if (this.motionActive)
                {
                    CAppAg.ExecR("Thread_fag.mstop 1; wait 0 3; Thread_agi.reset;");
                    this.JogWheelUnlock();
                    this.motionActive = false;
                    this.lblFastTip.ForeColor = Color.DarkGray;
                }
                // Back at 0, later ticks skip the step branch until a new press.
                if (this.pressTime != 0)
                {
                    this.pressTime = 0;
                }
            }
            this.locked = false;
            // Bit 8 of jstatRq is polled as an external request to close this window; the close
            // runs on the window's UI thread, not on this worker.
            if (Mtasc.Mt.ReadInt("AppAgC.xMgr.jogGUI.jstatRq and 8") != 0)
            {
                this.BeginInvoke(new MethodInvoker(this.Close));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: every axis button starts hidden with an empty string Tag and gets its
        /// label, integer tag and handlers in Load. KeyPreview lets the form see keys before its
        /// controls, and btnClose as CancelButton makes Escape close the window.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHanddrive));
            this.buttonYUp = new Button();
            this.buttonYDown = new Button();
            this.buttonXLeft = new Button();
            this.buttonXRight = new Button();
            this.buttonZUp = new Button();
            this.buttonZDown = new Button();
            this.lblFastTip = new Label();
            this.grpBoxGui = new GroupBox();
            this.cbbDistance = new ComboBox();
            this.textBoxSpeedFast = new TextBox();
            this.textBoxSpeedSlow = new TextBox();
            this.rbSpeedFast = new RadioButton();
            this.rbSpeedSlow = new RadioButton();
            this.lblSpeed = new Label();
            this.lblStepDist = new Label();
            this.pbTopMost = new PictureBox();
            this.buttonVDown = new Button();
            this.buttonUDown = new Button();
            this.buttonCDown = new Button();
            this.buttonBDown = new Button();
            this.buttonADown = new Button();
            this.buttonStop = new Button();
            this.buttonVUp = new Button();
            this.buttonUUp = new Button();
            this.buttonCUp = new Button();
            this.buttonBUp = new Button();
            this.buttonAUp = new Button();
            this.btnClose = new Button();
            this.btnApplyPos = new Button();
            this.grpBoxGui.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pbTopMost).BeginInit();
            this.SuspendLayout();
            // buttonYUp
            this.buttonYUp.Image = (Image)resources.GetObject("buttonYUp.Image");
            this.buttonYUp.ImageAlign = ContentAlignment.TopCenter;
            this.buttonYUp.Location = new Point(31, 12);
            this.buttonYUp.Name = "buttonYUp";
            this.buttonYUp.Size = new Size(40, 40);
            this.buttonYUp.TabIndex = 2;
            this.buttonYUp.Tag = "";
            this.buttonYUp.Text = "Y";
            this.buttonYUp.TextAlign = ContentAlignment.BottomCenter;
            this.buttonYUp.UseVisualStyleBackColor = true;
            this.buttonYUp.Visible = false;
            // buttonYDown
            this.buttonYDown.Image = (Image)resources.GetObject("buttonYDown.Image");
            this.buttonYDown.ImageAlign = ContentAlignment.TopCenter;
            this.buttonYDown.Location = new Point(31, 99);
            this.buttonYDown.Name = "buttonYDown";
            this.buttonYDown.Size = new Size(40, 40);
            this.buttonYDown.TabIndex = 3;
            this.buttonYDown.Tag = "";
            this.buttonYDown.Text = "Y";
            this.buttonYDown.TextAlign = ContentAlignment.BottomCenter;
            this.buttonYDown.UseVisualStyleBackColor = true;
            this.buttonYDown.Visible = false;
            // buttonXLeft
            this.buttonXLeft.Image = (Image)resources.GetObject("buttonXLeft.Image");
            this.buttonXLeft.ImageAlign = ContentAlignment.TopCenter;
            this.buttonXLeft.Location = new Point(10, 56);
            this.buttonXLeft.Name = "buttonXLeft";
            this.buttonXLeft.Size = new Size(40, 40);
            this.buttonXLeft.TabIndex = 4;
            this.buttonXLeft.Tag = "";
            this.buttonXLeft.Text = "X";
            this.buttonXLeft.TextAlign = ContentAlignment.BottomCenter;
            this.buttonXLeft.UseVisualStyleBackColor = true;
            this.buttonXLeft.Visible = false;
            // buttonXRight
            this.buttonXRight.Image = (Image)resources.GetObject("buttonXRight.Image");
            this.buttonXRight.ImageAlign = ContentAlignment.TopCenter;
            this.buttonXRight.Location = new Point(56, 56);
            this.buttonXRight.Name = "buttonXRight";
            this.buttonXRight.Size = new Size(40, 40);
            this.buttonXRight.TabIndex = 5;
            this.buttonXRight.Tag = "";
            this.buttonXRight.Text = "X";
            this.buttonXRight.TextAlign = ContentAlignment.BottomCenter;
            this.buttonXRight.UseVisualStyleBackColor = true;
            this.buttonXRight.Visible = false;
            // buttonZUp
            this.buttonZUp.Image = (Image)resources.GetObject("buttonZUp.Image");
            this.buttonZUp.ImageAlign = ContentAlignment.TopCenter;
            this.buttonZUp.Location = new Point(108, 33);
            this.buttonZUp.Name = "buttonZUp";
            this.buttonZUp.Size = new Size(40, 40);
            this.buttonZUp.TabIndex = 6;
            this.buttonZUp.Tag = "";
            this.buttonZUp.Text = "Z";
            this.buttonZUp.TextAlign = ContentAlignment.BottomCenter;
            this.buttonZUp.UseVisualStyleBackColor = true;
            this.buttonZUp.Visible = false;
            // buttonZDown
            this.buttonZDown.Image = (Image)resources.GetObject("buttonZDown.Image");
            this.buttonZDown.ImageAlign = ContentAlignment.TopCenter;
            this.buttonZDown.Location = new Point(108, 79);
            this.buttonZDown.Name = "buttonZDown";
            this.buttonZDown.Size = new Size(40, 40);
            this.buttonZDown.TabIndex = 7;
            this.buttonZDown.Tag = "";
            this.buttonZDown.Text = "Z";
            this.buttonZDown.TextAlign = ContentAlignment.BottomCenter;
            this.buttonZDown.UseVisualStyleBackColor = true;
            this.buttonZDown.Visible = false;
            // lblFastTip
            this.lblFastTip.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFastTip.ForeColor = Color.DarkGray;
            this.lblFastTip.Location = new Point(104, 155);
            this.lblFastTip.Name = "lblFastTip";
            this.lblFastTip.Size = new Size(160, 27);
            this.lblFastTip.TabIndex = 9;
            this.lblFastTip.Text = "Schnell: Strg-Taste";
            this.lblFastTip.TextAlign = ContentAlignment.MiddleCenter;
            // grpBoxGui
            this.grpBoxGui.Controls.Add(this.cbbDistance);
            this.grpBoxGui.Controls.Add(this.textBoxSpeedFast);
            this.grpBoxGui.Controls.Add(this.textBoxSpeedSlow);
            this.grpBoxGui.Controls.Add(this.rbSpeedFast);
            this.grpBoxGui.Controls.Add(this.rbSpeedSlow);
            this.grpBoxGui.Controls.Add(this.lblSpeed);
            this.grpBoxGui.Controls.Add(this.lblStepDist);
            this.grpBoxGui.Controls.Add(this.pbTopMost);
            this.grpBoxGui.Controls.Add(this.buttonZDown);
            this.grpBoxGui.Controls.Add(this.buttonYUp);
            this.grpBoxGui.Controls.Add(this.buttonYDown);
            this.grpBoxGui.Controls.Add(this.buttonVDown);
            this.grpBoxGui.Controls.Add(this.buttonUDown);
            this.grpBoxGui.Controls.Add(this.buttonCDown);
            this.grpBoxGui.Controls.Add(this.buttonBDown);
            this.grpBoxGui.Controls.Add(this.buttonADown);
            this.grpBoxGui.Controls.Add(this.buttonStop);
            this.grpBoxGui.Controls.Add(this.buttonXLeft);
            this.grpBoxGui.Controls.Add(this.buttonVUp);
            this.grpBoxGui.Controls.Add(this.buttonUUp);
            this.grpBoxGui.Controls.Add(this.buttonCUp);
            this.grpBoxGui.Controls.Add(this.buttonBUp);
            this.grpBoxGui.Controls.Add(this.buttonAUp);
            this.grpBoxGui.Controls.Add(this.buttonXRight);
            this.grpBoxGui.Controls.Add(this.lblFastTip);
            this.grpBoxGui.Controls.Add(this.buttonZUp);
            this.grpBoxGui.Dock = DockStyle.Top;
            this.grpBoxGui.Location = new Point(0, 0);
            this.grpBoxGui.Name = "grpBoxGui";
            this.grpBoxGui.Size = new Size(376, 314);
            this.grpBoxGui.TabIndex = 12;
            this.grpBoxGui.TabStop = false;
            // cbbDistance
            this.cbbDistance.FormattingEnabled = true;
            this.cbbDistance.Location = new Point(151, 197);
            this.cbbDistance.Name = "cbbDistance";
            this.cbbDistance.RightToLeft = RightToLeft.Yes;
            this.cbbDistance.Size = new Size(82, 21);
            this.cbbDistance.TabIndex = 29;
            this.cbbDistance.Text = "0.01";
            this.cbbDistance.SelectedIndexChanged += new EventHandler(this.cbbDistance_SelectedIndexChanged);
            this.cbbDistance.TextUpdate += new EventHandler(this.cbbDistance_TextUpdate);
            this.cbbDistance.Leave += new EventHandler(this.cbbDistance_Leave);
            // textBoxSpeedFast
            this.textBoxSpeedFast.Location = new Point(151, 267);
            this.textBoxSpeedFast.Name = "textBoxSpeedFast";
            this.textBoxSpeedFast.Size = new Size(82, 20);
            this.textBoxSpeedFast.TabIndex = 28;
            this.textBoxSpeedFast.Text = "50.0";
            this.textBoxSpeedFast.TextAlign = HorizontalAlignment.Right;
            this.textBoxSpeedFast.Leave += new EventHandler(this.textBoxSpeedFast_Leave);
            // textBoxSpeedSlow
            this.textBoxSpeedSlow.Location = new Point(151, 245);
            this.textBoxSpeedSlow.Name = "textBoxSpeedSlow";
            this.textBoxSpeedSlow.Size = new Size(82, 20);
            this.textBoxSpeedSlow.TabIndex = 27;
            this.textBoxSpeedSlow.Text = "10.0";
            this.textBoxSpeedSlow.TextAlign = HorizontalAlignment.Right;
            this.textBoxSpeedSlow.Leave += new EventHandler(this.textBoxSpeedSlow_Leave);
            // rbSpeedFast
            this.rbSpeedFast.AutoSize = true;
            this.rbSpeedFast.Location = new Point(45, 268);
            this.rbSpeedFast.Name = "rbSpeedFast";
            this.rbSpeedFast.Size = new Size(45, 17);
            this.rbSpeedFast.TabIndex = 26;
            this.rbSpeedFast.Text = "Fast";
            this.rbSpeedFast.UseVisualStyleBackColor = true;
            // rbSpeedSlow
            this.rbSpeedSlow.AutoSize = true;
            this.rbSpeedSlow.Checked = true;
            this.rbSpeedSlow.Location = new Point(45, 246);
            this.rbSpeedSlow.Name = "rbSpeedSlow";
            this.rbSpeedSlow.Size = new Size(48, 17);
            this.rbSpeedSlow.TabIndex = 25;
            this.rbSpeedSlow.TabStop = true;
            this.rbSpeedSlow.Text = "Slow";
            this.rbSpeedSlow.UseVisualStyleBackColor = true;
            this.rbSpeedSlow.CheckedChanged += new EventHandler(this.rbSpeedSlow_CheckedChanged);
            // lblSpeed
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new Point(16, 229);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new Size(41, 13);
            this.lblSpeed.TabIndex = 24;
            this.lblSpeed.Text = "Speed:";
            // lblStepDist
            this.lblStepDist.AutoSize = true;
            this.lblStepDist.Location = new Point(16, 200);
            this.lblStepDist.Name = "lblStepDist";
            this.lblStepDist.Size = new Size(93, 13);
            this.lblStepDist.TabIndex = 23;
            this.lblStepDist.Text = "Distance (1 Click):";
            // pbTopMost
            this.pbTopMost.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pbTopMost.Location = new Point(358, 0);
            this.pbTopMost.Name = "pbTopMost";
            this.pbTopMost.Size = new Size(18, 18);
            this.pbTopMost.TabIndex = 22;
            this.pbTopMost.TabStop = false;
            this.pbTopMost.Click += new EventHandler(this.pbTopMost_Click);
            // buttonVDown
            this.buttonVDown.Image = (Image)resources.GetObject("buttonVDown.Image");
            this.buttonVDown.ImageAlign = ContentAlignment.TopCenter;
            this.buttonVDown.Location = new Point(268, 79);
            this.buttonVDown.Name = "buttonVDown";
            this.buttonVDown.Size = new Size(40, 40);
            this.buttonVDown.TabIndex = 4;
            this.buttonVDown.Tag = "";
            this.buttonVDown.Text = "V";
            this.buttonVDown.TextAlign = ContentAlignment.BottomCenter;
            this.buttonVDown.UseVisualStyleBackColor = true;
            this.buttonVDown.Visible = false;
            // buttonUDown
            this.buttonUDown.Image = (Image)resources.GetObject("buttonUDown.Image");
            this.buttonUDown.ImageAlign = ContentAlignment.TopCenter;
            this.buttonUDown.Location = new Point(268, 33);
            this.buttonUDown.Name = "buttonUDown";
            this.buttonUDown.Size = new Size(40, 40);
            this.buttonUDown.TabIndex = 4;
            this.buttonUDown.Tag = "";
            this.buttonUDown.Text = "U";
            this.buttonUDown.TextAlign = ContentAlignment.BottomCenter;
            this.buttonUDown.UseVisualStyleBackColor = true;
            this.buttonUDown.Visible = false;
            // buttonCDown
            this.buttonCDown.Image = (Image)resources.GetObject("buttonCDown.Image");
            this.buttonCDown.ImageAlign = ContentAlignment.TopCenter;
            this.buttonCDown.Location = new Point(164, 99);
            this.buttonCDown.Name = "buttonCDown";
            this.buttonCDown.Size = new Size(40, 40);
            this.buttonCDown.TabIndex = 4;
            this.buttonCDown.Tag = "";
            this.buttonCDown.Text = "C";
            this.buttonCDown.TextAlign = ContentAlignment.BottomCenter;
            this.buttonCDown.UseVisualStyleBackColor = true;
            this.buttonCDown.Visible = false;
            // buttonBDown
            this.buttonBDown.Image = (Image)resources.GetObject("buttonBDown.Image");
            this.buttonBDown.ImageAlign = ContentAlignment.TopCenter;
            this.buttonBDown.Location = new Point(164, 56);
            this.buttonBDown.Name = "buttonBDown";
            this.buttonBDown.Size = new Size(40, 40);
            this.buttonBDown.TabIndex = 4;
            this.buttonBDown.Tag = "";
            this.buttonBDown.Text = "B";
            this.buttonBDown.TextAlign = ContentAlignment.BottomCenter;
            this.buttonBDown.UseVisualStyleBackColor = true;
            this.buttonBDown.Visible = false;
            // buttonADown
            this.buttonADown.Image = (Image)resources.GetObject("buttonADown.Image");
            this.buttonADown.ImageAlign = ContentAlignment.TopCenter;
            this.buttonADown.Location = new Point(164, 12);
            this.buttonADown.Name = "buttonADown";
            this.buttonADown.Size = new Size(40, 40);
            this.buttonADown.TabIndex = 4;
            this.buttonADown.Tag = "";
            this.buttonADown.Text = "A";
            this.buttonADown.TextAlign = ContentAlignment.BottomCenter;
            this.buttonADown.UseVisualStyleBackColor = true;
            this.buttonADown.Visible = false;
            // buttonStop
            this.buttonStop.Location = new Point(10, 158);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new Size(75, 23);
            this.buttonStop.TabIndex = 0;
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new EventHandler(this.buttonStop_Click);
            // buttonVUp
            this.buttonVUp.Image = (Image)resources.GetObject("buttonVUp.Image");
            this.buttonVUp.ImageAlign = ContentAlignment.TopCenter;
            this.buttonVUp.Location = new Point(314, 79);
            this.buttonVUp.Name = "buttonVUp";
            this.buttonVUp.Size = new Size(40, 40);
            this.buttonVUp.TabIndex = 5;
            this.buttonVUp.Tag = "";
            this.buttonVUp.Text = "V";
            this.buttonVUp.TextAlign = ContentAlignment.BottomCenter;
            this.buttonVUp.UseVisualStyleBackColor = true;
            this.buttonVUp.Visible = false;
            // buttonUUp
            this.buttonUUp.Image = (Image)resources.GetObject("buttonUUp.Image");
            this.buttonUUp.ImageAlign = ContentAlignment.TopCenter;
            this.buttonUUp.Location = new Point(314, 33);
            this.buttonUUp.Name = "buttonUUp";
            this.buttonUUp.Size = new Size(40, 40);
            this.buttonUUp.TabIndex = 5;
            this.buttonUUp.Tag = "";
            this.buttonUUp.Text = "U";
            this.buttonUUp.TextAlign = ContentAlignment.BottomCenter;
            this.buttonUUp.UseVisualStyleBackColor = true;
            this.buttonUUp.Visible = false;
            // buttonCUp
            this.buttonCUp.Image = (Image)resources.GetObject("buttonCUp.Image");
            this.buttonCUp.ImageAlign = ContentAlignment.TopCenter;
            this.buttonCUp.Location = new Point(210, 99);
            this.buttonCUp.Name = "buttonCUp";
            this.buttonCUp.Size = new Size(40, 40);
            this.buttonCUp.TabIndex = 5;
            this.buttonCUp.Tag = "";
            this.buttonCUp.Text = "C";
            this.buttonCUp.TextAlign = ContentAlignment.BottomCenter;
            this.buttonCUp.UseVisualStyleBackColor = true;
            this.buttonCUp.Visible = false;
            // buttonBUp
            this.buttonBUp.Image = (Image)resources.GetObject("buttonBUp.Image");
            this.buttonBUp.ImageAlign = ContentAlignment.TopCenter;
            this.buttonBUp.Location = new Point(210, 56);
            this.buttonBUp.Name = "buttonBUp";
            this.buttonBUp.Size = new Size(40, 40);
            this.buttonBUp.TabIndex = 5;
            this.buttonBUp.Tag = "";
            this.buttonBUp.Text = "B";
            this.buttonBUp.TextAlign = ContentAlignment.BottomCenter;
            this.buttonBUp.UseVisualStyleBackColor = true;
            this.buttonBUp.Visible = false;
            // buttonAUp
            this.buttonAUp.Image = (Image)resources.GetObject("buttonAUp.Image");
            this.buttonAUp.ImageAlign = ContentAlignment.TopCenter;
            this.buttonAUp.Location = new Point(210, 12);
            this.buttonAUp.Name = "buttonAUp";
            this.buttonAUp.Size = new Size(40, 40);
            this.buttonAUp.TabIndex = 5;
            this.buttonAUp.Tag = "";
            this.buttonAUp.Text = "A";
            this.buttonAUp.TextAlign = ContentAlignment.BottomCenter;
            this.buttonAUp.UseVisualStyleBackColor = true;
            this.buttonAUp.Visible = false;
            // btnClose
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(86, 375);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(188, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Abbrechen";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // btnApplyPos
            this.btnApplyPos.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnApplyPos.Location = new Point(61, 346);
            this.btnApplyPos.Margin = new Padding(2);
            this.btnApplyPos.Name = "btnApplyPos";
            this.btnApplyPos.Size = new Size(247, 24);
            this.btnApplyPos.TabIndex = 14;
            this.btnApplyPos.Text = "ENTER (Pos. übernehmen)";
            this.btnApplyPos.UseVisualStyleBackColor = true;
            this.btnApplyPos.Click += new EventHandler(this.btnApplyPos_Click);
            // FormHanddrive
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(376, 405);
            this.Controls.Add(this.btnApplyPos);
            this.Controls.Add(this.grpBoxGui);
            this.Controls.Add(this.btnClose);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormHanddrive";
            this.Text = "Handdrive";
            this.FormClosed += new FormClosedEventHandler(this.FormHanddrive_FormClosed);
            this.Load += new EventHandler(this.FormHanddrive_Load);
            this.Shown += new EventHandler(this.FormHanddrive_Shown);
            this.KeyDown += new KeyEventHandler(this.FormHanddrive_KeyDown);
            this.KeyUp += new KeyEventHandler(this.FormHanddrive_KeyUp);
            this.Leave += new EventHandler(this.FormHanddrive_Leave);
            this.MouseEnter += new EventHandler(this.FormHanddrive_MouseEnter);
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(this.FormHanddrive_PreviewKeyDown);
            this.grpBoxGui.ResumeLayout(false);
            this.grpBoxGui.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.pbTopMost).EndInit();
            this.ResumeLayout(false);
        }
    }
}
