/*
 * Runs the window of one axis group. The constructor binds it to that group's CAppAg and registers
 * it as the group's frmAG; Load then creates the G3View and fills the coordinate-system and tool
 * combos. A 100 ms timer drives the view and polls the engine for a jog-window request. Menu
 * handlers mostly set modes, flags or zoom requests on the G3View.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Obdalia;
using Mtasc;

namespace EdiTasc
{
    /// <summary>
    /// The window of one axis group: its graphic, driven by G3View, and the engine's print output.
    /// </summary>
    public partial class FormAxGroup : Form
    {
        /// <summary>
        /// The group whose name, such as "AppAg[0]", prefixes every engine path this form reads.
        /// </summary>
        public CAppAg appAg;
        public G3View g3view;
        public bool ocChanged;

        /// <summary>
        /// The transparent layer over the graphic that G3View draws scales and the cube into.
        /// </summary>
        public class ScaleLayer : PictureBox
        {
            public Bitmap bmp;
        }

        public FormAxGroup(int agi)
        {
            // CAppAg.GlobalInit must have filled the group array first; otherwise GetAg indexes an
            // empty array and throws.
            appAg = CAppAg.GetAg(agi);
            appAg.frmAG = this;
            InitializeComponent();
        }

        private void FormAxGroup_Load(object sender, EventArgs e)
        {
            Text = "EdiTasc - " + appAg.ag;
            Icon = CAppAg.EtIcon;
            // The view is built in Load, after InitializeComponent, so the controls it works with
            // already exist.
            g3view = new G3View(this);
            g3view.XmlRead();
            g3view.Resize();
            g3view.callrqUpdateImageRedraw = true;

            appAg.coordSysMgr.CsListUpdate(cbbCoordSys);
            // The handler is attached only after CsListUpdate has set the selection, so that first
            // selection is not sent back to the engine.
            cbbCoordSys.SelectedIndexChanged += appAg.GetCbbCoordSys_SelectedIndexChanged();
            cbbTool.DataSource = appAg.toolMgr.toolList;
            cbbTool.SelectedIndex = appAg.toolMgr.ilist;
            // Attached after SelectedIndex is set, for the same reason as the coordinate-system
            // combo.
            cbbTool.SelectedIndexChanged += appAg.GetCbbTool_SelectedIndexChanged();
            // Started last because each tick uses g3view.
            timer1.Enabled = true;
        }

        private void FormAxGroup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the ticks before the view's settings are saved, so none reaches the view while
            // the form closes.
            timer1.Enabled = false;
            g3view.XmlSave();
        }

        /// <summary>
        /// Called from engine threads too.
        /// </summary>
        public void print(Mt.MtObject o)
        {
            string s = o.ToString(0) + Environment.NewLine;
            // BeginInvoke queues the append on the UI thread without blocking the engine thread;
            // the text is built on the caller's thread.
            if (tbPrint.InvokeRequired) tbPrint.BeginInvoke((MethodInvoker)(() => tbPrint.AppendText(s)));
            else tbPrint.AppendText(s);
        }

        /// <summary>
        /// While the engine keeps bit 4 of jstatRq set and jstat bit 4 clear, each 100 ms tick
        /// tries to open the jog window, and tsmiJog_Click checks jstat again first.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            g3view.timer_Tick();
            // The engine asks for the jog window with bit 4 of jstatRq; jstat bit 4 says it is open.
            if (Mt.ReadInt(appAg.ag + ".xMgr.jogGUI.jstatRq and 4") != 0 && Mt.ReadInt(appAg.ag + ".xMgr.jogGUI.jstat and 4") == 0)
                tsmiJog_Click(null, null);
        }

        private void pboxImage_SizeChanged(object sender, EventArgs e)
        {
            // SizeChanged can fire before Load has created g3view, and a minimized window reports
            // a zero size.
            if (g3view == null || pboxImage.Width < 1 || pboxImage.Height < 1) return;
            g3view.Resize();
            g3view.callrqUpdateImageRedraw = true;
        }

        private void pboxScaleLayer_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button sets the count, while MouseUp clears it for any button and
            // requests a redraw.
            if (e.Button == MouseButtons.Left) g3view.mouseDownCnt = 2;
        }

        private void pboxScaleLayer_MouseMove(object sender, MouseEventArgs e)
        {
            g3view.MouseMove(e.Location);
        }

        private void pboxScaleLayer_MouseUp(object sender, MouseEventArgs e)
        {
            g3view.mouseDownCnt = 0;
            g3view.callrqUpdateImageRedraw = true;
        }

        private void tsmiModeShift_Click(object sender, EventArgs e)
        {
            g3view.vctrlMode = G3View.viewCtrlMode.offsetDeltaDc;
        }

        private void tsmiModeRotate_Click(object sender, EventArgs e)
        {
            g3view.vctrlMode = G3View.viewCtrlMode.rotateDeltaDc;
        }

        private void tsmiModeSize_Click(object sender, EventArgs e)
        {
            g3view.vctrlMode = G3View.viewCtrlMode.scaleDelta;
        }

        private void tsmiXY_Click(object sender, EventArgs e)
        {
            g3view.bitXYZ = 3;
        }

        private void tsmiZ_Click(object sender, EventArgs e)
        {
            g3view.bitXYZ = 4;
        }

        private void tsmiAxisView_Click(object sender, EventArgs e)
        {
            // The designer gives the three items the Tags "0", "1" and "2"; an item without a
            // numeric string Tag would make this throw.
            g3view.setAxisView(int.Parse((string)((ToolStripItem)sender).Tag));
            g3view.callrqUpdateImageRedraw = g3view.callrqUpdateScaleLayer = true;
        }

        private void tsmiFitGraphic_Click(object sender, EventArgs e)
        {
            g3view.zoomGrMax();
        }

        private void tsmiMachineLimits_Click(object sender, EventArgs e)
        {
            g3view.zoomMcLim();
        }

        private Rectangle DrawRectangle()
        {
            FormZoomRect z = new FormZoomRect();
            // The dialog covers exactly the image area in screen coordinates, and its rectangle is
            // read after it closes.
            z.Bounds = pboxImage.RectangleToScreen(pboxImage.ClientRectangle);
            z.ShowDialog(this);
            return z._rect;
        }

        private void tsmiZoomRect_Click(object sender, EventArgs e)
        {
            g3view.SetZoom(DrawRectangle());
        }

        private void tsmiSearchRect_Click(object sender, EventArgs e)
        {
            g3view.G3Search(DrawRectangle());
        }

        private void tsmiClear_Click(object sender, EventArgs e)
        {
            g3view.Clear();
        }

        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK) LoadFile(openFileDialog1.FileName);
        }

        public void LoadFile(string fpath)
        {
            MtFile.MtFileType t;
            // The extension is lowercased, so ".NC" maps like ".nc"; any extension not listed
            // becomes Undefined and is still passed to MtFile.
            switch (Path.GetExtension(fpath).ToLowerInvariant())
            {
                case ".ts": t = MtFile.MtFileType.Mtasc; break;
                case ".nc": case ".cnc": t = MtFile.MtFileType.GCode; break;
                case ".plt": case ".hpgl": t = MtFile.MtFileType.HPGL; break;
                case ".ncp": t = MtFile.MtFileType.NCP; break;
                default: t = MtFile.MtFileType.Undefined; break;
            }
            try
            {
                // If MtFile throws, FileLoaded and the title keep their old values and only a
                // message box is shown.
                appAg.FileLoaded = new MtFile(fpath, t, appAg.agi);
                Text = "EdiTasc - " + appAg.ag + " - " + appAg.FileLoaded.title;
                appAg.execGr(g3view);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Open File");
            }
        }

        private void tsmiOcTrans_Click(object sender, EventArgs e)
        {
            new FormOcTrans(ref appAg).Show(this);
        }

        private void tsmiJog_Click(object sender, EventArgs e)
        {
            // Opens the jog window only when jstat bit 4 is clear, so the engine's flag keeps a
            // second one from opening.
            if (Mt.ReadInt(appAg.ag + ".xMgr.jogGUI.jstat and 4") == 0) new FormHanddrive(appAg.agi).Show(this);
        }

        private void tsmiTerminal_Click(object sender, EventArgs e)
        {
            new FormMtascTerminal(ref appAg).Show(this);
        }

        private void tsmiSheet_Click(object sender, EventArgs e)
        {
            new FormMtSheetDisplay().Show(this);
        }

        private void tsmiTcpClient_Click(object sender, EventArgs e)
        {
            string name = "tcpcl";
            // The prompt is prefilled with "tcpcl"; the answer is trimmed, so only spaces count as
            // blank.
            if (TmLib.InputBox("TCP Client", "Engine object (blank: none)", ref name) == DialogResult.OK)
                new FormTcpClient(name.Trim()).Show(this);
        }

        private void tsmiTestGraphic_Click(object sender, EventArgs e)
        {
            new FormTestGraphic().Show(this);
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
