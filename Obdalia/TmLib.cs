/*
 * Static helpers for a Windows Forms front end that works through the Mt class. ParamHandler maps
 * one typed parameter between text and Mt by building assignment or read strings from the object
 * name and member name. Window layout is saved and restored through the same MtApp.xml paths. The
 * save method stores a negative Width for a maximized form. XmlReadControlPosition uses its
 * absolute value, and XmlReadWindowState uses its sign to maximize. Other helpers clone control
 * styling, turn commas into dots while typing, convert colors, show an input dialog, resize fonts,
 * set localized captions and count characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Mtasc;

namespace Obdalia
{
    public class TmLib
    {
        //-----------------------------------------------------------------------------------------------

        public class ParamHandler
        {
            /// <summary>
            /// Selects the branch in writeToMt and readFromMt. Only "int", "double" and "string"
            /// are handled; any other value shows a message box and moves no data.
            /// </summary>
            public string dtype;
            /// <summary>
            /// Numeric format string used only for "double", both when writing and when reading
            /// back.
            /// </summary>
            public string fmt;
            public string mname;
            public string labelText;

            /// <summary>
            /// labelText defaults to an empty string when omitted.
            /// </summary>
            public ParamHandler(string dt, string f, string mn, string lt="")
            {
                dtype = dt;
                fmt = f;
                mname = mn;
                labelText = lt;
            }

            /// <summary>
            /// Builds "oname.mname = value" and passes it to Mt.ExecLock. For example, oname "ax1",
            /// mname "Count", dtype "int" and data "5" give "ax1.Count = 5". Numbers are parsed
            /// with Mt.ciFormat, so unparsable data throws before anything is sent. Doubles are
            /// re-formatted with fmt, and strings go through Mt.InsBsqDupBs inside &amp;("...").
            /// </summary>
            public void writeToMt(string oname, string data)
            {
                if (dtype == "int")
                    Mt.ExecLock(oname + "." + mname + " = " + int.Parse(data, Mt.ciFormat).ToString());
                else if (dtype == "double")
                    Mt.ExecLock(oname + "." + mname + " = " + string.Format(Mt.ciFormat, "{0:" + fmt + "}", double.Parse(data, Mt.ciFormat)));
                else if (dtype == "string")
                    Mt.ExecLock(oname + "." + mname + " = &(\"" + Mt.InsBsqDupBs(data) + "\")");
                else
                    Mt.MsgBox("Illegal dtype in Tag");
            }

            /// <summary>
            /// Mirrors writeToMt for the same dtype values. The string read puts "*" in front of
            /// the path. An unknown dtype returns the empty string set below.
            /// </summary>
            public string readFromMt(string oname)
            {
                string data = "";
                if (dtype == "int")
                    data = Mt.ReadInt(oname + "." + mname).ToString();
                else if (dtype == "double")
                    data = Mt.ReadDouble(oname + "." + mname).ToString(fmt, Mt.ciFormat);
                else if (dtype == "string")
                    data = Mt.ReadString("*" + oname + "." + mname, false);
                else
                    Mt.MsgBox("Illegal dtype in Tag");
                // Empty when the dtype branch fell through to the message box.
                return data;
            }
        }

        //-----------------------------------------------------------------------------------------------

        public static string Utf8toString(string str)
        {
            // Encodes str to bytes with the system default code page, then decodes those bytes as
            // UTF-8. Text whose UTF-8 bytes were earlier read as single-byte characters comes out
            // as the intended characters; other text can change.
            return Encoding.UTF8.GetString(Encoding.Default.GetBytes(str));
        }

        //-----------------------------------------------------------------------------------------------

        public static void CopyControlDy(Control cPrv, Control cNew, int dy)
        {
            // Vertical-only form of CopyControlDxDy, with dx fixed at 0.
            CopyControlDxDy(cPrv, cNew, 0, dy);
        }

        //-----------------------------------------------------------------------------------------------

        public static void CopyControlDxDy(Control cPrv, Control cNew, int dx, int dy)
        {
            // Places the new control offset from cPrv. For example, cPrv at (10, 40) with dy 25
            // puts cNew at (10, 65), so repeated calls stack copies down a column.
            cNew.Location = new Point(cPrv.Location.X + dx, cPrv.Location.Y + dy);
            cNew.Size = cPrv.Size;
            // Setting Parent adds cNew to the same container as cPrv, which is what makes it
            // appear.
            cNew.Parent = cPrv.Parent;
            cNew.BackColor = cPrv.BackColor;
            cNew.Dock = cPrv.Dock;
            cNew.Anchor = cPrv.Anchor;
            cNew.Visible = true;
            cNew.Text = cPrv.Text;
            // Type checks use exact equality, so derived controls only get the common properties
            // above. Each branch casts cPrv to the same type, so both controls must share that
            // type.
            if (cNew.GetType() == typeof(TextBox))
            {
                ((TextBox)cNew).TextAlign = ((TextBox)cPrv).TextAlign;
                ((TextBox)cNew).Font = ((TextBox)cPrv).Font;
                ((TextBox)cNew).BorderStyle = ((TextBox)cPrv).BorderStyle;
                ((TextBox)cNew).ReadOnly = ((TextBox)cPrv).ReadOnly;
            }
            if (cNew.GetType() == typeof(Label))
            {
                ((Label)cNew).AutoSize = ((Label)cPrv).AutoSize;
                ((Label)cNew).TextAlign = ((Label)cPrv).TextAlign;
                ((Label)cNew).Font = ((Label)cPrv).Font;
                ((Label)cNew).BorderStyle = ((Label)cPrv).BorderStyle;
                ((Label)cNew).BackColor = ((Label)cPrv).BackColor;
                ((Label)cNew).Anchor = ((Label)cPrv).Anchor;
            }
            if (cNew.GetType() == typeof(Button))
            {
                ((Button)cNew).AutoSize = ((Button)cPrv).AutoSize;
                ((Button)cNew).TextAlign = ((Button)cPrv).TextAlign;
                ((Button)cNew).Font = ((Button)cPrv).Font;
                ((Button)cNew).BackColor = ((Button)cPrv).BackColor;
                ((Button)cNew).Anchor = ((Button)cPrv).Anchor;
            }
            if (cNew.GetType() == typeof(CheckBox))
            {
                ((CheckBox)cNew).Appearance = ((CheckBox)cPrv).Appearance;
                ((CheckBox)cNew).FlatStyle = ((CheckBox)cPrv).FlatStyle;
                ((CheckBox)cNew).FlatAppearance.CheckedBackColor = ((CheckBox)cPrv).FlatAppearance.CheckedBackColor;
                ((CheckBox)cNew).Font = ((CheckBox)cPrv).Font;
            }
        }

        //-----------------------------------------------------------------------------------------------------

        public static void SetComma2DotHandler(Control f)
        {
            // KeyPreview lets the form see key presses before its focused child, so the comma
            // handler applies across the whole form.
            if (f.GetType().IsSubclassOf(typeof(System.Windows.Forms.Form)))
                ((Form)f).KeyPreview = true;
            // Each call adds another subscription, and the handler stays attached for the
            // control's lifetime.
            f.KeyPress += new KeyPressEventHandler(Form_Comma2Dot);
        }

        //-----------------------------------------------------------------------------------------------------

        private static void Form_Comma2Dot(object sender, KeyPressEventArgs e)
        {
            // Replacing KeyChar changes the character the receiving control inserts, so a typed
            // "2,5" appears as "2.5".
            if (e.KeyChar == ',')
                e.KeyChar = '.';
        }

        //-----------------------------------------------------------------------------------------------

        public static Color ColorFromMt(int c)
        {
            // Reads red from the low byte, green from the next and blue from the third. For
            // example, 0x123456 gives R=0x56, G=0x34, B=0x12. Bits above 23 are ignored and alpha
            // is always 255.
            int r = (c & 0xFF);
            int g = (c >> 8 & 0xFF);
            int b = (c >> 16 & 0xFF);
            return Color.FromArgb(r, g, b);
        }

        //-----------------------------------------------------------------------------------------------

        public static int ColorToMt(Color c)
        {
            // Inverse of ColorFromMt: (R=0x56, G=0x34, B=0x12) gives 0x123456. Alpha is dropped.
            return c.R + (c.G << 8) + (c.B << 16);
        }

        //-----------------------------------------------------------------------------------------------

        public static DialogResult InputBox(string title, string promptText, ref string value)
        {
            // Builds a modal dialog on each call and disposes it before returning. value is both
            // the initial text and the output.
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // Width is recomputed from label.Right after AutoSize and adding to the form. A label
            // ending at 250 gives width 300 (the minimum), and one ending at 450 gives 460.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // AcceptButton and CancelButton map Enter and Esc to the two buttons, whose
            // DialogResult closes the dialog.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            // value is written back even on Cancel, so callers must check the returned result.
            value = textBox.Text;
            form.Dispose();
            return dialogResult;
        }

        //-----------------------------------------------------------------------------------------------

        public static Font ChangeFontSize(Font font, float fontSize)
        {
            // Returns the same Font instance when font is null, fontSize is not positive, or the
            // size already matches. Only a real change creates a new Font, for example 9pt to 12pt
            // with name, style, unit and charset kept.
            if(font != null && fontSize>0)
            {
                if (font.Size != fontSize)
                {
                    font = new Font(font.Name, fontSize, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
                }
            }
            return font;
        }

        //-----------------------------------------------------------------------------------------------

        public static void XmlSaveControlPosition(Control ctrl, int appAgI)
        {
            // Any failure, including a ctrl that is neither a SplitContainer nor a Form, ends as
            // an ApplicationException naming the control.
            try
            {
                if (ctrl.GetType() == typeof(SplitContainer))
                {
                    SplitContainer sc = ((SplitContainer)ctrl);
                    // When the second panel is collapsed, the distance is set to 95% of the width
                    // before saving. For example, width 800 stores 760.
                    if(sc.Panel2Collapsed)
                        sc.SplitterDistance = (int)(sc.Width * 0.95);
                    Mt.ExecFmt("scall MtApp.xml.!E!UserInterface.!E!AxisGroups.v{0}.!E!Windows.!E!{1}.!A!SpDist \"{2}\"", appAgI, ctrl.Name, sc.SplitterDistance);
                }
                else
                {
                    Form f = (Form)ctrl;
                    if (f.WindowState == FormWindowState.Maximized)
                    {
                        // The form is restored to Normal first so Width holds the restored size
                        // rather than the screen size. The minus sign records that it was
                        // maximized.
                        f.WindowState = FormWindowState.Normal;
                        Mt.ExecFmt("scall MtApp.xml.!E!UserInterface.!E!AxisGroups.v{0}.!E!Windows.!E!{1}.!A!Width \"{2}\"", appAgI, ctrl.Name, -f.Width);
                    }
                    else
                    {
                        f.WindowState = FormWindowState.Normal;
                        Mt.ExecFmt("scall MtApp.xml.!E!UserInterface.!E!AxisGroups.v{0}.!E!Windows.!E!{1}.!A!Width \"{2}\"", appAgI, ctrl.Name, f.Width);
                    }
                    // Height, Left and Top are read after the state change, so they also describe
                    // the normal window.
                    Mt.ExecFmt("scall MtApp.xml.UserInterface.AxisGroups.v{0}.!E!Windows.!E!{1}.!A!Height \"{2}\"", appAgI, ctrl.Name, f.Height);
                    Mt.ExecFmt("scall MtApp.xml.UserInterface.AxisGroups.v{0}.!E!Windows.!E!{1}.!A!Left \"{2}\"", appAgI, ctrl.Name, f.Left);
                    Mt.ExecFmt("scall MtApp.xml.UserInterface.AxisGroups.v{0}.!E!Windows.!E!{1}.!A!Top \"{2}\"", appAgI, ctrl.Name, f.Top);
                }
            }
            catch
            {
                throw new ApplicationException("Error Saving Position Data for " + ctrl.Name);
            }
        }

        //-----------------------------------------------------------------------------------------------

        public static void XmlReadControlPosition(Control ctrl, int appAgI)
        {
            // Nothing is applied when the check for element "v" + appAgI returns 0.
            if (Mt.ReadInt("MtApp.xml.UserInterface.AxisGroups._elExists \"v" + appAgI.ToString() + "\"") == 0)
                return;
            try
            {
                if (ctrl.GetType() == typeof(SplitContainer))
                {
                    SplitContainer sc = ((SplitContainer)ctrl);
                    try
                    {
                        // A missing or unparsable splitter distance is ignored and leaves the
                        // current value.
                        sc.SplitterDistance = int.Parse(Mt.ReadObjectFmt("MtApp.xml.UserInterface.AxisGroups.v{0}.Windows.!E!{1}.!A!SpDist", appAgI, ctrl.Name).ToString(0));
                    }
                    catch { }
                    return;
                }
                Form f = (Form)ctrl;
                int width;
                try
                {
                    // Without a stored width, the form keeps its size and position entirely.
                    width = int.Parse(Mt.ReadObjectFmt("MtApp.xml.UserInterface.AxisGroups.v{0}.Windows.!E!{1}.!A!Width", appAgI, ctrl.Name).ToString(0));
                }
                catch
                {
                    return;
                }
                if (width < 0)
                {
                    // A negative width only marks a maximized save. Here its magnitude is used as
                    // the normal size, so -900 becomes 900.
                    width = -width;
                }
                // Fixed-border forms keep their own size. For them, Height is not read, and the
                // code goes straight to Left and Top.
                if (f.FormBorderStyle == FormBorderStyle.Sizable || f.FormBorderStyle == FormBorderStyle.SizableToolWindow)
                {
                    f.Width = width;
                    try
                    {
                        f.Height = int.Parse(Mt.ReadObjectFmt("MtApp.xml.UserInterface.AxisGroups.v{0}.Windows.!E!{1}.!A!Height", appAgI, ctrl.Name).ToString(0));
                    }
                    catch
                    {
                        // Each read that fails returns at once, so a missing Height also skips
                        // Left and Top, and a missing Left skips Top.
                        return;
                    }
                }
                try
                {
                    f.Left = int.Parse(Mt.ReadObjectFmt("MtApp.xml.UserInterface.AxisGroups.v{0}.Windows.!E!{1}.!A!Left", appAgI, ctrl.Name).ToString(0));
                }
                catch
                {
                    return;
                }
                try
                {
                    f.Top = int.Parse(Mt.ReadObjectFmt("MtApp.xml.UserInterface.AxisGroups.v{0}.Windows.!E!{1}.!A!Top", appAgI, ctrl.Name).ToString(0));
                }
                catch
                {
                    return;
                }
            }
            catch
            {
            }
        }

        //-----------------------------------------------------------------------------------------------

        public static void XmlReadWindowState(Form frm, int appAgI)
        {
            // Any non-negative default works here: if the read fails, the window state stays
            // unchanged.
            int width = 1000;
            try
            {
                width = int.Parse(Mt.ReadObjectFmt("MtApp.xml.UserInterface.AxisGroups.v{0}.Windows.!E!{1}.!A!Width", appAgI, frm.Name).ToString(0));
            }
            catch
            {
            }
            // Only the sign matters. A negative Width saved by XmlSaveControlPosition maximizes
            // the form.
            if (width < 0)
            {
                frm.WindowState = FormWindowState.Maximized;
            }
        }

        //------------------------------------------------------------------------------------
        // change the Caption of certain controls on a Form from a Dictionary
        //

        private static string MtGetLocText(string key)
        {
            // Gives the localization lookup a single entry point for every control type below.
            return Mt.GetLocText(key);
        }

        /// <summary>
        /// Looks up prefix + Name for supported types, for example prefix "Main." and name "btnOk"
        /// give key "Main.btnOk". Types are matched exactly, so subclasses and other controls are
        /// left alone. A failing lookup keeps the existing text.
        /// </summary>
        public static void GetLocText(string prefix, object obj)
        {
            if (obj.GetType() == typeof(Label))
            {
                Label l = (Label)obj;
                try
                {
                    l.Text = MtGetLocText(prefix + l.Name);
                }
                catch { }
            }
            if (obj.GetType() == typeof(Button))
            {
                Button b = (Button)obj;
                try
                {
                    b.Text = MtGetLocText(prefix + b.Name);
                }
                catch { }
            }
            if (obj.GetType() == typeof(ToolStripMenuItem))
            {
                ToolStripMenuItem tsm = (ToolStripMenuItem)obj;
                try
                {
                    tsm.Text = MtGetLocText(prefix + tsm.Name);
                }
                catch { }
            }
            if (obj.GetType() == typeof(ToolStripButton))
            {
                ToolStripButton tsb = (ToolStripButton)obj;
                try
                {
                    tsb.Text = MtGetLocText(prefix + tsb.Name);
                }
                catch { }
            }
            if (obj.GetType() == typeof(ContextMenuStrip))
            {
                ContextMenuStrip cms = (ContextMenuStrip)obj;
                try
                {
                    cms.Text = MtGetLocText(prefix + cms.Name);
                }
                catch { }
            }
            if (obj.GetType() == typeof(CheckBox))
            {
                CheckBox cb = (CheckBox)obj;
                try
                {
                    cb.Text = MtGetLocText(prefix + cb.Name);
                }
                catch { }
            }
            if (obj.GetType() == typeof(RadioButton))
            {
                RadioButton rb = (RadioButton)obj;
                try
                {
                    rb.Text = MtGetLocText(prefix + rb.Name);
                }
                catch { }
            }
        }

        //-----------------------------------------------------------------------------------------------

        public static int CharsCount(string str, char[] c)
        {
            // Counts each character of str once for every matching entry in c, so duplicates in c
            // count more than once. "a,b,c" with {','} gives 2, and with {',', ','} gives 4. An
            // empty str gives 0.
            int n = 0;
            foreach (char ch in str)
            {
                foreach (char d in c)
                {
                    if (d == ch)
                        n++;
                }
            }
            return n;
        }

    }
}
