/*
 * Draws a scrolling bar-graph trace of drive data into an off-screen bitmap for a picture box. The
 * constructor creates the bitmap and pens, creates the shared MtdCtrlLog on first use at the box
 * width, and sets a default scale. SetYScale applies a world transform so that sample values map
 * to pixels around a centered zero line. Each handler call reads new samples from the log for the
 * selected axis and draws one column per bmpXRes samples at bmpX, wrapping to the left edge. It
 * then invalidates the box, and paint draws the bitmap onto a given Graphics. TBTagData pairs two
 * indices with a dirty flag and a double value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Mtasc;
using static Mtasc.Mt;

namespace MtConfig
{
    class TBTagData
    {
        public int iax;
        public int ipar;
        public bool dirty;
        public double vdbl;
        public TBTagData(int iax, int ipar)
        {
            this.iax = iax;
            this.ipar = ipar;
        }
    }

    class ControlOsci
    {
        public enum DspDataType
        {
            FollowingError,
            Speed,
        }

        private int laaMapping;
        private DspDataType dataType;
        public int bmpX;
        private int bmpI = 0, bmpIMax = 0;

        /// <summary>
        /// Static, so the samples-per-column ratio set by SetXScale applies to every ControlOsci
        /// instance; a value of 1 draws every sample.
        /// </summary>
        private static int bmpXRes = 1;
        private float bmpYMax = 0, bmpYFac = 0.1f;

        private PictureBox pbox;

        private Bitmap bmgr;
        private Graphics gr;
        private Pen penCto, penBlank, penScale;

        /// <summary>
        /// Shared by all instances and created only by the first constructor, using that first
        /// picture box's width; Dispose does not release it.
        /// </summary>
        public static MtdCtrlLog ctoLog = null;

        public ControlOsci(PictureBox pbox)
        {
            this.pbox = pbox;
            if (ctoLog == null)
                ctoLog = new MtdCtrlLog(pbox.Width, "drv");

            bmgr = new Bitmap(pbox.Width, pbox.Height);
            gr = Graphics.FromImage(bmgr);
            penCto = new Pen(Color.Red);
            penBlank = new Pen(Color.White);
            penScale = new Pen(Color.Gray);

            SetYScale(200);
        }

        public void Dispose()
        {
            gr.Dispose();
            bmgr.Dispose();
            penBlank.Dispose();
            penCto.Dispose();
            penScale.Dispose();
        }

        public void SetDataType(DspDataType t)
        {
            dataType = t;
        }

        public static void SetXScale(uint xres)
        {
            bmpXRes = (int)xres;
        }

        public void SetYScale(uint ymax)
        {
            bmpIMax = bmgr.Width;

            // Height is halved with integer division before the float divide; e.g. height 300 and
            // ymax 200 give bmpYFac 0.75 and bmpYMax 200, so values of ±200 span the full bitmap
            // height.
            bmpYFac = (float)(bmgr.Height / 2) / ymax;
            bmpYMax = (0.5f * bmgr.Height) / bmpYFac;

            gr.ResetTransform();
            // Moves the origin to the vertical middle and flips and scales y, so positive values
            // go upward and every DrawLine below uses data units for y.
            gr.TranslateTransform(0, bmgr.Height / 2);
            gr.ScaleTransform(1f, -1.0f * bmpYFac);
        }

        public void SetAxis(int i)
        {
            laaMapping = i;
        }

        public void paint(Graphics g)
        {
            g.DrawImage(bmgr, 0, 0);
        }

        public void handler(bool masterFlag)
        {
            try
            {
                int cnt = ctoLog.TraceRead(MtdCtrlLog.DataType.DACDR, MtdCtrlLog.DataType.SPEED, laaMapping, masterFlag);
                for (int i = 0; i < cnt; i++)
                {
                    // Only every bmpXRes-th sample draws a column; with bmpXRes 3, the sample at
                    // counter 0 draws and the next two are skipped, and the counter carries over
                    // between handler calls.
                    if (bmpI == 0)
                    {
                        float fe = (float)ctoLog.dblData1[i];
                        float pos;
                        if (dataType == DspDataType.FollowingError)
                            pos = (float)ctoLog.dblData0[i];
                        else
                            pos = fe;


                        // Color follows the sign of fe; a negative fe draws red and mirrors pos,
                        // so in Speed mode the bar always rises by the magnitude.
                        if (fe >= 0)
                            penCto.Color = Color.Green;
                        else
                        {
                            penCto.Color = Color.Red;
                            pos = -pos;
                        }

                        // The whole column is repainted: blank on one side of zero, the bar
                        // between zero and pos, blank beyond it, erasing what the previous pass
                        // left there.
                        if (pos >= 0)
                        {
                            gr.DrawLine(penBlank, bmpX, -bmpYMax, bmpX, 0);
                            gr.DrawLine(penCto, bmpX, 0, bmpX, pos);
                            gr.DrawLine(penBlank, bmpX, pos, bmpX, bmpYMax);
                        }
                        else
                        {
                            gr.DrawLine(penBlank, bmpX, -bmpYMax, bmpX, pos);
                            gr.DrawLine(penCto, bmpX, pos, bmpX, 0);
                            gr.DrawLine(penBlank, bmpX, 0, bmpX, bmpYMax);
                        }

                        // A full-height line one column ahead marks the current write position;
                        // drawing the next column overwrites it.
                        gr.DrawLine(penCto, bmpX + 1, -bmpYMax, bmpX + 1, bmpYMax);

                        bmpX++;
                        if (bmpX >= bmpIMax)
                            bmpX = 0;
                    }
                    bmpI++;
                    if (bmpI >= bmpXRes)
                        bmpI = 0;
                }
            }
            catch
            {
                // Any exception from reading or drawing is replaced by this generic Exception.
                throw new Exception("Error in trace graphic handler");
            }
            pbox.Invalidate();
        }
    }
}
