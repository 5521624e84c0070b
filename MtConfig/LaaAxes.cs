/*
 * Edits the axis count and active-axis bit mask of a driver. Load reads the stored values and
 * builds one checkbox per axis from a hidden template. The checkboxes and the hex text box then
 * keep aMask in step with each other. saveXml writes the count, the mask and the driver-enable
 * flag back after the user confirms a restart. The locked flag stops each handler from re-entering
 * the others while it updates them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Globalization; // for NumberStyles
using Mtasc;

namespace MtConfig
{
    public partial class LaaAxes : TrvPanelForm
    {
        private CheckBox[] chkAx;
        private int vDimPrv;

        private ulong aMask;
        private bool locked = false;


        public LaaAxes()
        {
            InitializeComponent();
        }

        private void LaaAxes_Load(object sender, EventArgs e)
        {
            vDimPrv = vdim = Mt.SmcDataRead("drv.laa.vdim").int32(-1);
            updnVdim.Maximum = Mt.SmcDataRead("drv.laaVdimMax").int32(-1);
            updnVdim.Value =  vdim;

            // Casting through uint keeps the low 32 bits, so a read result of -1 becomes
            // 0xFFFFFFFF.
            aMask = (ulong)(uint)Mt.SmcDataRead("drv.laa.aMask").int32(-1);
            chkAx0.Visible = false;
            chkAx = new CheckBox[vdim];
            for (int i=0;i<vdim;i++)
            {
                chkAx[i] = new CheckBox();
                CopyControlDy(chkAx0, chkAx[i], 20 * i);
                chkAx[i].Text = i.ToString();
                chkAx[i].CheckedChanged += new EventHandler(chkAx_CheckedChanged);
            }

            // Setting the text raises TextChanged, which parses it and ticks the matching
            // checkboxes, so chkAx must be filled first; "X4" pads to at least four digits, e.g. 5
            // gives "0005".
            txtAMask.Text = aMask.ToString("X4");

            if (Mt.SmcDataRead(@"MtApp.xml.MtDrv.laa.v0.DrvEnable.!A?v0").ToString(0) == "1")
                chkDrvEnable.Checked = true;
        }

        private void chkAx_CheckedChanged(object sender, EventArgs e)
        {
            if (locked) return;
            locked = true;
            aMask = 0;
            for (int i = 0; i < vdim; i++)
            {
                // Each checked box sets its own bit, e.g. boxes 0 and 2 give 0b101, shown as
                // "0005".
                if (chkAx[i].Checked) aMask |= (uint)(1 << i);
            }
            txtAMask.Text = aMask.ToString("X4");

            locked = false;
            dirty = true;
        }

        private void updnVdim_ValueChanged(object sender, EventArgs e)
        {
            dirty = true;
        }

        private void txtAMask_Validating(object sender, CancelEventArgs e)
        {
            if (locked) return;
            locked = true;
            try
            {
                aMask = UInt32.Parse(txtAMask.Text, System.Globalization.NumberStyles.HexNumber);
                for (int i = 0; i < vdim; i++)
                    chkAx[i].Checked = (aMask & (1UL << i)) != 0;
            }
            catch
            {
                // Cancelling keeps focus in the text box until it holds valid hex; the 0x prefix
                // is a separate label and the parse does not accept it.
                e.Cancel = true;
            }
            locked = false;
        }

        private void txtAMask_Validated(object sender, EventArgs e)
        {
            if (locked) return;
            locked = true;
            // Rewrites the accepted value in padded form, e.g. "a" becomes "000A".
            txtAMask.Text = aMask.ToString("X4");
            locked = false;
        }

        private void txtAMask_TextChanged(object sender, EventArgs e)
        {
            if (locked) return;
            locked = true;
            try
            {
                // On text that is not valid hex, aMask keeps its previous value and the checkboxes
                // are set from that.
                aMask = UInt32.Parse(txtAMask.Text, System.Globalization.NumberStyles.HexNumber);
            }
            catch
            {
            }
            for (int i = 0; i < vdim; i++)
                chkAx[i].Checked = (aMask & (1UL << i)) != 0;

            locked = false;
            dirty = true;
        }

        private void chkDrvEnable_CheckedChanged(object sender, EventArgs e)
        {
            TextChanged(null, null);
        }

        public override void saveXml()
        {
            DialogResult rslt = MessageBox.Show(string.Format("Saving these values requires restart of {0}\nPleasae confirm!", Form1.MainAppName), "Warning", MessageBoxButtons.YesNo);
            if (rslt == DialogResult.No) return;

            try
            {
                // The old count is stored only when the user changed it.
                if (updnVdim.Value != vDimPrv)
                    Mt.SmcExec("MtApp.xml.MtDrv.laa.v0.vDimPrv._Mt2Xml " + vDimPrv);

                Mt.SmcExec("MtApp.xml.MtDrv.laa.v0.PdReload._Mt2Xml 1; "+
                    "MtApp.xml.MtDrv.laa.v0.vDim._Mt2Xml " + updnVdim.Value);
            }
            catch
            {
                throw new Exception("Error Saving vDim");
            }
            // Each write has its own try, so a failure in a later step leaves the earlier writes
            // in place.
            try
            {
                // Written with a 0x prefix, unlike the bare hex shown in the text box.
                Mt.SmcExec("MtApp.xml.MtDrv.laa.v0.aMask._Mt2Xml 0x" + aMask.ToString("X4"));
            }
            catch
            {
                throw new Exception("Error Saving aMask");
            }
            try
            {
                if (chkDrvEnable.Checked)
                    Mt.SmcExec(@"MtApp.xml.MtDrv.laa.v0.DrvEnable.!A?v0 ""1""");
                else
                    Mt.SmcExec(@"MtApp.xml.MtDrv.laa.v0.DrvEnable.!A?v0 ""0""");
            }
            catch
            {
                throw new Exception("Error Saving DrvEnable");
            }
        }
    }
}
