using System;
using System.Windows.Forms;

using Obdalia;

namespace MtConfig
{
    /// <summary>
    /// Base of the panels Form1 shows beside its tree: button1 saves the panel's values.
    /// </summary>
    public partial class TrvPanelForm : Form
    {
        protected int vdim;
        public bool dirty = false;

        public TrvPanelForm()
        {
            InitializeComponent();
        }

        public virtual void saveXml()
        {
        }

        protected void CopyControlDy(Control cPrv, Control cNew, int dy)
        {
            TmLib.CopyControlDy(cPrv, cNew, dy);
        }

        protected new void TextChanged(object sender, EventArgs e)
        {
            dirty = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            saveXml();
        }
    }
}
