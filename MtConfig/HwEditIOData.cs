/*
 * Edits one input or output descriptor held by the Mt scripting engine. Load reads the descriptor
 * Mtc_d, its label Mtc_lt and the mode word Mtc_md through Mt.SmcDataRead into the controls, and
 * each later edit is written straight back with Mt.SmcExec, mostly to both Mtc_d and the scratch
 * copy Mtc_dTmp. Four BitStatus rows show the raw register, select mask, invert mask and value as
 * one label per bit, and they are rebuilt whenever the byte size changes. A 200 ms timer keeps the
 * register and value rows current. The locked flag keeps handlers from writing back while code
 * fills the controls, and the public dirty flag tells the caller whether anything changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Obdalia;
using Mtasc;

namespace MtConfig
{
    /// <summary>
    /// For input, the value row is read-only and is refreshed from the device; for output, it can
    /// be clicked, and the timer writes it out.
    /// </summary>
    public enum IoType { input, output }

    public partial class HwEditIOData : Form
    {
        /// <summary>
        /// Chooses between the input and output behaviour in Load, the value-row click handler and
        /// timer1_Tick.
        /// </summary>
        IoType iotype;

        /// <summary>
        /// A row of labels, one per bit, cloned from a template label, with the checked bits kept
        /// in activeBits.
        /// </summary>
        class BitStatus
        {
            /// <summary>
            /// Template label that gives each bit label its look and base position; it is hidden
            /// once the row is built.
            /// </summary>
            Label lb0;
            Label[] lb;
            /// <summary>
            /// Click handler attached to every bit label; it is null for read-only rows, so clicks
            /// do nothing there.
            /// </summary>
            MouseEventHandler click0;
            /// <summary>
            /// Index 0 is the inactive colour and index 2 the active colour, matching the values
            /// stored in state.
            /// </summary>
            Color[] col = new Color[3];
            string txtActive;
            string txtInactive;

            int nBits;

            /// <summary>
            /// Per-bit state: 0 when inactive, 2 when active.
            /// </summary>
            int[] state = new int[32];
            uint activeBits;
            uint greyBits;

            /// <summary>
            /// Builds no labels; Resize must run before setActive, setInactive or getState touch
            /// lb.
            /// </summary>
            public BitStatus(Label label0, MouseEventHandler click0,
                Color inactive, string ti, Color active, string ta)
            {
                lb0 = label0;
                this.click0 = click0;

                col[0] = inactive;
                col[1] = Color.Black;
                col[2] = active;

                txtActive = ta;
                txtInactive = ti;
            }

            public void Resize(int nBytes)
            {
                // On the first call nBits is still 0, so there are no old labels to dispose.
                if (nBits > 0)
                {
                    foreach (Label l in lb)
                        l.Dispose();
                }

                nBits = 8 * nBytes;
                lb = new Label[nBits];

                int e = 0;
                for (int i = 0; i < nBits; i++)
                {
                    int j = nBits - i - 1; // invert order from right to left!
                    lb[j] = new Label();
                    // The horizontal offset is 15 px per bit plus the group gap e; for example,
                    // bit position i=8 sits at 120+12=132, because e grew by 4 after i=3 and by 8
                    // after i=7.
                    TmLib.CopyControlDxDy(lb0, lb[j], 15 * i + e, 0);
                    if ((i & 3) == 3) e += 4;
                    if ((i & 7) == 7) e += 4;
                    if ((i & 15) == 15) e += 4;
                    // Tag carries the bit index so the shared click handler knows which bit was
                    // clicked.
                    lb[j].Tag = j;
                    lb[j].MouseClick += click0;
                    setInactive(j);
                }

                lb0.Visible = false;
            }
            public void setActive(int i)
            {
                state[i] = 2;
                greyBits &= ~(uint)(1 << i);
                activeBits |= (uint)(1 << i);

                lb[i].BackColor = col[2];
                lb[i].Text = txtActive;
            }
            public void setInactive(int i)
            {
                greyBits &= ~(uint)(1 << i);
                activeBits &= ~(uint)(1 << i);
                state[i] = 0;
                lb[i].BackColor = col[0];
                lb[i].Text = txtInactive;
            }
            public int getState(int i)
            {
                return state[i];
            }

            public void setBits(uint ab)
            {
                activeBits = ab;
                // Only the visible nBits bits are drawn; bits at or above nBits stay in activeBits
                // as given, so getBits returns them unchanged.
                for (int i = 0; i < nBits; i++)
                {
                    if ((activeBits & (1 << i)) != 0) setActive(i);
                    else setInactive(i);
                }
            }
            public uint getBits()
            {
                return activeBits;
            }
        }

        BitStatus bsReg;
        BitStatus bsSelMask;
        BitStatus bsInvMask;
        BitStatus bsVal;

        /// <summary>
        /// Descriptor number read from Mtc_index; it is used in the window title and in the macro
        /// names.
        /// </summary>
        int ioIndex;
        /// <summary>
        /// While true, TextChanged and CheckedChanged handlers that check it return early, so
        /// filling controls in code does not write back to the engine.
        /// </summary>
        bool locked;
        /// <summary>
        /// Last address that parsed as hex; Validated shows it again after an entry that failed to
        /// parse.
        /// </summary>
        uint ioAddress;
        string devTypeRaw;

        /// <summary>
        /// All reading of descriptor data is deferred to the Load event.
        /// </summary>
        public HwEditIOData(IoType iot)
        {
            InitializeComponent();
            iotype = iot;
        }

        private void EditIOData_Load(object sender, EventArgs e)
        {
            // chkUseMacro_CheckedChanged and updnByteSize_ValueChanged do not check locked, so
            // they still run here; this is what sets the grpIoViaHW visibility at start.
            locked = true;

            ioIndex = Mt.SmcDataRead("Mtc_index").int32(-1);
            txtAddress.Text = Mt.SmcDataRead("Mtc_d.adr").int32(-1).ToString("X4");
            txtLabel.Text = Mt.SmcDataRead("*Mtc_lt").ToString(0);
            if (iotype == IoType.input)
            {
                Text = "Input Descriptor " + ioIndex;
            }
            else
            {
                Text = "Output Descriptor " + ioIndex;
            }

            // The rows must exist before updnByteSize.Value is set below, because its ValueChanged
            // handler resizes all four rows.
            bsReg = new BitStatus(lbReg0, null,
                Color.LightGray, "0", Color.LightGray, "1");
            bsSelMask = new BitStatus(lbSelMask0, bsSelMask_MouseClick,
                Color.DarkGray, "0", Color.LightPink, "1");
            bsInvMask = new BitStatus(lbInvMask0, bsInvMask_MouseClick,
                Color.LightGray, "|", Color.Yellow, "-");
            if (iotype == IoType.input) bsVal = new BitStatus(lbVal0, null,
                Color.Gray, "0", Color.White, "1");
            else bsVal = new BitStatus(lbVal0, bsVal_MouseClick,
                Color.Gray, "0", Color.White, "1");

            updnByteSize.Value = Mt.SmcDataRead("Mtc_d.size + 0").int32(-1);
            // Called directly because ValueChanged does not fire when the stored size equals the
            // control's current value of 1.
            updnByteSize_ValueChanged(null, null);
            bsSelMask.setBits((uint)Mt.SmcDataRead("Mtc_d.mask").int32(-1));
            bsInvMask.setBits((uint)Mt.SmcDataRead("Mtc_d.inv").int32(-1));
            // Gives the scratch copy an all-ones select mask and a zero invert mask, so reads
            // through Mtc_dTmp feed the raw register row, while reads through Mtc_d use the
            // descriptor's own masks.
            Mt.SmcExec("Mtc_dTmp.mask = -1; Mtc_dTmp.inv = 0;");

            if (iotype == IoType.input)
            {
                bsReg.setBits((uint)Mt.SmcDataRead("in Mtc_dTmp").int32(-1));
                bsVal.setBits((uint)Mt.SmcDataRead("in Mtc_d").int32(-1));
                lblIOVal.Text = "Input Value";
            }
            else
            {
                bsReg.setBits((uint)Mt.SmcDataRead("in Mtc_dTmp").int32(-1));
                bsVal.setBits((uint)Mt.SmcDataRead(
                "Mtc_d.mask and Mtc_d.inv xor in Mtc_dTmp").int32(-1));
                lblIOVal.Text = "Output Value";
            }
            // The devType setter checks the matching radio button and writes the type back, which
            // sets dirty; dirty is cleared again at the end of Load.
            devType = Mt.SmcDataRead("*_drvPdTypes[Mtc_d.type]").ToString(0);

            chkMemBackup.Checked = Mt.SmcDataRead("Mtc_d.mapFlags and 1").int32(-1) != 0;
            rbMemMapped.Checked = Mt.SmcDataRead("Mtc_d.mapFlags and 2").int32(-1) != 0;

            if (iotype == IoType.input)
                chkUseMacro.Text = String.Format("Use Macro _iGet{0}\nfor Reading", ioIndex);
            else
                chkUseMacro.Text = String.Format("Use Macro _oSet{0}\nfor Writing", ioIndex);

            chkUseMacro.Checked = Mt.SmcDataRead("Mtc_md and 2").int32(-1) != 0;
            chkSwitchAuto.Checked = Mt.SmcDataRead("Mtc_md and 4").int32(-1) != 0;

            timer1.Enabled = true;

            locked = false;
            // Discards the dirty marks set by the handlers that ran while Load filled the
            // controls.
            dirty = false;
        }

        private void bsSelMask_MouseClick(object sender, MouseEventArgs e)
        {
            int i = (int)((Label)sender).Tag;
            // Toggles the clicked bit: state 0 becomes active, and any other state becomes
            // inactive.
            if (bsSelMask.getState(i) == 0)
            {
                bsSelMask.setActive(i);
            }
            else
            {
                bsSelMask.setInactive(i);
            }

            // The whole mask is sent as a decimal number; for example, bits 0 and 3 give
            // "Mtc_d.mask = 9".
            Mt.SmcExec(String.Format("Mtc_d.mask = {0}", bsSelMask.getBits()));
            dirty = true;
        }

        private void bsInvMask_MouseClick(object sender, MouseEventArgs e)
        {
            int i = (int)((Label)sender).Tag;
            if (bsInvMask.getState(i) == 0)
            {
                bsInvMask.setActive(i);
            }
            else
            {
                bsInvMask.setInactive(i);
            }
            Mt.SmcExec(String.Format("Mtc_d.inv = {0}", bsInvMask.getBits()));
            dirty = true;
        }

        private void bsVal_MouseClick(object sender, MouseEventArgs e)
        {
            int i = (int)((Label)sender).Tag;
            if (bsVal.getState(i) == 0)
            {
                bsVal.setActive(i);
            }
            else
            {
                bsVal.setInactive(i);
            }

            // Only the local bits change here; timer1_Tick writes them to the output on its next
            // tick.
            dirty = true;
        }

        private void updnByteSize_ValueChanged(object sender, EventArgs e)
        {
            // Size 3 is skipped: stepping up from 2 jumps to 4, and stepping down from 4 jumps to
            // 2. Setting Value re-enters this handler with the new size, and Tag holds the last
            // accepted size.
            if (updnByteSize.Value == 3)
            {
                if ((decimal)updnByteSize.Tag == 2)
                    updnByteSize.Value = 4;
                else updnByteSize.Value = 2;
            }
            else
            {
                updnByteSize.Tag = updnByteSize.Value;

                bsReg.Resize((int)updnByteSize.Value);

                bsSelMask.Resize((int)updnByteSize.Value);
                // Resize clears each row, so the masks are read back from the descriptor to show
                // them at the new width.
                bsSelMask.setBits((uint)Mt.SmcDataRead("Mtc_d.mask").int32(-1));
                bsInvMask.Resize((int)updnByteSize.Value);
                bsInvMask.setBits((uint)Mt.SmcDataRead("Mtc_d.inv").int32(-1));

                // The value row keeps its bits, so an output is not written as zero.
                uint val = bsVal.getBits();
                bsVal.Resize((int)updnByteSize.Value);
                bsVal.setBits(val);

                updnByteSize.Tag = updnByteSize.Value;

                // The size is written to both copies so that the live register reads through
                // Mtc_dTmp use the same width.
                Mt.SmcExec(String.Format(
                    "Mtc_dTmp.size = {0}; Mtc_d.size = {0};", updnByteSize.Value));
                dirty = true;
            }
        }

        /// <summary>
        /// Set by every edit, and cleared at the end of Load and by Cancel; the caller can read it
        /// after the form closes.
        /// </summary>
        public bool dirty = false;

        private string devType
        {
            get { return devTypeRaw; }
            // Does nothing when the value is unchanged. Checking a radio button re-enters this
            // setter through its CheckedChanged handler with the same value, which stops there.
            set
            {
                if (devTypeRaw != value)
                {
                    devTypeRaw = value;

                    if (value == "UNDEF") rbUNDEF.Checked = true;
                    else if (value == "CC") rbCC.Checked = true;
                    else if (value == "USB1_0") rbUSB1_0.Checked = true;
                    else if (value == "P4C1") rbP4C1.Checked = true;
                    else if (value == "P4C2") rbP4C2.Checked = true;
                    else if (value == "TRC1") rbTRC1.Checked = true;
                    else if (value == "TRC2") rbTRC2.Checked = true;
                    else if (value == "MMAP") rbMMAP.Checked = true;
                    else MessageBox.Show(String.Format("Illegal Device Type '{0}'", value));

                    Mt.SmcExec(String.Format(
                        "Mtc_d.type= \"{0}\"; Mtc_dTmp.type= \"{0}\";", devTypeRaw));
                    dirty = true;
                }
            }
        }


        /// <summary>
        /// Each radio handler reacts only when its button is checked, because the button being
        /// unchecked fires CheckedChanged too.
        /// </summary>
        private void rbUNDEF_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked) devType = "UNDEF";
        }

        private void rbCC_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked) devType = "CC";
        }

        private void rbUSB1_0_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked) devType = "USB1_0";
        }


        private void rbP4C1_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked) devType = "P4C1";
        }


        private void rbP4C2_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked) devType = "P4C2";
        }

        private void rbTRC1_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked) devType = "TRC1";
        }

        private void rbTRC2_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked) devType = "TRC2";
        }
        private void rbMMAP_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked) devType = "MMAP";
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Every 200 ms an input refreshes the value row from the device, while an output sends
            // the value row's bits with "out Mtc_d".
            if (iotype == IoType.input) bsVal.setBits((uint)Mt.SmcDataRead("in Mtc_d").int32(-1));
            else Mt.SmcExec(String.Format("out Mtc_d {0}", bsVal.getBits()));

            bsReg.setBits((uint)Mt.SmcDataRead("in Mtc_dTmp").int32(-1));
        }

        private void txtAddress_TextChanged(object sender, EventArgs e)
        {
            if (locked) return;
            locked = true;
            try
            {
                // Parsing text that is not hex throws; the empty catch then leaves ioAddress and
                // the engine unchanged. For example, "1A0" writes "Mtc_d.adr = 416".
                ioAddress = uint.Parse(txtAddress.Text, System.Globalization.NumberStyles.HexNumber);
                Mt.SmcExec(String.Format(
                    "Mtc_d.adr = {0}; Mtc_dTmp.adr = {0};", ioAddress));
                dirty = true;
            }
            catch { }

            locked = false;
        }

        private void txtAddress_Validated(object sender, EventArgs e)
        {
            if (locked) return;
            locked = true;
            // Reformats to at least four hex digits, so "1a0" becomes "01A0"; locked stops
            // TextChanged from writing the address again.
            txtAddress.Text = ioAddress.ToString("X4");
            locked = false;
        }

        private void txtAddress_Validating(object sender, CancelEventArgs e)
        {
            if (locked) return;
            locked = true;

            try
            {
                // Text that is not hex, including an empty box, sets Cancel, which keeps focus in
                // the box.
                ioAddress = uint.Parse(txtAddress.Text, System.Globalization.NumberStyles.HexNumber);
            }
            catch { e.Cancel = true; }

            locked = false;
        }

        private void txtLabel_TextChanged(object sender, EventArgs e)
        {
            if (locked) return;
            locked = true;

            try
            {
                // Double quotes are removed so the text cannot end the script's string literal
                // early.
                Mt.SmcExec(String.Format("Mtc_lt = &(\"{0}\");", txtLabel.Text.Replace("\"", "")));
                dirty = true;
            }
            catch { }

            locked = false;
        }

        /// <summary>
        /// rbIoMapped has no handler of its own; because the two buttons are exclusive, this
        /// handler fires for both and updates flag value 2 in both copies.
        /// </summary>
        private void rbMemMapped_CheckedChanged(object sender, EventArgs e)
        {
            if (locked) return;

            if (rbMemMapped.Checked) Mt.SmcExec(
                "Mtc_dTmp.mapFlags = Mtc_d.mapFlags = Mtc_d.mapFlags or 2;");
            else Mt.SmcExec(
                "Mtc_dTmp.mapFlags = Mtc_d.mapFlags = Mtc_d.mapFlags and -1 xor 2;");

            dirty = true;
        }

        /// <summary>
        /// Flag value 1 of mapFlags follows this box in both Mtc_dTmp and Mtc_d.
        /// </summary>
        private void chkMemBackup_CheckedChanged(object sender, EventArgs e)
        {
            if (locked) return;

            if (chkMemBackup.Checked) Mt.SmcExec(
                "Mtc_dTmp.mapFlags = Mtc_d.mapFlags = Mtc_d.mapFlags or 1;");
            else Mt.SmcExec(
                "Mtc_dTmp.mapFlags = Mtc_d.mapFlags = Mtc_d.mapFlags and -1 xor 1;");

            dirty = true;
        }

        /// <summary>
        /// Flag value 2 of Mtc_md is kept in step with this box, and the hardware I/O group is
        /// hidden while the macro is used.
        /// </summary>
        private void chkUseMacro_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUseMacro.Checked)
            {
                Mt.SmcExec("Mtc_md = Mtc_md or 2");
                grpIoViaHW.Visible = false;
            }
            else
            {
                Mt.SmcExec("Mtc_md = Mtc_md and -1 xor 2");
                grpIoViaHW.Visible = true;
            }

            dirty = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Edits are already written to the engine, so OK only closes; dirty stays as the
            // handlers left it.
            Close();
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            // Restores the settings, label and macro mode saved in Mtc_dBak, Mtc_ltBak and
            // Mtc_mdBak and clears dirty so the caller sees no change.
            dirty = false;
            Mt.SmcExec("Mtc_d = Mtc_dBak; Mtc_lt = Mtc_ltBak; Mtc_md = Mtc_mdBak");
            Close();
        }
    }
}
