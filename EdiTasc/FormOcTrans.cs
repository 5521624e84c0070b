/*
 * Dialog for the coordinate systems of one CAppAg. The user picks a system and a tool, edits one
 * offset per axis, and can jog the axes or send them to zero. Load disables the main form, builds
 * one label and text box per axis from the hidden templates, and fills them from the Mt variables
 * of AppAg[agi]. Text boxes keep their parsed value in Tag, which ENTER writes back as stored
 * offsets or as offsets derived from the current position. Cancel restores the system index read
 * at load. Closing re-enables the main form.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Obdalia;
using Mtasc;
using EdiTasc.Properties;

namespace EdiTasc
{
    public partial class FormOcTrans : Form
    {
        CAppAg appAg;
        TextBox[] tboxOfs;
        Label[]  labelOfs;
        /// <summary>
        /// System index read at load, restored by Cancel.
        /// </summary>
        int iOcTransPrv;
        /// <summary>
        /// Index of the system being edited; it is re-read from Mt after each selection change.
        /// </summary>
        int iOcTrans;
        int toolIndexPrv;
        bool locked;

        //---------------------------------------------------------------------
        // constructor

        public FormOcTrans(ref CAppAg ag)           // we need reference here, to see user modifications
        {
            appAg = ag;
            InitializeComponent();
        }

        //---------------------------------------------------------------------
        // event handlers

        private void FormOcTrans_Load(object sender, EventArgs e)
        {
            // Blocks the main form while this dialog is open; FormClosing enables it again.
            appAg.frmAG.Enabled = false;
            appAg.SetAgColor(this);

            Text = Mt.GetLocText("OcTrans.Title");
            label1.Text = Mt.GetLocText("OcTrans.CoordSys");
            rbtSetPosition.Text = Mt.GetLocText("OcTrans.SetpointCoord");
            label2.Text = Mt.GetLocText(".description");
            label3.Text = Mt.GetLocText(".tool");
            buttonOk.Text = Mt.GetLocText(".btnOK");
            buttonCancel.Text = Mt.GetLocText(".btnAbort");

            locked = true;

            // Both indexes start at the active system.
            iOcTrans = iOcTransPrv = Mt.ReadInt("AppAg[" + appAg.agi + "].iOcTrans");

            labelOfs = new Label[appAg.vDim];
            tboxOfs = new TextBox[appAg.vDim];
            // The "..." entry at index 0 stands for all axes together in buttonGoto_Click.
            cbbAxis.Items.Add("...");

            for (int i = 0; i < appAg.vDim; i++)
            {
                labelOfs[i] = new Label();
                // Each axis is shifted 150 px to the right of the previous one.
                TmLib.CopyControlDxDy(labelOfs0, labelOfs[i], 150*i, 0);
                labelOfs[i].Text = appAg.axisLabelsOc[i];

                tboxOfs[i] = new TextBox();
                TmLib.CopyControlDxDy(tboxOfs0, tboxOfs[i], 150*i, 0);
                // The handler is attached before Text is set, so the first assignment already
                // fills Tag, which buttonOk_Click casts to double.
                tboxOfs[i].TextChanged += new EventHandler(tboxOfs_TextChanged);
                tboxOfs[i].Text = Mt.ReadDouble("AppAg[" + appAg.agi + "].ocTrans[" + iOcTrans + "].ofs[" + i + "]").ToString(CAppAg.ocFmt, Mt.ciFormat);
                tboxOfs0.Visible = false;
                cbbAxis.Items.Add(appAg.axisLabelsOc[i]);
            }

            tboxOcText.Text = appAg.coordSysMgr.csList[iOcTrans].cstext;
            
            cbbCoordSystem.DataSource = appAg.coordSysMgr.csList;
            // The index is set before the handlers are attached, so this first selection does not
            // run them. The appAg handler is attached first and so runs before the local one,
            // which reads the resulting index back from Mt.
            cbbCoordSystem.SelectedIndex = appAg.coordSysMgr.iOcTrans;
            cbbCoordSystem.SelectedIndexChanged += appAg.GetCbbCoordSys_SelectedIndexChanged();
            cbbCoordSystem.SelectedIndexChanged += new EventHandler(cbbCoordSys_SelectedIndexChanged);
            labCS.Text = "CS" + iOcTrans.ToString() + ":";

            toolIndexPrv = appAg.toolMgr.toolList.Count;

            cbbTools.DataSource = appAg.toolMgr.toolList;
            cbbTools.SelectedIndex = appAg.toolMgr.ilist;
            cbbTools.SelectedIndexChanged += appAg.GetCbbTool_SelectedIndexChanged();

            cbbAxis.SelectedIndex = 0;

            // Widens the form to fit the last box, e.g. vDim = 4 gives 50 + (54 + 450) + 100 = 654
            // px.
            int left = 50 + tboxOfs[appAg.vDim - 1].Left + tboxOfs[appAg.vDim - 1].Width;
            if (left > Width)
                Width = left;

            CenterToParent();
            locked = false;
        }

        /// <summary>
        /// A parsed number goes into Tag with the normal color. Text that does not parse turns the
        /// box pink and stores 0.0, so ENTER would write zero for that axis.
        /// </summary>
        void tboxOfs_TextChanged(Object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            double f;

            if (double.TryParse(tb.Text, NumberStyles.Float | NumberStyles.AllowThousands, Mt.ciFormat, out f))
            {
                tb.Tag = f;
                tb.BackColor = tboxOfs0.BackColor;
            }
            else
            {
                tb.Tag = 0.0;
                tb.BackColor = Color.Pink;
            }
        }

        private void cbbCoordSys_SelectedIndexChanged(object sender, EventArgs e)
        {
            iOcTrans = Mt.ReadInt("AppAg[" + appAg.agi + "].iOcTrans");
            tboxOcText.Text = appAg.coordSysMgr.csList[iOcTrans].cstext;
            labCS.Text = "CS" + iOcTrans.ToString() + ":";

            for (int i = 0; i < appAg.vDim; i++)
            {
                if (rbtSetOffset.Checked)
                    tboxOfs[i].Text = Mt.ReadDouble("AppAg[" + appAg.agi + "].ocTrans[" + iOcTrans + "].ofs[" + i + "]").ToString(CAppAg.ocFmt, Mt.ciFormat);
                else
                    tboxOfs[i].Text = Mt.ReadDouble("AppAg[" + appAg.agi + "].agch.fag.ocRead[" + i + "]").ToString(CAppAg.ocFmt, Mt.ciFormat);
            }

            // Descriptions of systems 0 and 1 stay read-only, the same limit buttonOk_Click uses
            // before writing offsets.
            tboxOcText.Enabled = iOcTrans > 1;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Offsets and text are written only for systems 2 and up; lower indexes are just made
            // active.
            if (iOcTrans >= 2)
            {
                for (int i = 0; i < appAg.vDim; i++)
                {
                    string s = ((double)tboxOfs[i].Tag).ToString(CAppAg.ocFmt, Mt.ciFormat);

                    if (rbtSetOffset.Checked)
                        Mt.Exec("AppAg[" + appAg.agi + "].ocTrans[" + iOcTrans + "].ofs[" + i + "] = " + s);
                    else
                    {
                        // new offset is given by userInput + delta, where delta=actual-userInput
                        Mt.Exec("AppAg[" + appAg.agi + "].ocTrans[" + iOcTrans + "].ofs[" + i + "] = " + 
                                "AppAg[" + appAg.agi + "].ocTrans[" + iOcTrans + "].ofs[" + i + "]" +
                                " + AppAg[" + appAg.agi + "].agch.fag.ocRead[" + i + "]" +
                                " - " + s + ";");
                    }
                }

                // Double quotes become single quotes so the text cannot end the quoted literal in
                // the Mt expression early.
                Mt.Exec("AppAg[" + appAg.agi + "].ocTrans[" + iOcTrans + "].text = &(\"" + tboxOcText.Text.Replace("\"", "'") + "\")");

                Mt.Exec("AppAg[" + appAg.agi + "].setOcTrans; AppAg[" + appAg.agi + "].saveOcTrans;");
            }
            else
                Mt.Exec("AppAg[" + appAg.agi + "].setOcTrans " + iOcTrans);

            // Refreshes the main form's system list and asks its 3D view to update its scale
            // layer.
            appAg.coordSysMgr.CsListUpdate(appAg.frmAG.cbbCoordSys);
            appAg.frmAG.g3view.callrqUpdateScaleLayer = true;

            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The selection handlers may have changed the active system while the dialog was open,
            // so the index from load is set again.
            Mt.Exec("AppAg[" + appAg.agi + "].setOcTrans " + iOcTransPrv);
            Close();
        }

        /// <summary>
        /// Runs both when the option is checked and when it is unchecked. GOTO is enabled only in
        /// offset mode.
        /// </summary>
        private void rbtSetOffset_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < appAg.vDim; i++)
            {
                if (rbtSetOffset.Checked)
                {
                    tboxOfs[i].Text = Mt.ReadDouble("AppAg[" + appAg.agi + "].ocTrans[" + iOcTrans + "].ofs[" + i + "]").ToString(CAppAg.ocFmt, Mt.ciFormat);
                    buttonGoto.Enabled = true;
                }
                else
                {
                    tboxOfs[i].Text = Mt.ReadDouble("AppAg[" + appAg.agi + "].agch.fag.ocRead[" + i + "]").ToString(CAppAg.ocFmt, Mt.ciFormat);
                    buttonGoto.Enabled = false;
                }
            }
        }

        private void buttonGoto_Click(object sender, EventArgs e)
        {
            locked = true;

            // "..." moves every axis to 0.0; any other entry moves only the axis whose label
            // matches.
            if (cbbAxis.SelectedItem.ToString() == "...")
            {
                // goto xyz tuple zero distance
                Mt.Exec("AppAg[" + appAg.agi + "].moveTo array " + appAg.vDim + " 0.0");
                return;
            }

            foreach (string axis in appAg.axisLabelsOc)
            {
                if (cbbAxis.SelectedItem.ToString() == axis)
                {
                    // single axis goto
                    Mt.Exec("AppAg[" + appAg.agi + "].moveTo \"" + axis + "\" 0.0");
                }
            }
        }

        private void buttonJog_Click(object sender, EventArgs e)
        {
            // Bit 4 is ORed into jstatRq so the other request bits keep their values.
            Mt.Exec("AppAg[" + appAg.agi + "].xMgr.jogGUI.jstatRq = AppAg[" + appAg.agi + "].xMgr.jogGUI.jstatRq or 4");
        }

        //----------------------------------------------------------------------------
        // non-standard events subroutines

        private void FormOcTrans_MouseEnter(object sender, EventArgs e)
        {
            CAppAg.MouseEnter(this);
        }

        private void FormOcTrans_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for every way of closing the dialog, so the main form is always enabled again.
            appAg.frmAG.Enabled = true;
        }
    }
}
