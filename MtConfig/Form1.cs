using System;
using System.Windows.Forms;

using Mtasc;

namespace MtConfig
{
    /// <summary>
    /// The configuration tree: the axes panel beside it, the I/O descriptor dialogs and the
    /// oscilloscope of axis 0.
    /// </summary>
    public partial class Form1 : Form
    {
        public static string MainAppName = "MtConfig";

        private TrvPanelForm panelForm;
        private ControlOsci osci;

        public Form1()
        {
            InitializeComponent();
            treeView1.ExpandAll();
        }

        private void ShowPanel(TrvPanelForm f)
        {
            if (panelForm != null) panelForm.Close();
            pbOsci.Visible = false;
            timer1.Enabled = false;
            panelForm = f;
            f.TopLevel = false;
            f.FormBorderStyle = FormBorderStyle.None;
            f.Dock = DockStyle.Fill;
            splitContainer1.Panel2.Controls.Add(f);
            f.Show();
        }

        private void ShowOsci()
        {
            if (panelForm != null) panelForm.Close();
            panelForm = null;
            pbOsci.Visible = true;
            if (osci == null)
            {
                osci = new ControlOsci(pbOsci);
                osci.SetAxis(0);
                osci.SetDataType(ControlOsci.DspDataType.FollowingError);
            }
            timer1.Enabled = true;
        }

        private void EditIOData(IoType t)
        {
            // Esc in the dialog restores the descriptor, label and macro mode saved here.
            Mt.SmcExec("Mtc_dBak = Mtc_d; Mtc_ltBak = Mtc_lt; Mtc_mdBak = Mtc_md");
            using (HwEditIOData f = new HwEditIOData(t)) f.ShowDialog(this);
        }

        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            switch (e.Node.Name)
            {
                case "nodeAxes": ShowPanel(new LaaAxes()); break;
                case "nodeInput": EditIOData(IoType.input); break;
                case "nodeOutput": EditIOData(IoType.output); break;
                case "nodeOsci": ShowOsci(); break;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            osci.handler(true);
        }

        private void pbOsci_Paint(object sender, PaintEventArgs e)
        {
            if (osci != null) osci.paint(e.Graphics);
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Enabled = false;
            if (ControlOsci.ctoLog != null) ControlOsci.ctoLog.Close();
        }
    }
}
