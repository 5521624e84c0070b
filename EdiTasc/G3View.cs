/*
 * Drives the 3D graphics view of one axis group by sending script commands through Mt to the
 * group's g3 view transform, and keeps two picture boxes on the form in step with it: the rendered
 * scene as a background image, and a transparent overlay with rulers, an orientation cube and
 * marks. Mouse moves, zoom requests and axis presets write into vtransUP and then run
 * vtransUpdate. They either redraw at once or set the callrq flags, which timer_Tick works off on
 * its next run. Resize has to run before any drawing, because it sets the pixel size, the centre
 * and lower-left points and the bitmap path that the drawing and image loading use. Conversions
 * between object coordinates (oc) and device pixels (dc) are left to the engine through Oc2Dc and
 * Dc2Oc.
 */
using Mtasc;
using Obdalia;
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace EdiTasc
{
    /// <summary>
    /// One instance belongs to one FormAxGroup and takes its axis group from that form's appAg, so
    /// every script command is prefixed with that group's path.
    /// </summary>
    public class G3View
    {
        // Lokale Enumerationen
        public enum viewCtrlDcOc { dc = 1, oc = 2 };
        /// <summary>
        /// Set by timer_Tick from the Ctrl key: useOc while Ctrl is held, useDc otherwise.
        /// </summary>
        public enum ctrlKeyMode { useDc = 1, useOc = 2 };
        /// <summary>
        /// Used by SetAutoZoom: GrMax fits the view to objMin/objMax, McLim fits it to the machine
        /// limits converted to oc, and ZMDefault only saves the previous transform and requests a
        /// redraw.
        /// </summary>
        public enum ZoomMode { ZMDefault = 0, McLim = 1, GrMax = 2 }
        /// <summary>
        /// The integer value of the current mode is written into vtransUP.vtMode before each
        /// vtransUpdate, so renumbering these members changes what the engine receives.
        /// </summary>
        public enum viewCtrlMode
        {
            offsetAbs = 1, offsetDeltaOc = 2, offsetDeltaDc = 3,
            rotateAbsOc = 4, rotateDeltaOc = 5, rotateDeltaDc = 6,
            scaleAbs = 7, scaleDelta = 8, fitocMinMax = 9
        };
        // Membervariablen
        public viewCtrlDcOc vctrlDcOc = viewCtrlDcOc.dc;
        /// <summary>
        /// Current mouse mode; timer_Tick swaps offset and rotate between their Oc and Dc variants
        /// depending on the Ctrl key.
        /// </summary>
        public viewCtrlMode vctrlMode = viewCtrlMode.offsetDeltaDc;
        /// <summary>
        /// UpdateImage reads the picture from an engine memory buffer when this is 2 and from a
        /// bitmap file otherwise; Resize turns any non-zero value into 2, and the zoom helpers call
        /// execGr only when it is 0.
        /// </summary>
        public int oglvMode = 0;		// 0:=offscreen Frame Rendering; 2:=OpenGL Viewport
        public ctrlKeyMode gvkeyMode = ctrlKeyMode.useDc;
        /// <summary>
        /// Starts true so the first timer_Tick writes the mouse-mode button text even though the
        /// key mode has not changed yet.
        /// </summary>
        bool viewChanged = true;
        //Attribute
        private FormAxGroup frm = null;
        private CAppAg appAg;
        private int width;
        private int height;
        private string FileMtGraphic;
        /// <summary>
        /// lbdc is the pixel at the lower left, (0, height); mdc is the pixel at the centre. Both
        /// are set in Resize.
        /// </summary>
        private int[] lbdc = new int[3];	// lower left eck
        private int[] mdc = new int[3];		// mittelpunkt
        /// <summary>
        /// Object-coordinate versions of lbdc and mdc, recomputed at the start of each
        /// UpdateScaleLayer; DrawCube(1) centres on mdcoc.
        /// </summary>
        private double[] lbdcoc = new double[3];
        private double[] mdcoc = new double[3];
        private Graphics gScaleLayer = null;
        private Pen penScaleLayer = null;
        /// <summary>
        /// MouseMove does nothing below 2. At 2 it takes the current point as the reference and
        /// moves on to 3, so the first move after the change produces a zero delta instead of a
        /// jump.
        /// </summary>
        public int mouseDownCnt = 0;		// bei mouseMove werden updates geteilt, 0:= kein update 1:=down, 2:=1.up, 3:=UpdateWindow
        private Point mousePos;
        /// <summary>
        /// Bit 0 is x, bit 1 is y and bit 2 is z. timer_Tick shows "XY" only for 3 and "Z" only for
        /// 4; any other value gives an empty label part.
        /// </summary>
        public int bitXYZ = 3;			// Flag=Bit0+Bit1 enthalten x und y
        /// <summary>
        /// Copied from vtrans.scaleFac in UpdateScaleLayer; while it is 0, DrawCube and DrawScale
        /// return without drawing.
        /// </summary>
        private double scaleFac = 0;
        public bool callrqUpdateImage;		//  Bild updaten
        public bool callrqUpdateImageRedraw;	//  Bild updaten mit neuer Datei
        public bool callrqUpdateScaleLayer;	//  ScaleLayer updaten
        /// <summary>
        /// Reentrancy guard: MouseMove returns at once while an earlier call is still running.
        /// </summary>
        private int mouseLocked = 0;
        /// <summary>
        /// Kept open because an Image loaded with Image.FromStream needs its stream for as long as
        /// the image is used; it is closed only after that image has been disposed.
        /// </summary>
        private FileStream streamBgImage = null;
        /// <summary>
        /// Reset at the start of UpdateScaleLayer and set by DrawScale, so each overlay gets at
        /// most one horizontal and one vertical ruler even though all three axes are tried.
        /// </summary>
        private bool scaleDrawnX = false;      // true:=scale is drawn
        private bool scaleDrawnY = false;
        //Methoden
        public G3View(FormAxGroup pfrm)
        {
            // frm.appAg must already be set, because appAg is taken from it here and every command
            // path is built from it.
            this.frm = pfrm;
            this.appAg = frm.appAg;
            bitXYZ = 3;
            penScaleLayer = new Pen(Color.Black);
            //
            frm.pboxTool.Image = Properties.Resources.Tool;
        }
        /// <summary>
        /// Called periodically. It first carries out the pending image and overlay requests, then
        /// updates the mouse-mode button to match the Ctrl key.
        /// </summary>
        public void timer_Tick() // wird periodisch aufgerufen
        {
            // Bild updaten
            if (callrqUpdateImageRedraw)
             {
                // A redraw request takes precedence, because redraw also reloads the image from
                // the engine.
                UpdateImage(true);
            }
            else if (callrqUpdateImage)
            {
                UpdateImage(false);
            }
            // Both image flags are cleared together, so a plain update that is pending is covered
            // by a redraw in the same tick.
            callrqUpdateImage = callrqUpdateImageRedraw = false;

            if(callrqUpdateScaleLayer)
            {
                UpdateScaleLayer();
            }
            callrqUpdateScaleLayer = false;

            // Fenster Controls updaten
            string bits = "";
            if (bitXYZ == 3) bits = "XY";
            if (bitXYZ == 4) bits = "Z";
            // The key state is also stored in CAppAg.ModifierKeys, so the current value can be
            // read there.
            CAppAg.ModifierKeys = Control.ModifierKeys;
            // Scale mode ignores the Ctrl key and only shows "Size"; the absolute modes leave the
            // label unchanged in both key branches.
            if (vctrlMode == viewCtrlMode.scaleDelta) {
                frm.tsddbtnViewMouseMode.Text = "Size";
            }
            else if (CAppAg.ModifierKeys.HasFlag(Keys.Control)) {
                // Example: Ctrl held, vctrlMode offsetDeltaDc and bitXYZ 3 switch the mode to
                // offsetDeltaOc and set the label to "Shift XY" over "Object".
                if(gvkeyMode != ctrlKeyMode.useOc || viewChanged)
                {
                    viewChanged = true;
                    gvkeyMode = ctrlKeyMode.useOc;
                    if (vctrlMode == viewCtrlMode.offsetDeltaOc || vctrlMode == viewCtrlMode.offsetDeltaDc)
                    {
                        vctrlMode = viewCtrlMode.offsetDeltaOc;
                        frm.tsddbtnViewMouseMode.Text = "Shift " + bits + Environment.NewLine + "Object";
                    }
                    else if (vctrlMode == viewCtrlMode.rotateDeltaOc || vctrlMode == viewCtrlMode.rotateDeltaDc)
                    {
                        vctrlMode = viewCtrlMode.rotateDeltaOc;
                        frm.tsddbtnViewMouseMode.Text = "Rotate " + bits + Environment.NewLine + "Object";
                    }
                }
            }
            else{
                // The mirror case of the Ctrl branch: without Ctrl the delta modes fall back to
                // their Dc variants and the label says "Graphic".
                if (gvkeyMode != ctrlKeyMode.useDc || viewChanged)
                {
                    viewChanged = true;
                    gvkeyMode = ctrlKeyMode.useDc;
                    if (vctrlMode == viewCtrlMode.offsetDeltaOc || vctrlMode == viewCtrlMode.offsetDeltaDc)
                    {
                        vctrlMode = viewCtrlMode.offsetDeltaDc;
                        frm.tsddbtnViewMouseMode.Text = "Shift " + bits + Environment.NewLine + "Graphic";
                    }
                    else if (vctrlMode == viewCtrlMode.rotateDeltaOc || vctrlMode == viewCtrlMode.rotateDeltaDc)
                    {
                        vctrlMode = viewCtrlMode.rotateDeltaDc;
                        frm.tsddbtnViewMouseMode.Text = "Rotate " + bits + Environment.NewLine + "Graphic";
                    }
                }
            }
        }
        public void XmlRead()
        {
            // Without a UserInterface element nothing is read and the view keeps its size until
            // Resize is called elsewhere.
            if (Mt.ReadInt(" MtApp.xml._elExists \"UserInterface\"") == 0) return;
            Resize();
        }
        public void XmlSave()
        {
            // Stores the current view transform under AxisGroups, in an element named after this
            // group's index agi.
            Mt.ExecFmt("MtApp.xml.!E!UserInterface.!E!AxisGroups.!E!v{0}.!E!Vtrans._Mt2Xml vtrans", appAg.agi);
        }
        public void Clear()
        {
            Mt.ExecLock(appAg.ag + ".agch.g3.Clear;");
            // The image is not refreshed here; the next timer_Tick reloads it.
            callrqUpdateImageRedraw = true;
        }
        public void MouseMove(Point mousePosNew)
        {
            // mouseLocked is raised and then lowered at the end, so a nested call made during the
            // drawing below is dropped instead of stacking deltas.
            if (mouseLocked > 0) return;
            mouseLocked++;
            // Acts only while dragging (mouseDownCnt 2 or 3) and when at least one axis bit is
            // set.
            if (mouseDownCnt > 1 && bitXYZ != 0)
             {
                if (mouseDownCnt == 2)
                 {
                    mousePos = mousePosNew;
                    mouseDownCnt = 3;
                }

                bool bgCmd = false;
                double[] vxyz = new double[3];


                // vtMode is written first, because vtransUpdate below interprets the ofsxyz,
                // rotxyz or scalefac value according to it.
                Mt.ExecLock(appAg.ag + ".agch.g3.vtransUP.vtMode = " + ((int)vctrlMode).ToString() + ";");

                // Offset Oc wird abgeändert
                if (vctrlMode == viewCtrlMode.offsetDeltaOc || vctrlMode == viewCtrlMode.offsetDeltaDc)
                {
                    // Offsets are half the pixel delta; for example, a 10-pixel move to the right
                    // sends an x offset of 5.000. z follows vertical mouse movement.
                    if ((bitXYZ & 1) != 0) vxyz[0] = (mousePosNew.X - mousePos.X) / 2.0;
                    if ((bitXYZ & 2) != 0) vxyz[1] = (mousePosNew.Y - mousePos.Y) / 2.0;
                    if ((bitXYZ & 4) != 0) vxyz[2] = (mousePosNew.Y - mousePos.Y) / 2.0;
                    // In object mode the y offset is negated; in graphic mode it keeps the screen
                    // direction, in which y grows downward.
                    if (vctrlMode == viewCtrlMode.offsetDeltaOc) vxyz[1] *= -1.0;
                    Mt.ExecFmt(appAg.ag + ".agch.g3.vtransUP.ofsxyz = array 3 {0:F3} {1:F3} {2:F3};", vxyz[0], vxyz[1], vxyz[2]);
                    bgCmd = true;
                }
                else if (vctrlMode == viewCtrlMode.rotateDeltaOc || vctrlMode == viewCtrlMode.rotateDeltaDc)
                {
                    // Rotation uses 1/100 per pixel. Horizontal movement rotates about y and
                    // vertical movement about x; z also follows horizontal movement. A 50-pixel
                    // move to the right with bits 3 sends (0, -0.5, 0).
                    if ((bitXYZ & 1) != 0) vxyz[1] = -(mousePosNew.X - mousePos.X) / 100.0;   // x muss invertiert werden
                    if ((bitXYZ & 2) != 0) vxyz[0] = (mousePosNew.Y - mousePos.Y) / 100.0;
                    if ((bitXYZ & 4) != 0) vxyz[2] = -(mousePosNew.X - mousePos.X) / 100.0;
                    // In object mode the y rotation is negated, so the same 50-pixel move sends
                    // (0, 0.5, 0).
                    if (vctrlMode == viewCtrlMode.rotateDeltaOc) vxyz[1] *= -1.0;   // x muss invertiert werden
                    Mt.ExecFmt(appAg.ag + ".agch.g3.vtransUP.rotxyz = array 3 {0:F3} {1:F3} {2:F3};", vxyz[0], vxyz[1], vxyz[2]);
                    bgCmd = true;
                }
                else if (vctrlMode == viewCtrlMode.scaleDelta)
                {
                    // Only horizontal movement scales. +20 pixels gives 1.2 and -20 gives 1/1.2,
                    // about 0.833, so equal moves left and right cancel out. No movement writes no
                    // factor.
                    if ((bitXYZ & 3) != 0)
                    {
                        int sch = mousePosNew.X - mousePos.X;
                        if (sch > 0) Mt.ExecFmt(appAg.ag + ".agch.g3.vtransUP.scalefac = {0:F3};", 1.0 + sch / 100.0);
                        else if (sch < 0) Mt.ExecFmt(appAg.ag + ".agch.g3.vtransUP.scalefac = {0:F3};", 1 / (1.0 - sch / 100.0));
                    }
                    bgCmd = true;
                }

                if (bgCmd)
                {
                    // The transform is copied to vtransPrv before the update, so vtransPrv holds
                    // the state before this step.
                    Mt.Exec(appAg.ag + ".xMgr.vtransPrv = " + appAg.ag + ".agch.g3.vtrans");
                    Mt.ExecLock(appAg.ag + ".agch.g3.vtransUpdate;");
                    // Dragging redraws at once instead of going through the timer flags, so the
                    // view follows the mouse.
                    UpdateImage(false);
                    UpdateScaleLayer();
                }

                // The reference point moves on, so each call sends only the change since the
                // previous call.
                mousePos = mousePosNew;
            }
            mouseLocked--;
        }
        /// <summary>
        /// Index 0, 1 or 2 chooses one of three preset rotations. Any other index keeps the current
        /// rotxyz but still runs the update. No redraw is requested here.
        /// </summary>
        public void setAxisView(int i)
        {
            if (i == 0)
                Mt.ExecLock(appAg.ag + ".agch.g3.vtransUP.rotxyz = array 3  1.0 -2.0 -3.0;");
            if (i == 1)
                Mt.ExecLock(appAg.ag + ".agch.g3.vtransUP.rotxyz = array 3  1.0  3.0 -2.0;");
            if (i == 2)
                Mt.ExecLock(appAg.ag + ".agch.g3.vtransUP.rotxyz = array 3  3.0  1.0 -2.0;");
            // The previous transform is saved before the absolute rotation is applied.
            Mt.Exec(appAg.ag + ".xMgr.vtransPrv = " + appAg.ag + ".agch.g3.vtrans");
            Mt.Exec(string.Format(appAg.ag + ".agch.g3.vtransUP.vtMode = {0}; " + appAg.ag + ".agch.g3.vtransUpdate;", (int)viewCtrlMode.rotateAbsOc));
        }
        public void SetAutoZoom(ZoomMode zm)
        {
            Mt.Exec(appAg.ag + ".xMgr.vtransPrv = " + appAg.ag + ".agch.g3.vtrans");
            // The fit boxes are set in oc before the update; fitocMinMax lets vtransUpdate fit the
            // view to ocMin and ocMax.
            if (zm == ZoomMode.GrMax)
            {
                Mt.Exec(appAg.ag + ".agch.g3.vtransUP.ocMin = " + appAg.ag + ".objMin; " +
                        appAg.ag + ".agch.g3.vtransUP.ocMax = " + appAg.ag + ".objMax;" +
                        string.Format(appAg.ag + ".agch.g3.vtransUP.vtMode = {0}; " + appAg.ag + ".agch.g3.vtransUpdate;", (int)viewCtrlMode.fitocMinMax)
                        );
            }
            else if (zm == ZoomMode.McLim)
            {
                // The machine limits are converted from machine to object coordinates through
                // ctrans.mc2oc; agch is a local alias for this group's agch.
                Mt.Exec("local \"agch\"; agch => " + appAg.ag + ".agch; " +
                        "agch.g3.vtransUP.ocMin = (agch.ctrans).mc2oc agch.ptc.McLimMin;" +
                        "agch.g3.vtransUP.ocMax = (agch.ctrans).mc2oc agch.ptc.McLimMax;" +
                        string.Format("agch.g3.vtransUP.vtMode = {0}; agch.g3.vtransUpdate;", (int)viewCtrlMode.fitocMinMax));
            }
            // The image and the overlay are refreshed on the next timer_Tick.
            callrqUpdateImageRedraw = callrqUpdateScaleLayer = true;
        }
        /// <summary>
        /// Zooms to a rectangle dragged in pixels. Rectangles one pixel wide or high, or smaller,
        /// are ignored.
        /// </summary>
        public void SetZoom(Rectangle zr)
        {
            if (zr.Width <= 1 || zr.Height <= 1) return;
            int[] vdc = { 0, 0, 0 };
            double[] voc = { 0, 0, 0 };

            // Grafikkoordinaten
            vdc[0] = zr.X;
            // Screen y grows downward, so the lower-left corner (X, Y+Height) becomes ocMin and
            // the upper-right corner becomes ocMax. Example: (100, 50, 200, 80) gives dc (100,
            // 130) for ocMin and (300, 50) for ocMax.
            vdc[1] = zr.Y + zr.Height;
            vdc[2] = 0;
            Dc2Oc(vdc, ref voc);
            Mt.ExecFmt(appAg.ag + ".agch.g3.vtransUP.ocMin = array 3 {0:F3} {1:F3} {2:F3};", voc[0], voc[1], voc[2]);

            vdc[0] = zr.X + zr.Width;
            vdc[1] = zr.Y;
            vdc[2] = 0;
            Dc2Oc(vdc, ref voc);
            Mt.ExecFmt(appAg.ag + ".agch.g3.vtransUP.ocMax = array 3 {0:F3} {1:F3} {2:F3};", voc[0], voc[1], voc[2]);

            // Saves the previous transform, then fits to the two corners just written.
            Mt.Exec(appAg.ag + ".xMgr.vtransPrv = " + appAg.ag + ".agch.g3.vtrans");
            Mt.Exec("" + appAg.ag + ".agch.g3.vtransUP.vtMode = " + (int)(G3View.viewCtrlMode.fitocMinMax) + "; " + appAg.ag + ".agch.g3.vtransUpdate;");
            callrqUpdateImageRedraw = callrqUpdateScaleLayer = true;
        }
        public void G3Search(Rectangle zr)
        {
            if (zr.Width < 1 || zr.Height < 1) return;
            // The rectangle is passed in pixels as left, bottom, right, top; the integers are
            // printed with three decimals.
            Mt.ExecFmt(appAg.ag + ".agch.g3.g3sSetRect {0:F3} {1:F3} {2:F3} {3:F3};", zr.Left, zr.Bottom, zr.Right, zr.Top);
            // g3sFlag is reset before execGr runs the search.
            Mt.ExecFmt(appAg.ag + ".agch.g3.g3s.g3sFlag = 0;");
            this.appAg.execGr(this);
        }
        public void zoomGrMax()
        {
            this.SetAutoZoom(G3View.ZoomMode.GrMax);
            // The auto-zoom sets the redraw flags; execGr is also run when a file is loaded and
            // the view renders offscreen.
            if (appAg.FileLoaded != null && oglvMode == 0) appAg.execGr(this);
        }
        public void zoomMcLim()
        {
            SetAutoZoom(G3View.ZoomMode.McLim);
            if (appAg.FileLoaded != null && oglvMode == 0)
                appAg.execGr(this);
        }
        // Koordinatensystem zeichnen
        private void DrawLine(Double x1, Double y1, Double z1, Double x2, Double y2, Double z2, double dx, double dy, double dz, double f)
        // einzelne Linie zeichnen von f*(x1,y1,z1) bis f*(x2,y2,z2)
        {
            // Each endpoint is (dx, dy, dz) plus f times the given point in oc. It is converted to
            // pixels and truncated to int, and any exception from drawing is discarded.
            double[] d1 = new double[3];
            double[] d2 = new double[3];
            double[] oc = new double[3];
            oc[0] = dx + f * x1;
            oc[1] = dy + f * y1;
            oc[2] = dz + f * z1;
            Oc2Dc(oc, ref d1);
            oc[0] = dx + f * x2;
            oc[1] = dy + f * y2;
            oc[2] = dz + f * z2;
            Oc2Dc(oc, ref d2);
            try { gScaleLayer.DrawLine(penScaleLayer, (int)d1[0], (int)d1[1], (int)d2[0], (int)d2[1]); } catch { }
        }
        /// <summary>
        /// Mode 0 anchors the cube near the lower-left corner and mode 1 centres it on mdcoc. Mode
        /// 0 also draws the dashed machine-limit box.
        /// </summary>
        private void DrawCube(int mode)
        {		// mode: 0=linke untere ecke; 1=Koordinatenursprung
            // With scaleFac 0 the size factors below would divide by zero.
            if (scaleFac == 0.0) return;
            Double x = 0, y = 0, z = 0, ff;
            if (mode == 0)
            {
                // The corner sits 40 pixels in from the left and bottom. ff = 0.4/scaleFac; for
                // example, scaleFac 2 gives ff 0.2, so the 100-long axes span 20 object units.
                ff = 0.4 / scaleFac;
                int[] v3 = { 40, height - 40, 0 };
                double[] o3 = new double[3];
                Dc2Oc(v3, ref o3);
                x = o3[0];
                y = o3[1];
                z = o3[2];
            }
            else
            {
                // The origin is moved back by 50*ff on each axis, so the 100-long axes run from
                // -50*ff to +50*ff around mdcoc.
                ff = 1.0 / scaleFac;
                x = ff * -50 + mdcoc[0];
                y = ff * -50 + mdcoc[1];
                z = ff * -50 + mdcoc[2];
            }
            // Each colour draws one 100-long axis and the three 50-long cube edges parallel to it:
            // red along x, green along y, blue along z.
            penScaleLayer.DashStyle = DashStyle.Solid;
            penScaleLayer.Color = Color.Red;
            DrawLine(0, 0, 0, 100, 0, 0, x, y, z, ff);
            DrawLine(0, 50, 0, 50, 50, 0, x, y, z, ff);
            DrawLine(0, 0, 50, 50, 0, 50, x, y, z, ff);
            DrawLine(0, 50, 50, 50, 50, 50, x, y, z, ff);
            penScaleLayer.Color = Color.Green;
            DrawLine(0, 0, 0, 0, 100, 0, x, y, z, ff);
            DrawLine(50, 0, 0, 50, 50, 0, x, y, z, ff);
            DrawLine(0, 0, 50, 0, 50, 50, x, y, z, ff);
            DrawLine(50, 0, 50, 50, 50, 50, x, y, z, ff);
            penScaleLayer.Color = Color.Blue;
            DrawLine(0, 0, 0, 0, 0, 100, x, y, z, ff);
            DrawLine(50, 0, 0, 50, 0, 50, x, y, z, ff);
            DrawLine(0, 50, 0, 0, 50, 50, x, y, z, ff);
            DrawLine(50, 50, 0, 50, 50, 50, x, y, z, ff);
            if (mode == 0)
            {
                // The machine limits are converted to oc and drawn with offset 0 and factor 1, as
                // the 12 dashed edges of their box, coloured by the axis each edge runs along.
                Mt.MtObject voc_zmin = Mt.ReadObject("(" + appAg.ag + ".agch.ctrans).mc2Oc " + appAg.ag + ".agch.ptc.McLimMin");
                Mt.MtObject voc_zmax = Mt.ReadObject("(" + appAg.ag + ".agch.ctrans).mc2Oc " + appAg.ag + ".agch.ptc.McLimMax");
                penScaleLayer.DashStyle = DashStyle.Dash;
                penScaleLayer.Color = Color.Red;
                DrawLine(voc_zmin.dbl(0), voc_zmin.dbl(1), voc_zmin.dbl(2), voc_zmax.dbl(0), voc_zmin.dbl(1), voc_zmin.dbl(2), 0, 0, 0, 1);
                DrawLine(voc_zmin.dbl(0), voc_zmax.dbl(1), voc_zmin.dbl(2), voc_zmax.dbl(0), voc_zmax.dbl(1), voc_zmin.dbl(2), 0, 0, 0, 1);
                DrawLine(voc_zmin.dbl(0), voc_zmin.dbl(1), voc_zmax.dbl(2), voc_zmax.dbl(0), voc_zmin.dbl(1), voc_zmax.dbl(2), 0, 0, 0, 1);
                DrawLine(voc_zmin.dbl(0), voc_zmax.dbl(1), voc_zmax.dbl(2), voc_zmax.dbl(0), voc_zmax.dbl(1), voc_zmax.dbl(2), 0, 0, 0, 1);
                penScaleLayer.Color = Color.Green;
                DrawLine(voc_zmin.dbl(0), voc_zmin.dbl(1), voc_zmin.dbl(2), voc_zmin.dbl(0), voc_zmax.dbl(1), voc_zmin.dbl(2), 0, 0, 0, 1);
                DrawLine(voc_zmax.dbl(0), voc_zmin.dbl(1), voc_zmin.dbl(2), voc_zmax.dbl(0), voc_zmax.dbl(1), voc_zmin.dbl(2), 0, 0, 0, 1);
                DrawLine(voc_zmin.dbl(0), voc_zmin.dbl(1), voc_zmax.dbl(2), voc_zmin.dbl(0), voc_zmax.dbl(1), voc_zmax.dbl(2), 0, 0, 0, 1);
                DrawLine(voc_zmax.dbl(0), voc_zmin.dbl(1), voc_zmax.dbl(2), voc_zmax.dbl(0), voc_zmax.dbl(1), voc_zmax.dbl(2), 0, 0, 0, 1);
                penScaleLayer.Color = Color.Blue;
                DrawLine(voc_zmin.dbl(0), voc_zmin.dbl(1), voc_zmin.dbl(2), voc_zmin.dbl(0), voc_zmin.dbl(1), voc_zmax.dbl(2), 0, 0, 0, 1);
                DrawLine(voc_zmax.dbl(0), voc_zmin.dbl(1), voc_zmin.dbl(2), voc_zmax.dbl(0), voc_zmin.dbl(1), voc_zmax.dbl(2), 0, 0, 0, 1);
                DrawLine(voc_zmin.dbl(0), voc_zmax.dbl(1), voc_zmin.dbl(2), voc_zmin.dbl(0), voc_zmax.dbl(1), voc_zmax.dbl(2), 0, 0, 0, 1);
                DrawLine(voc_zmax.dbl(0), voc_zmax.dbl(1), voc_zmin.dbl(2), voc_zmax.dbl(0), voc_zmax.dbl(1), voc_zmax.dbl(2), 0, 0, 0, 1);
            }
        }
        /// <summary>
        /// Draws pixel lines from a text list. Lines are split on CR/LF with empty ones dropped,
        /// and fields are split on commas. Only "LI" entries are drawn; all others are skipped.
        /// </summary>
        public void ParseGraphicCmdList(string cmds)
        {
            float x, y, x2, y2;
            Color c = new Color();
            Pen cpen = new Pen(c);
            char[] delim = { '\n', '\r' };
            string[] ls = cmds.Split(delim, StringSplitOptions.RemoveEmptyEntries);
            foreach (string li in ls)
            {
                string[] li1 = li.Split(',');
                if (li1[0] == "LI") {
                    x = int.Parse(li1[1]);
                    y = int.Parse(li1[2]);
                    x2 = int.Parse(li1[3]);
                    y2 = int.Parse(li1[4]);
                    c = Color.FromArgb(
                       int.Parse(li1[5], System.Globalization.NumberStyles.AllowHexSpecifier));
                    cpen.Color = c;
                    cpen.Width = int.Parse(li1[6]);
                    // The pen is shared by all lines, so the dash style is set explicitly either
                    // way, so that an earlier dashed line does not carry over.
                    if(li1.Length > 7)
                    {
                        // The dash pattern is a dot-separated list of lengths, alternating dash
                        // and gap.
                        string[] pattern = li1[7].Split('.');
                        float[] fpattern = new float[pattern.Length];
                        for( int i=0; i<pattern.Length; i++)
                        {
                            fpattern[i] = float.Parse(pattern[i]);
                        }
                        cpen.DashStyle = DashStyle.Custom;
                        cpen.DashPattern = fpattern;
                    }
                    else
                    {
                        cpen.DashStyle = DashStyle.Solid;
                    }
                    gScaleLayer.DrawLine(cpen, x, y, x2, y2);
                }
            }
            cpen.Dispose();
        }
        /// <summary>
        /// In mode 2 the picture is fetched from the engine on every call. Otherwise a new picture
        /// is loaded only on redraw, and a plain update does nothing.
        /// </summary>
        private void UpdateImage(bool redraw)        // true:= neue Datei laden
        {
            if (oglvMode == 2)
            {
                if (redraw)
                    Mt.ExecLock(appAg.ag + ".agch.oglv.closeWindow; " + appAg.ag + ".agch.g3.showWindow");
                Mt.ExecLock(appAg.ag + ".agch.oglv.ToolPos = " + appAg.ag + ".ocCurr; " + appAg.ag + ".agch.g3.updateWindow;");
                // The old image is disposed before it is replaced, so its GDI resources are
                // released.
                if (frm.pboxImage.BackgroundImage != null) frm.pboxImage.BackgroundImage.Dispose();
                frm.pboxImage.BackgroundImage = null;
                unsafe {
                    // The engine reports the buffer address and its size. The address goes through
                    // long before the pointer cast, and the stream reads exactly the reported
                    // number of bytes.
                    byte* imageMemBuffer = (byte*)(long)Mt.ReadObject(appAg.ag + ".agch.oglv.p_imageMemBuffer").GetData();  // cast (long) int natürlicher Datentyp von Pointer
                    UnmanagedMemoryStream oglpixels = new UnmanagedMemoryStream(imageMemBuffer, Mt.ReadInt(appAg.ag + ".agch.oglv.imageMemBufferSize"));
                    frm.pboxImage.BackgroundImage = Image.FromStream(oglpixels);
                }
            }
            else
            {
                if (redraw) {
                    if (streamBgImage != null) {
                        // The image is disposed before its stream is closed, because the image
                        // still depends on the stream.
                        frm.pboxImage.BackgroundImage.Dispose();
                        frm.pboxImage.BackgroundImage = null;
                        streamBgImage.Close();
                    }
                    // The engine writes the bitmap to FileMtGraphic first; the file is then opened
                    // read-only and kept open through streamBgImage.
                    Mt.ExecLock(appAg.ag + ".agch.g3.bmiSave");
                    streamBgImage = new FileStream(FileMtGraphic, FileMode.Open, FileAccess.Read);
                    frm.pboxImage.BackgroundImage = Image.FromStream(streamBgImage);
                }
            }
        }
        public void UpdateScaleLayer()
        {
            bool bPbox = true;
            int i;
            // scaleFac and the two reference points are refreshed before drawing, because DrawCube
            // and DrawScale use them.
            scaleFac = Mt.ReadDouble(appAg.ag + ".agch.g3.vtrans.scaleFac");
            Dc2Oc(lbdc, ref lbdcoc);
            Dc2Oc(mdc, ref mdcoc);
            scaleDrawnX = scaleDrawnY = false;

            if (bPbox) {
                // The overlay is rebuilt on every call; black is made transparent so only the
                // drawn lines cover the image. The graphics of the previous overlay are released.
                if (gScaleLayer != null) gScaleLayer.Dispose();
                // The new bitmap uses the width and height from Resize.
                frm.pboxScaleLayer.bmp = new Bitmap(width, height);
                frm.pboxScaleLayer.bmp.MakeTransparent( Color.Black );
                gScaleLayer = Graphics.FromImage(frm.pboxScaleLayer.bmp);
                gScaleLayer.PageUnit = GraphicsUnit.Pixel;
                gScaleLayer.Clear(Color.Transparent);
            }
      
            // All three oc axes are tried; DrawScale draws the first axis that maps mostly
            // horizontally and the first that maps mostly vertically, and skips the rest.
            DrawCube(0);        // 0: links unten; 1:Zeichenebene 
            DrawScale(0);
            DrawScale(1);
            DrawScale(2);
            {   // MP als Kreis darstellen
                // A circle of radius 7 marks where the oc origin falls on screen; when vDim is 1
                // or less it stays on the top row.
                Mt.MtObject v_mp = Mt.ReadObject(appAg.ag + ".agch.g3.vtrans.oc2dc array 4 0.0 0.0 0.0");
                i = (int)v_mp.dbl(0);
                int j = 0;
                if (appAg.vDim > 1) j = (int)v_mp.dbl(1);
                gScaleLayer.DrawEllipse(new Pen(Color.Indigo, 2), new Rectangle(i - 7, j - 7, 14, 14));
            }
            // The command list is drawn once and then set to nullptr, so the same list is not
            // drawn again on the next overlay update.
            if (Mt.ReadInt(appAg.ag + ".xMgr.graphCmdList != 0") != 0)
            {
                ParseGraphicCmdList(Mt.ReadString("*" + appAg.ag + ".xMgr.graphCmdList", false));
                Mt.ExecLock(appAg.ag + ".xMgr.graphCmdList = nullptr");
            }
            if (bPbox)
            {
                // The previous overlay is taken before the swap, so it can be released once the
                // new one is shown.
                Image scaleLayerPrv = frm.pboxScaleLayer.BackgroundImage;
                frm.pboxScaleLayer.BackgroundImage = frm.pboxScaleLayer.bmp;
                // the previous overlay is released once it is no longer shown
                if (scaleLayerPrv != null) scaleLayerPrv.Dispose();
                // On Linux the new overlay is also encoded as BMP to /dev/null, and the output is
                // discarded.
                if (Mt.platform == Mt.AppPlatform.linux)
                {
                    frm.pboxScaleLayer.BackgroundImage.Save("/dev/null", ImageFormat.Bmp);
                }
            }
            // ocChanged is OR-ed, so a change already flagged elsewhere is kept.
            frm.ocChanged |= bPbox;
        }
        public void Resize()
        {
            // The size of the image box becomes the size of the overlay bitmap and of the engine
            // viewport.
            width = frm.pboxImage.Size.Width;
            height = frm.pboxImage.Height;
            {
                // The bitmap path is built per group from MtApp.path and agi, so groups do not
                // overwrite each other's file.
                FileMtGraphic = Mt.ReadString("MtApp.path & \"/Ag" + appAg.agi.ToString() + "MtGraphic.bmp\"", false);
                // g3Init receives the new size and the path; the path is passed through
                // InsBsqDupBs before it goes into the quoted argument.
                Mt.Exec(string.Format(appAg.ag + ".agch.g3Init {0} {1} \"{2}\"", width, height, Mt.InsBsqDupBs(FileMtGraphic)));
                vctrlMode = G3View.viewCtrlMode.offsetDeltaDc;
                // Any non-zero mode is set to 2 and the old background is dropped; the next
                // UpdateImage refills it from the engine buffer.
                if (oglvMode > 0)
                {
                    if (frm.pboxImage.BackgroundImage != null)
                    {
                        frm.pboxImage.BackgroundImage.Dispose();
                        frm.pboxImage.BackgroundImage = null;
                    }
                    oglvMode = 2;
                }
            }
            // Integer division: an 801x600 box gives the centre (400, 300).
            mdc[0] = this.width / 2;
            mdc[1] = this.height / 2;
            lbdc[0] = 0;
            // y = height is the bottom edge, because screen y grows downward.
            lbdc[1] = this.height;
            this.callrqUpdateScaleLayer = true;
        }
        /// <summary>
        /// The coordinates are formatted with three decimals in Mt.ciFormat. The result is
        /// truncated to whole pixels toward zero, for example 12.7 to 12 and -3.4 to -3, although
        /// it is stored as double.
        /// </summary>
        public void Oc2Dc(double[] oc, ref double[] dc)
        {
            Mt.MtObject v_dc = Mt.ReadObject(string.Format(Mt.ciFormat, "@" + appAg.ag + ".agch.g3.vtrans.oc2dc (array 3 {0:F3} {1:F3} {2:F3})",
                oc[0], oc[1], oc[2]));
            dc[0] = (int)v_dc.dbl(0);
            dc[1] = (int)v_dc.dbl(1);
            dc[2] = (int)v_dc.dbl(2);
        }
        /// <summary>
        /// The inverse of Oc2Dc; the returned object coordinates are not rounded.
        /// </summary>
        private void Dc2Oc(int[] dc, ref double[] oc)
        {
            Mt.MtObject v_oc = Mt.ReadObject(string.Format(Mt.ciFormat, "@" + appAg.ag + ".agch.g3.vtrans.dc2oc (array 3 {0:F3} {1:F3} {2:F3})",
                dc[0], dc[1], dc[2]));
            oc[0] = v_oc.dbl(0);
            oc[1] = v_oc.dbl(1);
            oc[2] = v_oc.dbl(2);
        }
        public void DrawString(string str, Font font, SolidBrush brush, StringAlignment align, int rx, int ry, int rdx, int rdy)
        {
            Rectangle r;
            // Centre alignment centres the box on (rx, ry); any other alignment uses rx as the
            // left edge. The box is always centred vertically on ry.
            if (align == StringAlignment.Center) r = new Rectangle(rx - rdx / 2, ry - rdy / 2, rdx, rdy);
            else r = new Rectangle(rx, ry - rdy / 2, rdx, rdy);
            StringFormat gsf = new StringFormat();
            gsf.Alignment = align;
            gScaleLayer.DrawString(str, font, brush, r, gsf);
        }
        /// <summary>
        /// Draws a ruler for the oc axis oci along the bottom or the left edge, whichever direction
        /// the axis moves most on screen.
        /// </summary>
        public void DrawScale(int oci)
        {	/* oci: Welche OC Achse soll bemasst werden 	0=x, 1=y usw. */
            if (scaleFac == 0.0) return;
            // Row oci of ToCMat is read; column 0 (vl) is used as the horizontal pixel change and
            // column 1 (mz) as the vertical change for that axis.
            double vl = Mt.ReadDouble(appAg.ag + ".agch.g3.vtrans.m_oc2dc.ToCMat[" + oci.ToString() + "][0]"); // wie wird die Achse umgerechnet?
            double mz = Mt.ReadDouble(appAg.ag + ".agch.g3.vtrans.m_oc2dc.ToCMat[" + oci.ToString() + "][1]");
            double absvl = Math.Abs(vl);
            double absmz = Math.Abs(mz);
            double[] oc = new Double[3];	// Koordinatenwert im OC
            double v = 0;					// Gewählte Einheit für Maßstabanzeige 0.1 oder 0.5 oder 1 oder 5 oder ...
            double div = 0;					// letzte Einheit
            int ypos = 0;					// Ypos des Maastabs
            double ddc = 0;					// Abstand zw einem Vielfachen von o und dem Nullpunkt
            double[] dc = new Double[3];
            double vzeichen = 1;			// muss nach + umgekehrt werden?
            Font tfont = new Font("Arial", 10);
            SolidBrush tbrush = new SolidBrush(Color.FromArgb(128, 200, 200, 200));
            // The ticks are coloured like the cube axes: red for x, green for y, blue for z.
            Pen linienPen = new Pen(Color.FromArgb(200, (oci == 0) ? 200 : 0, (oci == 1) ? 200 : 0, (oci == 2) ? 200 : 0), 2);
            // An axis whose screen components are both below half of scaleFac gets no ruler.
            if (absvl < 0.5 * scaleFac && absmz < 0.5 * scaleFac) return;  // rein gar nichts drin!
            if (absvl > absmz)
            {	// x-Achse!
                if (!scaleDrawnX)
                {				// mindestens 1 Strich ist drin!
                    if (vl < 0) vzeichen = -1;
                    // The unit is 10 to the power floor(log10(100/absvl)), times 5 if the ticks
                    // would be under 50 pixels apart, so the spacing lands between 50 and 250
                    // pixels. Example: absvl 3 gives 33.3, then 10, and 30 pixels becomes unit 50
                    // with ticks 150 pixels apart.
                    v = 100 / absvl;
                    Double xx = Math.Log10(v);
                    xx = Math.Floor(xx);
                    v = Math.Pow(10, xx);
                    if (v * absvl < 50) v *= 5;
                    oc[0] = 0; oc[1] = 0; oc[2] = 0;
                    div = v * absvl;
                    Oc2Dc(oc, ref dc);
                    // The horizontal ruler sits 20 pixels above the bottom edge.
                    ypos = lbdc[1] - 20;
                    // The first tick is the origin's pixel position modulo the spacing, and its
                    // label counts back to it. Example: origin at x 400 and spacing 150 put a tick
                    // at 100 labelled -2 units, then at 250, then 0 at 400.
                    ddc = dc[0] - div * Math.Floor(dc[0] / div);
                    int i2 = 0;			//2 x nötig sicherheitshalber!
                    double zeigv = vzeichen * v * (-Math.Floor(dc[0] / div));
                    dc[0] = ddc;
                    // The loop draws at least two ticks, even off screen, and then continues while
                    // the tick lies inside the width.
                    while (++i2 <= 2 || (dc[0] >= 0 && dc[0] <= width))
                    {
                        DrawString(zeigv.ToString(Mt.ciFormat), tfont, tbrush, StringAlignment.Center, (int)dc[0], ypos + 10, 100, 20);
                        gScaleLayer.DrawLine(linienPen, (int)dc[0], ypos + 3, (int)dc[0], ypos - 3);
                        zeigv += v * vzeichen;
                        dc[0] += div;
                    }
                    scaleDrawnX = true;
                    return;
                }
            }
            else
            {
                if (!scaleDrawnY)
                {				// mindestens 1 Strich ist drin!
                    // mz > 0 flips the sign, because screen y grows downward; the labels then
                    // decrease as the pixel position goes down.
                    if (mz > 0) vzeichen = -1;
                    v = 100 / absmz;
                    Double xx = Math.Log10(v);
                    xx = Math.Floor(xx);
                    v = Math.Pow(10, xx);
                    if (v * absmz < 50) v *= 5;
                    oc[0] = 0; oc[1] = 0; oc[2] = 0;
                    div = v * absmz;
                    Oc2Dc(oc, ref dc);
                    // The vertical ruler uses x 4 from the left edge; its labels are centred 14
                    // pixels to the right of that.
                    ypos = lbdc[0] + 4;
                    ddc = dc[1] - div * Math.Floor(dc[1] / div);
                    int i2 = 0;			//2 x nötig sicherheitshalber!
                    double zeigv = vzeichen * v * (Math.Floor(dc[1] / div));
                    dc[1] = ddc;
                    while (++i2 <= 2 || (dc[1] >= 0 && dc[1] <= height))
                    {
                        DrawString(zeigv.ToString(Mt.ciFormat), tfont, tbrush, StringAlignment.Center, ypos + 14, (int)dc[1], 100, 20);
                        gScaleLayer.DrawLine(linienPen, ypos, (int)dc[1], ypos - 6, (int)dc[1]);
                        zeigv -= v * vzeichen;
                        dc[1] += div;
                    }
                    scaleDrawnY = true;
                }
            }
        }
    }
}
