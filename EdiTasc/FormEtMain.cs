using System;
using System.Windows.Forms;

using Obdalia;
using Mtasc;

namespace EdiTasc
{
    /// <summary>
    /// The main window when the engine has more than one axis group: it opens each group's window
    /// and shows the prints addressed to no group.
    /// </summary>
    public partial class FormEtMain : Form
    {
        public FormEtMain()
        {
            InitializeComponent();
        }

        private void FormEtMain_Load(object sender, EventArgs e)
        {
            Icon = CAppAg.EtIcon;
            for (int i = 0; i < CAppAg.agN; i++) new FormAxGroup(i).Show(this);
        }

        public void Print(Mt.MtObject o)
        {
            tbPrint.AppendText(o.ToString(0) + Environment.NewLine);
        }
    }
}
