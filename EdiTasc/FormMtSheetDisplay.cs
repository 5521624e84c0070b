/*
 * Shows a grid of cells for a sheet object held by the Mt runtime, with the sheet named in the
 * constructor or typed into the prompt box and confirmed with Enter. RefreshData reads the title,
 * object name and size, builds one Label or TextBox per cell from the hidden templates on its
 * first run, and only re-reads cell texts on later runs. Each cell's Tag holds its "row col" pair,
 * which ctData_MouseClick sends with getStr to fetch its text. A 200 ms timer started after the
 * grid is built polls updateRq, clears it and refreshes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Obdalia;
using Mtasc;

# region EdiTasc

namespace EdiTasc
{
    public partial class FormMtSheetDisplay : Form
    {
        /// <summary>
        /// Name of the sheet object used as the prefix of every Mt expression; empty means no sheet
        /// has been chosen yet.
        /// </summary>
        string MtSheet;

        int rows;
        int cols;
        int cells;
        Control[] ctData;              //dynamic array of controls for CDataSheet checkpositions

        public FormMtSheetDisplay(string MtSheet = "")
        {
            InitializeComponent();
            this.MtSheet = MtSheet;
        }

        private void FormMtSheetDisplay_Load(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// With no sheet name it shows the entry prompt and stops. Otherwise the grid is created
        /// only while ctData is null, so rows and cols read on later calls do not change the
        /// layout.
        /// </summary>
        void RefreshData()
        {
            if (MtSheet == "")
            {
                tbDspSheet.Visible = true;
                return;
            }

            tbDspSheet.Visible = false;

            Text = Mt.ReadString("*" + MtSheet + ".title");
            tbObjName.Text = Mt.ReadString("*(typeof *" + MtSheet + ".bobj).name");
            
            rows = Mt.ReadInt(MtSheet + ".rows");
            cols = Mt.ReadInt(MtSheet + ".cols");
            cells = rows * cols;

            // After the first build, a refresh only re-reads each existing cell; positions with no
            // control are null and are skipped.
            if (ctData != null)
            {
                foreach (Control c in ctData)
                {
                    if (c != null)
                    {
                        ctData_MouseClick(c, null);
                    }
                }

                return;
            }

            ctData = new Control[cells];

            tbData0.Left = lbData0.Left = 10;
            tbData0.Top = lbData0.Top = 25;

            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    // Row-major index, e.g. with cols = 3 the cell at row 1, column 2 is 2 + 1*3 =
                    // 5.
                    int i = c + r * cols;
                    int dflags = Mt.ReadInt(MtSheet + ".getdflags " + r.ToString() + " " + c.ToString());

                    if ((dflags & 4) > 0)                                                                  //create label for variables to be read
                    {
                        ctData[i] = new Label();

                        // The low two bits pick the alignment (0 left, 1 center, 2 right) and are
                        // set on the template before it is copied. A value of 3 keeps whatever
                        // alignment the template had from the previous cell.
                        if ((dflags & 3) == 0)
                        {
                            lbData0.TextAlign = ContentAlignment.MiddleLeft;
                        }
                        else if ((dflags & 3) == 1)
                        {
                            lbData0.TextAlign = ContentAlignment.MiddleCenter;
                        }
                        else if ((dflags & 3) == 2)
                        {
                            lbData0.TextAlign = ContentAlignment.MiddleRight;
                        }

                        // Cells sit 80 px apart across and 25 px apart down, measured from the
                        // template placed at (10, 25).
                        TmLib.CopyControlDxDy(lbData0, ctData[i], c * 80, r * 25);
                    }
                    else if ((dflags & 2) > 0)                                                               //create textbox for variables to be written
                    {
                        ctData[i] = new TextBox();

                        if ((dflags & 3) == 0)
                        {
                            tbData0.TextAlign = HorizontalAlignment.Left;
                        }
                        else if ((dflags & 3) == 1)
                        {
                            tbData0.TextAlign = HorizontalAlignment.Center;
                        }
                        else if ((dflags & 3) == 2)
                        {
                            tbData0.TextAlign = HorizontalAlignment.Right;
                        }

                        TmLib.CopyControlDxDy(tbData0, ctData[i], c * 80, r * 25);
                    }

                    // True only if a control was created above; the Tag is set before the first
                    // read because the click handler builds its query from it.
                    if ((dflags & 6) > 0)
                    {
                        ctData[i].MouseClick += new MouseEventHandler(ctData_MouseClick);
                        ctData[i].Tag = r.ToString() + " " + c.ToString();
                        ctData_MouseClick(ctData[i], null);
                    }
                }
            }

            // Sizes the form to the grid, e.g. cols = 3 gives 10 + 20 + 240 = 270 px wide.
            Width = tbData0.Left + 20 + cols * 80;
            Height = tbData0.Top + 40 + rows * 25;
            timer1.Enabled = true;
        }

        private void tbObjName_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Without a sheet there are no cells yet.
            if (ctData == null) return;
            foreach (Control c in ctData)
            {
                if (c != null)
                {
                    ctData_MouseClick(c, null);
                }
            }
        }

        private void FormMtSheetDisplay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter takes the typed name as the sheet; any exception from the lookup is swallowed
            // so a wrong name leaves the form open.
            if (e.KeyChar == '\r')
            {
                try
                {
                    MtSheet = tbDspSheet.Text;
                    RefreshData();
                }
                catch { }

                e.Handled = true;
            }

            // Escape is consumed here so the form does not act on it.
            if (e.KeyChar == (char)27)
            {
                e.Handled = true;
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The flag is reset before refreshing so one request leads to exactly one refresh.
            if (Mt.ReadInt(MtSheet + ".updateRq") > 0)
            {
                Mt.Exec(MtSheet + ".updateRq = 0");
                RefreshData();
            }
        }

        private void FormMtSheetDisplay_MouseEnter(object sender, EventArgs e)
        {
            CAppAg.MouseEnter(this);
        }

        /// <summary>
        /// Any cell, clicked or called directly, reloads its own text using the "row col" Tag set
        /// when it was created.
        /// </summary>
        private void ctData_MouseClick(object sender, MouseEventArgs e)
        {
            (sender as Control).Text = Mt.ReadString(MtSheet + ".getStr " + (sender as Control).Tag);
        }
    }
}
#endregion
