/*
 * Polls a script interpreter over a shared channel and shows its call stack, so a user can watch,
 * pause and step the selected interpreter thread. TmrTrace_Tick drives each cycle: it reads the
 * master ID, thread mask and lock state, and LoadInfoFromMTasc copies up to MaxLvl stack levels
 * into the TraceInfo array. LoadLinesFromInfo and LoadBoxFromInfo then render that array into six
 * table rows and two text boxes. The array's dirty flags (LineDty, BoxDty, SelDty) are set by the
 * readers and by clicks, and cleared by the renderers, so reading must come before rendering
 * within a tick. A second timer watches for a close request, and the variable tree on the right
 * loads its nodes lazily when they are expanded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;
using Mtasc;
using MtTrace.Properties;

namespace MtTrace
{
    public class MtrFormMain : Form
    {
        #region Fields

        /// <summary>
        /// Each column of the level table is a template control plus copies added in the
        /// constructor; the rows are addressed with indices 1..TabAnz.
        /// </summary>
        private MtCtlArray MyLineLabels1;
        private MtCtlArray MyLineLabels2;
        private MtCtlArray MyLineLabels3;
        private MtCtlArray MyLineLabels4;
        private MtCtlArray MyLineStops;
        private MtCtlArray MyOptThreads;

        /// <summary>
        /// Values arrive as integers from the interpreter and are cast to this enum, so the order
        /// must match TypeStrings below, which is indexed by the same number.
        /// </summary>
        private enum LTypes { Empty, File, Macro, String };
        private string[] TypeStrings = { "", "File", "Macro", "String" };
        /// <summary>
        /// Entry 0 is always shown in BufBox; entries 1..MaxLvl feed the table rows and IntBox.
        /// With TabOfs at its maximum of 14 the six rows show levels 15..20, so every entry up to
        /// MaxLvl can be displayed.
        /// </summary>
        private CTraceInfo[] TraceInfo = new CTraceInfo[MaxLvl + 1];
        /// <summary>
        /// One byte maps to one character, so file offsets, selection offsets and text-box
        /// positions can be converted by plain subtraction; bytes outside ASCII become '?'.
        /// </summary>
        private ASCIIEncoding CharToString = new ASCIIEncoding();

        private int MasterID;       // zuletzt gelesene Master-ID  = 0 wenn mein Skript nicht läuft
        private int ThMask;         // Thread-Bitmaske, diese Instanz wird nicht angezeigt
        private int SelThr;         // angezeigter Thread = 0 wenn mein Skript nicht läuft
        /// <summary>
        /// Set to -1 when the interpreter value cannot be read, which makes the stack loops read no
        /// level.
        /// </summary>
        private int IntLvls;        // aktuelle Call-Levels des Interpreters (normalerweise = TraceInfo.Length)
        private int CurrLvl;        // markiertes TraceInfo - Element zur Darstellung im IntBox , = 0 für BufBox
        private bool SpecialKey;    // um im Mausklick von SHIFT+CTRL zu wissen
        private int TmrCount;       // Anzahl Fehler beim Lesen aktueller Daten
        private int BoxCount;       // Anzahl Fehler beim Setzen der Selection in IntBox
        private bool LockThread;     // Interpreter von mir angehalten
        private bool LockTmr;       // Tracing von mir angehalten
        private string TxtFreeze;   // Lock - Text in CmdTmrStop
        private string TxtResume;   // Lock - Text in CmdTmrStop
        private string IntFreeze;   // Lock - Text in CmdIntStop
        private string IntResume;   // Lock - Text in CmdIntStop
        private Color TxtBack0;     // Box-Hintergrund aktiv
        private Color TxtBack1;     // Box-Hintergrund passiv
        /// <summary>
        /// Guards against a tick starting while the previous one is still running, for example
        /// while a message box pumps messages; if a tick leaves by an exception the flag stays set
        /// and later ticks only count errors.
        /// </summary>
        private bool TmrFlag;       // für Vergessene MtLock - Kommandos

        /// <summary>
        /// Supplies the button texts set in UpdateUI, which replace the German texts assigned in
        /// the constructor.
        /// </summary>
        private ResourceManager m_ResMang = new ResourceManager("MtTrace.Language.MtrLocale", Assembly.GetExecutingAssembly());

        private System.ComponentModel.IContainer components;

        private ToolTip toolTip;

        /// <summary>
        /// Enabled only in the Shown handler, after the highlight colours have been captured.
        /// </summary>
        private Timer TmrTrace;

        private TreeView TreePanel;
        private TextBox TxtVar;

        private SplitContainer SplitMain;
        private SplitContainer SplitLeft;
        private GroupBox IntFrame;
        private Button CmdIntVars;
        private Label LineLbl4;
        private Label LineLbl3;
        private Label LineLbl2;
        private CheckBox ChkStop;
        private Label LblMaster;
        private Label LblLevels;
        private Label LineLbl1;
        private Label LblBoxTest;
        private Label LblTmrTest;
        private TextBox LblLvlNo;
        private Button CmdTmrStop;
        private Button CmdIntStop;
        private Button CmdIntStep;
        private Button CmdInfToFile;
        private Panel panel1;
        private Button LineShiftRR;
        private Button LineShiftR;
        private Button LineShiftL;
        private Button LineShiftLL;
        private RadioButton OptThread;
        private TextBox IntBox;
        private SplitContainer SplitRight;
        private PictureBox pbTopMost;
        /// <summary>
        /// Enabled in the Load handler and only watches for a close request.
        /// </summary>
        private Timer tmrSmc;
        private TextBox BufBox;
        private Panel panel2;

        /// <summary>
        /// TraceInfo holds MaxLvl + 1 entries, and the stack request in LoadInfoFromMTasc asks for
        /// MaxLvl levels.
        /// </summary>
        static int MaxLvl = 20;     // Anzahl Call-Levels die verarbeitet werden , min. TabAnz

        static int TabAnf = 1;      // Anfangs - Tabellenzeile
        static int TabAnz = 6;      // Anzahl Zeilen in der Tabelle
        /// <summary>
        /// Kept in the range 0..MaxLvl-TabAnz by OfsRefresh, so a row index plus TabOfs never
        /// leaves the TraceInfo array.
        /// </summary>
        static int TabOfs = 0;      // TraceInfo - Ofs. der 1. Zeile, Leer-Ofs sind zulässig
        /// <summary>
        /// Bit number of this program's own thread, cleared from the thread mask so it is not
        /// offered as a choice; -1 while no master is known.
        /// </summary>
        static int MySmc = -1;      // mein Thread-Index

        static string NL = Environment.NewLine;
        static string NL2 = NL + NL;

        /// <summary>
        /// Holds the state of one call level. LineDty asks for a table-row redraw, BoxDty for a
        /// text reload, and SelDty for a new selection; each flag is cleared by the method that
        /// performs that work.
        /// </summary>
        class CTraceInfo
        {
            #region Fields

            /// <summary>
            /// A change of this ID is the signal that a different object now runs on this level; 0
            /// means the level is empty.
            /// </summary>
            public int ObjId;
            public LTypes Type;
            public string Name;
            public string Code;
            public bool LineDty;
            public bool SelDty;
            public int Line;

            /// <summary>
            /// Kept open between ticks so that later reads continue where the last one stopped; it
            /// is disposed when the box is reloaded or the level is cleared.
            /// </summary>
            public FileStream Fstream;  // Datei aus File.OpenRead
            public int Flength;         // Anzahl Bytes der Datei
            public byte[] BoxBuf;       // Tabelleneintrag für ASCIIEncoding.GetBytes()
            /// <summary>
            /// Text position p in the box corresponds to file offset BoxOfs + p.
            /// </summary>
            public int BoxOfs;          // Datei - Ofs. der Tabelle in BoxBuf[0]
            public bool BoxDty;         // Tabelleneintrag muss gelesen werden
            /// <summary>
            /// Character offsets of the current statement as reported by the interpreter;
            /// SetSelection marks AnfSel up to EndSel - 1.
            /// </summary>
            public int AnfSel;
            public int EndSel;

            #endregion Fields
        }

        #endregion Fields

        #region Constructors

        public MtrFormMain()
        {
            InitializeComponent();

            // Every table label shares LineMsDwn, so any column of a row selects that row's level.
            MyLineLabels1 = new MtCtlArray(LineLbl1, new MouseEventHandler(this.LineMsDwn));
            MyLineLabels2 = new MtCtlArray(LineLbl2, new MouseEventHandler(this.LineMsDwn));
            MyLineLabels3 = new MtCtlArray(LineLbl3, new MouseEventHandler(this.LineMsDwn));
            MyLineLabels4 = new MtCtlArray(LineLbl4, new MouseEventHandler(this.LineMsDwn));
            MyLineStops = new MtCtlArray(ChkStop, new MouseEventHandler(this.LineStopClick));
            MyOptThreads = new MtCtlArray(OptThread, new MouseEventHandler(this.OptClick));

            int i = 0;      //!! wg CreateControl - Meldung bei VS2008
            // k runs from 1 to 5, adding five copies to each template, which gives TabAnz = 6
            // controls per column.
            for (uint k = 1; k < TabAnz; k++)
            {
                i = MyLineLabels1.AddNewCtl(false);
                i = MyLineLabels2.AddNewCtl(false);
                i = MyLineLabels3.AddNewCtl(false);
                i = MyLineLabels4.AddNewCtl(false);
                i = MyLineStops.AddNewCtl(false);
            }
            // Adds 31 copies, giving 32 radio buttons, one for each bit of the thread mask.
            for (uint k = 1; k < 32; k++)
                i = MyOptThreads.AddNewCtl(false);

            // Fills all MaxLvl + 1 = 21 entries, so no entry is ever null when it is indexed
            // later.
            for (uint k = 0; k <= MaxLvl; k++)
                TraceInfo[k] = new CTraceInfo();

            // Replaces the designer's string tags with boxed ints; LineShiftClick unboxes Tag as
            // int, which would fail on a string, so this must run after InitializeComponent.
            LineShiftRR.Tag =  5;
            LineShiftR.Tag  =  1;
            LineShiftL.Tag  = -1;
            LineShiftLL.Tag = -5;

            // These texts are overwritten by UpdateUI at load, and CmdTmrStop_Click and the tick
            // set them again from these fields.
            TxtFreeze = "Anzeige anhalten";
            TxtResume = "Fortsetzen";
            CmdTmrStop.Text = TxtFreeze;
            IntFreeze = "Interpreter anhalten";
            IntResume = "Fortsetzen";
            CmdIntStop.Text = IntFreeze;
            Debug.IndentSize = 3;
        }

        #endregion Constructors

        #region Methods

// ----- Form Load

        private void MtrFormMain_Load(object sender, EventArgs e)
        {
            SplitMain.Panel2MinSize = 100;
            SplitLeft.Panel2MinSize = 300;
            // Draws all six rows once from the still-empty TraceInfo, so the rows show level
            // numbers before any data arrives.
            LoadLinesFromInfo(true);
            tmrSmc.Interval = 200;
            tmrSmc.Enabled = true;      //-- SMC - Connection --//

            // Increments presence counters under a lock; FormClosing performs the matching
            // decrement. Each ExecLock here is followed by Unlock.
            Smc.ExecLock("_ilIncr smcPT.MtTrace; _ilIncr smcPT._All", true);       // wir sind da !!
            Smc.Unlock();

            // The ImageList is kept in the Tag: image 0 means not pinned and image 1 means pinned,
            // as pbTopMost_Click expects.
            pbTopMost.Tag = new ImageList();
            ((ImageList)pbTopMost.Tag).Images.Add(new Bitmap(Properties.MtTraceRes.Pin0));
            ((ImageList)pbTopMost.Tag).Images.Add(new Bitmap(Properties.MtTraceRes.Pin1));
            if (TopMost)
                pbTopMost.Image = ((ImageList)pbTopMost.Tag).Images[1];
            else
                pbTopMost.Image = ((ImageList)pbTopMost.Tag).Images[0];

            UpdateUI();
        }

        private void MtrFormMain_Activated(object sender, EventArgs e)
        {
        }

        private void MtrFormMain_Shown(object sender, EventArgs e)
        {
            // Captures the designer background colour so that LineHighLight can restore it on a
            // row that loses its highlight.
            TxtBack0 = LineLbl1.BackColor;
            TxtBack1 = Color.FromArgb(192, 192, 255);
            TmrTrace.Enabled = true;
        }

        private void OptClick(object sender, EventArgs e)
        {
            // Matches the +1 offset used in GetThreadMask.
            int Thr = (int)((Control)sender).Tag - 1;
            // A thread switch marks levels 0..min(IntLvls, MaxLvl) dirty so the next tick redraws
            // them for the new thread; with IntLvls at -1 no level is marked.
            if (SelThr != Thr)
            {
                for (int k = 0; k <= (IntLvls < MaxLvl ? IntLvls : MaxLvl); k++)
                {
                    TraceInfo[k].LineDty = true;
                    TraceInfo[k].BoxDty = true;
                }
                // The open variable tree belongs to the old thread, so it is closed.
                TreeClose();
                SelThr = Thr;
            }
        }

        //-- MouseDown-Handler
        private void LineMsDwn(object sender, EventArgs e)
        {
            // Tag holds the clicked row, and LineHighLight returns row + TabOfs; for example row 3
            // with TabOfs 5 gives level 8.
            CurrLvl = LineHighLight((int)((Control)sender).Tag, TabOfs);
            LblLvlNo.Text = "Level no. " + CurrLvl;
            // Forces IntBox to reload this level on the next tick, which fills IntBox only while
            // CurrLvl > 0.
            TraceInfo[CurrLvl].BoxDty = true;
            TraceInfo[CurrLvl].SelDty = true;
        }

        private void LineStopClick(object sender, EventArgs e)
        {
        }

        private void LineShiftClick(object sender, EventArgs e)
        {
            int TabOfsNeu = OfsRefresh((int)((Control)sender).Tag);
            if (TabOfsNeu != TabOfs)
            {
                // Passes the highlighted level's row in the new window. With CurrLvl 8, old TabOfs
                // 5 and new TabOfs 10, row -2 is passed: row 3 is un-highlighted, nothing new is
                // painted, and level 8 is returned unchanged.
                CurrLvl = LineHighLight(CurrLvl - TabOfsNeu, TabOfsNeu);
                // After a scroll every row shows a different level, so all rows are redrawn.
                LoadLinesFromInfo(true);
            }
        }

        //-- Tracing anhalten oder fortsetzen
        private void CmdTmrStop_Click(object sender, EventArgs e)
        {
            // Only stops copying data in the tick; the master, thread and lock checks keep
            // running.
            LockTmr = !LockTmr;
            CmdTmrStop.Text = LockTmr ? TxtResume : TxtFreeze;
            CmdTmrStop.BackColor = LockTmr ? Color.Orange : SystemColors.ButtonFace;
        }

        //-- Interpreter anhalten oder fortsetzen
        private void CmdIntStop_Click(object sender, EventArgs e)
        {
            // CmdIntStep is visible exactly while the tick has seen the thread locked, so this
            // branch clears the break object and releases the lock.
            if (CmdIntStep.Visible)
            {
                //!! Step != Resume
                Smc.ExecLock("dbg[" + SelThr + "].BreakOnObjId 0L; dbg[" + SelThr + "].MtLock 0", true);
                Smc.Unlock();
                return;
            }
            // The lock and the break object are sent in two separate lock sections.
            Smc.ExecLock("dbg[" + SelThr + "].MtLock 1", true);
            Smc.Unlock();
            // Breaks on the object of the deepest read level, at most MaxLvl (none read: level 0).
            Smc.ExecLock("dbg[" + SelThr + "].BreakOnObjId " + TraceInfo[Math.Max(0, Math.Min(IntLvls, MaxLvl))].ObjId, true);
            Smc.Unlock();
        }

        //-- TreePanel- Variablenanzeige schließen
        private void TreeClose()
        {
            SplitMain.Panel2Collapsed = true;
        }

        //-- TreePanel - Variablenanzeige öffnen , alle Nodes löschen
        private void TreeOpen()
        {
            // Clears the variable selection before the tree is rebuilt.
            Smc.SetVarCode(SelThr, null);
            // Resets the three designer root nodes to a single placeholder named "null", so
            // TreePanel_BeforeExpand reloads them on the next expand.
            for (int i = 0; i < 3; i++)
            {
                TreePanel.Nodes[i].Collapse();
                TreePanel.Nodes[i].Nodes.Clear();
                TreePanel.Nodes[i].Nodes.Add("Kein Eintrag").Name = "null";
            }
            SplitMain.Panel2Collapsed = false;
        }

        //-- Interpreter - Halt aufheben, einen Schritt tun
        private void CmdIntStep_Click(object sender, EventArgs e)
        {
            Smc.ExecLock("dbg[" + SelThr + "].MtLock 0", true);
            Smc.Unlock();
        }

        //-- Variablen ein- / ausblenden
        private void CmdIntVars_Click(object sender, EventArgs e)
        {
            // TreePanel sits in Panel2, so collapsing that panel makes it invisible, which lets
            // this handler act as a toggle.
            if (TreePanel.Visible)
                TreeClose();
            else
                TreeOpen();
        }

        //----- Prüfungen für den Anzeige-Fenster - Aufruf wie FrmMain mit Ctrl-Click.
        // ??!! kann nicht delegiert werden
        private void BufBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Set only while Shift and Ctrl are both held without Alt; any key release clears it,
            // and a mouse click consumes it.
            if (e.Shift && e.Control && !e.Alt)
                if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey)
                    SpecialKey = true;
        }

        private void BufBox_KeyUp(object sender, KeyEventArgs e)
        {
            SpecialKey = false;
        }

        private void BufBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (SpecialKey)
            {
                ShowCommands();
                SpecialKey = false;
            }
        }

        //-- Skript - Eingabefenster aufrufen
        private void CmdCommands_Click(object sender, EventArgs e)
        {
            ShowCommands();
        }

        //-- Skript - Eingabefenster aufrufen
        private void ShowCommands()
        {
            // The form is hidden first so that Show(this) always runs on a hidden form, which then
            // appears owned by this window.
            Form frm = MtrFormCmd.Instance;
            frm.Visible = false;
            frm.Show(this);
        }

// ----- Timer

        private void TmrTrace_Tick(object sender, EventArgs e)
        {
            int i;

            // A tick that finds the flag still set only counts the error and leaves.
            if (TmrFlag)
            {
                LblTmrTest.Text = "TmrErrors: " + ++TmrCount;
                LblTmrTest.BackColor = Color.Red;
                return;
            }
            TmrFlag = true;

            // Must stay paired with the increment at the end of the tick; an early return between
            // the two would leave the level lowered.
            MtrMain.appSwitch.Level--;                              //!! Stop trachting
            i = MtrMain.GetMtInt("smc.MasterID", 0);                // aktuelle Master - ID
            if (MasterID != i)
            {
                Trace.WriteLine("Found Master-ID=" + i);
                LblMaster.Text = String.Format("Master-ID = {0}", MasterID = i);
                CmdIntStop.Enabled = (i != 0);
                // The thread index is read only when the master ID changes.
                MySmc = (i == 0) ? -1 : Smc.GetInt("Thread_i");     // wird erst jetzt von Skript erzeugt !
                // Variables shown for the previous master are no longer valid, so the tree is
                // closed.
                TreeClose();
            }
            // The result is stored as the new previous mask, which GetThreadMask compares against
            // on the next tick.
            ThMask = GetThreadMask(MasterID);           //-- Radiobtn. aktualisieren

            if (MasterID > 0)
            {
                // When the lock state of the selected thread changes, the step and variable
                // buttons are shown or hidden, and the tree is closed on release.
                bool locked = (Smc.GetLockState(SelThr) > 0);
                if (LockThread != locked)
                {
                    LockThread = locked;
                    if (!LockThread) 
                        TreeClose();
                    CmdIntStep.Visible = LockThread;
                    CmdIntVars.Visible = LockThread;
                    CmdIntStop.Text = LockThread ? IntResume : IntFreeze;
                    CmdIntStop.BackColor = LockThread ? Color.Orange : SystemColors.ButtonFace;
                }
            }

            //-- Trace -> Anzeige übertragen --//
            if (MasterID > 0 && !LockTmr)
            {
                // Reading sets the dirty flags and the three calls below clear them, so this order
                // must stay.
                LoadInfoFromMTasc();
                LoadLinesFromInfo(false);
                LoadBoxFromInfo(BufBox, TraceInfo[0]);
                if (CurrLvl > 0)
                    LoadBoxFromInfo(IntBox, TraceInfo[CurrLvl]);
            }
            MtrMain.appSwitch.Level++;                              //!! Start trachting
            TmrFlag = false;
        }

        //-- Thread - Bitmaske des aktuellen Master - Scripts
        int GetThreadMask(int MID)
        {
            // Without a master only bit 0 is set, so only the first thread button is enabled.
            int ThrMask = 0x1;
            if (MID > 0)
            {
                ThrMask = MtrMain.GetMtInt("smc.ThrStatus[1];", 0x1);
                ThrMask &= ~(1 << MySmc);               // Mask - Bit des eigenen Threads löschen
            }

            // The buttons are rebuilt only when the mask has changed since the previous tick.
            if (ThrMask != ThMask)                      //!! TEST eigene Variable statt ThMask !!//
            {
                // Bit i controls button i + 1.
                for (int i = 0; i < 32; i++)
                {
                    if (0 < (ThrMask & (1 << i)))
                    {
                        MyOptThreads[i + 1].Enabled = true;
                        MyOptThreads[i + 1].BackColor = Color.Red;
                    }
                    else
                    {
                        MyOptThreads[i + 1].Enabled = false;
                        MyOptThreads[i + 1].BackColor = SystemColors.Control;
                    }
                    // Stops once neither the old nor the new mask has a higher bit, so the buttons
                    // of threads that vanished still get disabled. For example, new mask 5 and old
                    // mask 1 stop at i = 3, because 5 < 8, after updating buttons 1 to 4.
                    if ((ThrMask | ThMask) < (1 << i))
                        break;
                }
            }

            // If the selected thread is no longer in the mask, the first button is checked and
            // OptClick is called directly, so the switch happens without a user click.
            if ((ThrMask & (1 << SelThr)) == 0)
            {
                RadioButton opt = (RadioButton)MyOptThreads[1];
                opt.Checked = true;
                OptClick(opt, new EventArgs());
            }

            return ThrMask;
        }

        //-- ganzes Stack vom Interpreter abholen
        private void LoadInfoFromMTasc()
        {
            string PathThr = "dbg[" + SelThr + "]";
            // Requests up to MaxLvl levels; the lock taken here is held until the Unlock below,
            // across every LoadTraceInfo read.
            Smc.ExecLock(string.Format("{0}.CallLevelMax = {1}; {0}.getStk; {0}", PathThr, MaxLvl), true);           //-- Stack holen --//

            int LastLvls = IntLvls;
            IntLvls = MtrMain.GetMtInt("smc.Obj.CallLevel", -1);  // == SmcObj // Interpreter nicht mehr lesen !
            // The label changes only when the level count changes, and a negative count is shown
            // as 0.
            if (IntLvls != LastLvls)
            {
                int n = (IntLvls >= 0) ? IntLvls : 0;
                LblLevels.Text = "Levels: " + n;
            }

            //-- gelesene Stack - Daten lesen -> TraceInfo --//
            int last = (IntLvls < MaxLvl) ? IntLvls : MaxLvl;
            // last = min(IntLvls, MaxLvl); for example 25 levels read only levels 0..20, and
            // IntLvls -1 reads none.
            for (int k = 0; k <= last; k++)
                LoadTraceInfo(k);
            Smc.Unlock();

            //-- nicht mehr verhandene TraceInfo löschen --//
            for (int k = last + 1; k <= Math.Min(LastLvls, MaxLvl); k++)
            {
                if (TraceInfo[k].ObjId > 0)
                {
                    if (TraceInfo[k].Fstream != null)
                        TraceInfo[k].Fstream.Dispose();
                    TraceInfo[k] = new CTraceInfo();
                    TraceInfo[k].LineDty = true;
                    TraceInfo[k].BoxDty = true;
                }
            }
        }

        //-- aktuelle Stack - Daten des i-Levels lesen -> TraceInfo
        private void LoadTraceInfo(int i)
        {
            if (i == 1) Mt.Exec("(*smc.Obj.stk)[1]");
            string Prefix = "(*smc.Obj.stk)[" + i + "]";
            // An unreadable ID gives 0, which marks the level as empty.
            int ObjId = MtrMain.GetMtInt(Prefix + ".ObjId", 0);
            // Type, name and code are read again only when the object changes, and then the row
            // and the box are marked dirty.
            if (TraceInfo[i].ObjId != ObjId)
            {
                TraceInfo[i].Type = (LTypes) MtrMain.GetMtInt(Prefix + ".Type", 0);
                TraceInfo[i].Name = MtrMain.GetMtStr("*" + Prefix + ".Name", "");
                TraceInfo[i].Code = MtrMain.GetMtStr("*" + Prefix + ".Code", "");
                TraceInfo[i].ObjId = ObjId;
                TraceInfo[i].LineDty = true;
                TraceInfo[i].BoxDty = true;
            }

            // The defaults are the current values, so a failed read leaves the selection unchanged
            // instead of counting as a move.
            int ibStart = MtrMain.GetMtInt(Prefix + ".ibStart;", TraceInfo[i].AnfSel);
            int ibEnd   = MtrMain.GetMtInt(Prefix + ".ibEnd;"  , TraceInfo[i].EndSel);
            if (TraceInfo[i].AnfSel != ibStart || TraceInfo[i].EndSel != ibEnd)
            {
                TraceInfo[i].AnfSel = ibStart;          // im akt. Script ,IntBox -- char[]
                TraceInfo[i].EndSel = ibEnd;
                TraceInfo[i].Line = MtrMain.GetMtInt(Prefix + ".iLine;", TraceInfo[i].Line);
                TraceInfo[i].SelDty = true;
            }
        }

        // ----- Anzeige-Ausgabe

        //-- Info -> Display
        private void LoadLinesFromInfo(bool AllLines)
        {
            // Rows 1..TabAnz show levels row + TabOfs; for example TabOfs 14 shows levels 15..20.
            for (int i = TabAnf; i < (TabAnf + TabAnz); i++)
            {
                int k = i + TabOfs;
                if (AllLines || TraceInfo[k].LineDty)
                {
                    LoadLineFromInfo(i, TraceInfo[k]);
                    TraceInfo[k].LineDty = false;
                }
            }
        }

        //-- Info -> i - Line
        private void LoadLineFromInfo(int i, CTraceInfo Info)
        {
            // The first column shows the level number, not the row number.
            MyLineLabels1[i].Text = (i + TabOfs).ToString();
            // Type must lie in 0..3 to index TypeStrings.
            MyLineLabels2[i].Text = TypeStrings[(int)Info.Type];

            if (Info.Type == LTypes.Empty)
            {
                MyLineLabels3[i].Text = "";
                MyLineLabels4[i].Text = "";
                toolTip.SetToolTip(MyLineLabels3[i], "");
                toolTip.SetToolTip(MyLineLabels4[i], "");
                return;
            }
            if (Info.Type == LTypes.File)
            {
                // A file entry shows its short name in the third column and its full path in the
                // fourth, with the full path as the tooltip for both.
                MyLineLabels3[i].Text = ".../" + Path.GetFileName(Info.Name);
                MyLineLabels4[i].Text = Info.Name;
                toolTip.SetToolTip(MyLineLabels3[i], Info.Name);
                toolTip.SetToolTip(MyLineLabels4[i], Info.Name);
                return;
            }
            if (Info.Type == LTypes.Macro)
            {
                // Macro and String entries differ only in their tooltips; a null or empty name
                // shows as "Anonym".
                string Nm = (Info.Name != null) ? Info.Name : "Anonym";
                MyLineLabels3[i].Text = (Nm.Length > 0) ? Nm : "Anonym";
                MyLineLabels4[i].Text = Info.Code;
                toolTip.SetToolTip(MyLineLabels3[i], Info.Name);
                toolTip.SetToolTip(MyLineLabels4[i], "");
                return;
            }
            if (Info.Type == LTypes.String)
            {
                string Nm = (Info.Name != null) ? Info.Name : "Anonym";
                MyLineLabels3[i].Text = (Nm.Length > 0) ? Nm : "Anonym";
                MyLineLabels4[i].Text = Info.Code;
                toolTip.SetToolTip(MyLineLabels3[i], "");
                toolTip.SetToolTip(MyLineLabels4[i], "");
                return;
            }
        }

        //-- i - TraceInfo -> Box
        private void LoadBoxFromInfo(TextBox Box, CTraceInfo Info)
        {
            // A reload closes the stream and resets the offsets, so a file entry is reopened and
            // read from the start by LoadBoxFromFile.
            if (Info.BoxDty)
            {
                if (Info.Fstream != null)
                    Info.Fstream.Dispose();

                Info.Fstream = null;
                Info.Flength = 0;
                Info.BoxOfs = 0;
                // Empty and code entries get their text here; for a file entry the text is left to
                // LoadBoxFromFile.
                if (Info.Type == LTypes.Empty)
                    Box.Text = "no code";
                else if (Info.Type != LTypes.File)
                    Box.Text = Info.Code;
                Box.ForeColor = Color.Black;
            }
            // Runs on every call, not only when dirty, so the shown part of the file follows the
            // selection as it moves.
            if (Info.Type == LTypes.File)
                LoadBoxFromFile(Box, Info);                     // File -> Info.BoxBuf[] , zuletzt gelesen
            if (Info.SelDty)
                SetSelection(Box, Info);                        // Text auswählen
        }

        private void LoadBoxFromFile(TextBox Box, CTraceInfo Info)
        {
            int i;
            int BoxOfs0;
            int BufOfs;
            int BufOfs0;
            int BoxAnz;

            // On first use the file is opened, a 2048-byte buffer is allocated, and BoxDty forces
            // the text to be drawn.
            if (Info.Fstream == null)
            {
                if (File.Exists(Info.Name))
                {
                    try
                    {
                        Info.Fstream = File.OpenRead(Info.Name);
                        Info.Flength = (int)(new FileInfo(Info.Name)).Length;
                        Info.BoxOfs = 0;
                        Info.BoxBuf = new byte[2048];
                        Info.BoxDty = true;
                    }
                    catch (Exception ex)
                    {
                        // Fstream stays null after a failure, so the next call tries to open the
                        // file again.
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
            }
            if (Info.Fstream == null)
            {
                Box.Text = "File not found: " + Info.Name;
                Box.ForeColor = Color.Red;
                Info.BoxDty = false;                                    // nur bei neuer Datei rückgesetzt
                return;
            }
            // The stream reads contiguously from BoxOfs, so Position - BoxOfs is the number of
            // bytes already in the box.
            BoxOfs0 = Info.BoxOfs;
            BufOfs = Info.BoxOfs;
            BoxAnz = (int)Info.Fstream.Position - BoxOfs0;
            BufOfs0 = (int)Info.Fstream.Position - BufOfs;

            // If the selection lies before the window, the window restarts 500 bytes ahead of it
            // and the old contents are dropped; for example AnfSel 300 starts at 0, and AnfSel
            // 1800 starts at 1300.
            if (Info.AnfSel < BoxOfs0)                      // links aus, auf Anfang setzen
            {
                BoxOfs0 = (Info.AnfSel < 500) ? 0 : (Info.AnfSel - 500);
                BufOfs = BoxOfs0;
                Info.Fstream.Seek(BoxOfs0, SeekOrigin.Begin);
                BufOfs0 = BoxAnz = 0;
                Info.BoxDty = true;
            }

            // If the selection lies more than 1000 bytes past the window start, the start moves to
            // AnfSel - 500.
            if (BoxOfs0 < (Info.AnfSel - 1000))             // Box sicher füllen
            {
                BoxOfs0 = Info.AnfSel - 500;                               // Ofs. jetzt vertretbar
                BoxAnz = (int)Info.Fstream.Position - BoxOfs0;
                if (BoxAnz >= 0)                                // aktueller Datei - Lesezeiger überlappt mit BoxOfs0
                {
                    // If part of the new window has already been read, that part is copied back
                    // from Box.Text into the buffer. For example, old start 0, Position 1500 and
                    // AnfSel 1600 give a new start of 1100; the 400 bytes 1100..1499 come from
                    // text index 1100.
                    BufOfs0 -= BoxAnz;
                    if (0 <= BufOfs0)
                    {
                        Info.BoxBuf = CharToString.GetBytes(Box.Text.Substring(BufOfs0, BoxAnz).PadRight(2048));
                        BufOfs = BoxOfs0;
                        BufOfs0 = 0;
                    }
                    else
                    {
                        BufOfs = BoxOfs0;
                        BufOfs0 = BoxAnz = 0;
                    }
                }
                else                                    //!!! Datei - Ofs !!!    // Position liegt vor dem Sprung
                {
                    // If the stream has not yet reached the new start, it seeks there and the
                    // buffer starts empty.
                    Info.Fstream.Seek(BoxOfs0, SeekOrigin.Begin);
                    BufOfs = BoxOfs0;
                    BufOfs0 = BoxAnz = 0;
                }
                Info.BoxDty = true;
            }

            // Reads only once the stream is within 500 bytes past the selection, and then reads up
            // to AnfSel + 1000. Continuing the example, 1100 bytes are read at buffer index 400,
            // so 1500 bytes are shown.
            if (Info.Fstream.Position < Info.AnfSel + 500)  // falls ganz neu : immer
            {
                i = Info.AnfSel + 1000 - (int)Info.Fstream.Position;    // von hier bis Ende
                // Near the end of the file fewer bytes come, and at its end none: nothing to redraw.
                i = Info.Fstream.Read(Info.BoxBuf, BoxAnz, i);
                BoxAnz += i;
                if (i > 0) Info.BoxDty = true;
            }

            // After a redraw, BoxOfs records the new window start and the selection must be set
            // again, because the text has changed.
            if (Info.BoxDty)
            {
                Box.Text = CharToString.GetString(Info.BoxBuf, 0, BoxAnz);
                Info.BoxOfs = BufOfs;
                Info.BoxDty = false;
                Info.SelDty = true;
            }
        }

        private void SetSelection(TextBox Box, CTraceInfo Info)
        {
            // Converts script offsets to box positions by subtracting the window start, which is 0
            // for code text.
            int Anf = Info.AnfSel - Info.BoxOfs;
            int End = Info.EndSel - Info.BoxOfs - 1;           // Znkt. entfällt
            string Ws = "";
            // A selection outside the text counts a box error and falls back to an empty selection
            // at position 0.
            if ((Anf >= 0) && (Anf < Box.Text.Length))
                Ws = Box.Text.Substring(Anf).TrimStart();
            else
            {
                LblBoxTest.Text = "BoxErrors: " + ++BoxCount;
                LblBoxTest.BackColor = Color.Orange;
                Anf = 0;
                End = -1;
            }

            //-- sonst wird Kommentar markiert
            if (Ws.StartsWith("//"))      // falls IP auf Kommentar steht
            {
                if (Ws.Contains(NL))
                    Anf = Box.Text.IndexOf(NL, Anf) + 2;     // Anfang setzen
            }
            else if (Ws.StartsWith("/*"))      // falls IP auf Kommentar steht
            {
                if (Ws.Contains("*/"))
                    Anf = Box.Text.IndexOf("*/", Anf) + 2;       // Anfang setzen
            }

            //-- alle unmittelbar relevanten Zeichen markieren --//
            if (Anf < Box.Text.Length)
            {
                for ( ; Anf < End; Anf++)
                    if (!("})]; " + NL).Contains(Box.Text.Substring(Anf, 1)))
                        break;      // Text markiert
                for ( ; End > Anf; End--)
                    if (!NL.Contains(Box.Text.Substring(End, 1)))
                        break;      // Text markiert
            }
            Info.SelDty = false;    // nur die Anzeige der Selection rückgesetzt, Info-Selection geht vorläufig in der IntBox verschütt
            // Keeps the selection length from going negative when the trimming crosses over.
            if (End < Anf - 1) End = Anf - 1;
            Box.SelectionStart = Anf;                    // Markierung
            Box.SelectionLength = End - Anf + 1;
            Box.ScrollToCaret();
        }

        private int OfsRefresh(int iChange)
        {
            // Clamps the offset to 0..MaxLvl - TabAnz = 0..14; for example 12 + 5 gives 14.
            int Ofs = TabOfs + iChange;
            if (Ofs > (MaxLvl - TabAnz))
                Ofs = MaxLvl - TabAnz;
            if (Ofs < 0)
                Ofs = 0;
            return Ofs;
        }

        private int LineHighLight(int NewLine, int NewOfs)
        {
            // Rows outside 1..TabAnz are never painted. TabOfs changes only when the row differs
            // from the highlighted one, and the caller in LineShiftClick always passes a different
            // row.
            int LastLine = CurrLvl - TabOfs;
            if (NewLine == LastLine)
                return CurrLvl;

            if (LastLine > 0 && ! (LastLine > TabAnz))
            {
                MyLineLabels1[LastLine].BackColor = TxtBack0;
                MyLineLabels2[LastLine].BackColor = TxtBack0;
                MyLineLabels3[LastLine].BackColor = TxtBack0;
                MyLineLabels4[LastLine].BackColor = TxtBack0;
            }
            if (NewLine > 0 && ! (NewLine > TabAnz))
            {
                MyLineLabels1[NewLine].BackColor = TxtBack1;
                MyLineLabels2[NewLine].BackColor = TxtBack1;
                MyLineLabels3[NewLine].BackColor = TxtBack1;
                MyLineLabels4[NewLine].BackColor = TxtBack1;
            }
            TabOfs = NewOfs;
            return NewLine + NewOfs;
        }

        private void tmrSmc_Tick(object sender, EventArgs e)
        {
            // An unreadable value gives -1, which never triggers the close.
            int lockedByMaster = Mt.ReadObject("smc.lockedByMaster").int32(-1);
            if (lockedByMaster == 1)    // Master-Skript beendet
            {
                // Closes on either of the two close strings.
                int i = Mt.ReadObject("(smc.arg0 == \"MtTrace.close\") or (smc.arg0 == \"_All.close\")").int32(-1);
                if (i > 0)
                {
                    Mt.Exec("@sleep 100; smc.arg0[0] = 0; sleep 10;");
                    // Exiting runs FormClosing, which stops both timers and decrements the
                    // presence counters.
                    Application.Exit();
                }
            }
        }

        private void MtrFormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both timers are stopped before the counters are decremented, so no tick runs after
            // the sign-off.
            TmrTrace.Enabled = false;
            tmrSmc.Enabled = false;
            Smc.ExecLock("_ilDecr smcPT.MtTrace; _ilDecr smcPT._All", true);
            Smc.Unlock();
        }

        private void UpdateUI()
        {
            // The resource text for CmdTmrStop stays only until its first click, which sets the
            // text from TxtFreeze or TxtResume again.
            CmdTmrStop.Text = m_ResMang.GetString("CmdTmrStop");
            CmdIntStop.Text = m_ResMang.GetString("CmdIntStop");
        }
     
        private void pbTopMost_Click(object sender, EventArgs e)
        {
            // Toggles the pin image and TopMost together, using the image order set up in the Load
            // handler.
            if (TopMost)
            {
                pbTopMost.Image = ((ImageList)pbTopMost.Tag).Images[0];
                TopMost = false;
            }
            else
            {
                pbTopMost.Image = ((ImageList)pbTopMost.Tag).Images[1];
                TopMost = true;
            }
        }

        private void ChkTopMost_CheckedChanged(object sender, EventArgs e)
        {
            this.SetTopLevel(((CheckBox)sender).Checked);
        }

        private void TreePanel_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // A first child named "null" is the placeholder that marks a node as not yet loaded.
            if (e.Node.FirstNode.Name == "null")
                LoadEmptyNode(e.Node);
        }

        private void LoadEmptyNode(TreeNode Nd)
        {
            // Matches Global, Thread and SubLevel through their leading colons; "Level" does not
            // match, because in ":SubLevel" it follows "b" rather than a colon.
            if (":Global:Thread:SubLevel".Contains(":" + Nd.Name))
                LoadVarNodes(SelThr, Nd);
            else if (Nd.Name == "Local")
            {
                // Local gets one child per interpreter call level, with a zero-based index in Tag;
                // with no levels the placeholder stays.
                int n = IntLvls;
                if (n > 0)
                    Nd.Nodes.Clear();
                for (int i = 0; i < n; i++)
                {
                    TreeNode SubNd = Nd.Nodes.Add("Level " + (i + 1));
                    SubNd.Name = "Level";
                    SubNd.Tag = i;
                    SubNd.Nodes.Add("Kein Eintrag").Name = "null";
                }
            }
            else if (Nd.Name == "Level")
            {
                int LevelNr = (int)Nd.Tag;
                // The number of sub-levels of this call level decides how many SubLevel children
                // are created.
                int n = Smc.GetInt("(*dbg[" + SelThr + "].lvlsPerCallLevel)[" + LevelNr + "]");
                if (n > 0)
                    Nd.Nodes.Clear();
                for (int i = 0; i < n; i++)
                {
                    TreeNode SubNd = Nd.Nodes.Add("SubLevel " + (i + 1));
                    SubNd.Name = "SubLevel";
                    SubNd.Tag = i;
                    SubNd.Nodes.Add("Variable").Name = "null";
                    // Expanding at once fires BeforeExpand, so the variables of every sub-level
                    // load immediately.
                    SubNd.Expand();
                }
            }
        }

        private void LoadVarNodes(int SelThr, TreeNode Nd)
        {
            // Selects which variable list the count and names below refer to.
            Smc.SetVarCode(SelThr, Nd);
            int n = Smc.GetVarCount();
            if (n > 0)
            {
                Nd.Nodes.Clear();
                // The lock is held while all the names are read and is released after the loop.
                Smc.ExecLock("(*dbg[" + SelThr + "].vl)._getNames", true);
                for (int i = 0; i < n; i++)
                {
                    TreeNode SubNd = Nd.Nodes.Add(MtrMain.GetMtStr("*smc.Obj[" + i + "]", "not found"));
                    SubNd.Name = "Variable";
                    SubNd.EnsureVisible();
                    TreePanel.Refresh();
                }
                Smc.Unlock();
                // Sorts the whole tree by text; the "A.", "B." and "C." prefixes keep the three
                // roots in order, which the index calculation in TreePanel_NodeMouseClick relies
                // on.
                TreePanel.Sort();
                Nd.EnsureVisible();
            }
        }

        //-- Variable selektiert

        private void TreePanel_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TxtVar.Text = "";

            if (e.Node.Name == "ClassDsc")
                TxtVar.Text = "Es ist eine Klassendefinition";
            else if (e.Node.Name == "ClassObj")
                TxtVar.Text = "Es ist eine Klasseninstanz";

            // Only variable and class-type nodes lead to a value lookup.
            if (e.Node.Name != "Variable" && e.Node.Name != "ClassType")
                return;

            Smc.SetVarCode(SelThr, e.Node);
            string Path = "(*dbg[" + SelThr + "].vl).";

            string FullPath = e.Node.FullPath;
            // The first character of the path is the root's letter: 'A' is found at 1, 'B' at 5
            // and 'C' at 9, and dividing by 4 gives root indices 0, 1 and 2.
            int iCat = "GA1:TB2:LC3".IndexOf(FullPath[0]) / 4;
            // The root's path length is the position of the separator that follows the root.
            int Anf = e.Node.TreeView.Nodes[iCat].FullPath.Length;
            if (iCat == 2)                                      // Local
            {
                // For local variables the "Level n" and "SubLevel n" parts are skipped too. For
                // example, "C. Lokale Variable.Level 1.SubLevel 1.x" leaves "x", just as "A.
                // Globale Variable.x" does.
                Anf = FullPath.IndexOf('.', Anf + 1);
                Anf = FullPath.IndexOf('.', Anf + 1);
            }
            Path += FullPath.Substring(Anf + 1);

            Mt.MtObject obj;
            if (e.Node.Name == "ClassType")
            {
                // An indexed path is cut back to the array name; otherwise the array size is read
                // and appended to the node text.
                int size = 0;
                if (Path.EndsWith("]"))
                    Path = Path.Substring(0, Path.LastIndexOf('['));
                else
                {
                    size = Smc.GetInt(Path + ".arySize");
                    if (size > 0)
                        e.Node.Text += "[" + size + "]";
                }
                TxtVar.Text = Smc.GetObjType(Path, size);
                return;
            }

            // A reference is followed once by prefixing "*" and reading the object again.
            obj = Smc.GetObject(Path);
            if (obj.type == VarType.TSMC_REFERENCE)
            {
                Path = "*" + Path;                                  // gefunden
                obj = Smc.GetObject(Path);
            }
            // An array gets sibling nodes for elements 1..size-1, and this node shows element 0;
            // for example size 3 adds "v[1]" and "v[2]" and renames this node to "v[0]".
            if (obj.arySize > 0)
            {
                string BasName = e.Node.Text;
                for (int i = 1; i < obj.arySize; i++)
                    e.Node.Parent.Nodes.Add(BasName + "[" + i + "]").Name = "Variable";
                e.Node.Text += "[0]";
                obj = Smc.GetObject(Path + "[0]");               // ein [0]
            }
            TxtVar.Text = obj.ToString(0);
        }

        //-- Vom Designer erzeugt

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes both timers and the tooltip, which were
            // created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Kein Eintrag");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("A. Globale Variable", new System.Windows.Forms.TreeNode[] {
            treeNode1});
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Kein Eintrag");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("B. Thread Variable", new System.Windows.Forms.TreeNode[] {
            treeNode3});
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Kein Eintrag");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("C. Lokale Variable", new System.Windows.Forms.TreeNode[] {
            treeNode5});
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(MtrFormMain));

            this.TxtVar = new System.Windows.Forms.TextBox();
            this.TreePanel = new System.Windows.Forms.TreeView();
            this.TmrTrace = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SplitMain = new System.Windows.Forms.SplitContainer();
            this.SplitLeft = new System.Windows.Forms.SplitContainer();
            this.BufBox = new System.Windows.Forms.TextBox();
            this.pbTopMost = new System.Windows.Forms.PictureBox();
            this.IntFrame = new System.Windows.Forms.GroupBox();
            this.CmdIntVars = new System.Windows.Forms.Button();
            this.LineLbl4 = new System.Windows.Forms.Label();
            this.LineLbl3 = new System.Windows.Forms.Label();
            this.LineLbl2 = new System.Windows.Forms.Label();
            this.ChkStop = new System.Windows.Forms.CheckBox();
            this.LblMaster = new System.Windows.Forms.Label();
            this.LblLevels = new System.Windows.Forms.Label();
            this.LineLbl1 = new System.Windows.Forms.Label();
            this.LblBoxTest = new System.Windows.Forms.Label();
            this.LblTmrTest = new System.Windows.Forms.Label();
            this.LblLvlNo = new System.Windows.Forms.TextBox();
            this.CmdTmrStop = new System.Windows.Forms.Button();
            this.CmdIntStop = new System.Windows.Forms.Button();
            this.CmdIntStep = new System.Windows.Forms.Button();
            this.CmdInfToFile = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.LineShiftRR = new System.Windows.Forms.Button();
            this.LineShiftR = new System.Windows.Forms.Button();
            this.LineShiftL = new System.Windows.Forms.Button();
            this.LineShiftLL = new System.Windows.Forms.Button();
            this.OptThread = new System.Windows.Forms.RadioButton();
            this.IntBox = new System.Windows.Forms.TextBox();
            this.SplitRight = new System.Windows.Forms.SplitContainer();
            this.tmrSmc = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.SplitMain)).BeginInit();
            this.SplitMain.Panel1.SuspendLayout();
            this.SplitMain.Panel2.SuspendLayout();
            this.SplitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitLeft)).BeginInit();
            this.SplitLeft.Panel1.SuspendLayout();
            this.SplitLeft.Panel2.SuspendLayout();
            this.SplitLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopMost)).BeginInit();
            this.IntFrame.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitRight)).BeginInit();
            this.SplitRight.Panel1.SuspendLayout();
            this.SplitRight.Panel2.SuspendLayout();
            this.SplitRight.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // TxtVar
            // 
            this.TxtVar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtVar.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.TxtVar.Location = new System.Drawing.Point(0, 0);
            this.TxtVar.Multiline = true;
            this.TxtVar.Name = "TxtVar";
            this.TxtVar.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TxtVar.Size = new System.Drawing.Size(233, 131);
            this.TxtVar.TabIndex = 58;
            // 
            // TreePanel
            // 
            this.TreePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreePanel.Location = new System.Drawing.Point(0, 0);
            this.TreePanel.Name = "TreePanel";
            treeNode1.Name = "null";
            treeNode1.Text = "Kein Eintrag";
            treeNode2.Name = "Global";
            treeNode2.Text = "A. Globale Variable";
            treeNode3.Name = "null";
            treeNode3.Text = "Kein Eintrag";
            treeNode4.Name = "Thread";
            treeNode4.Text = "B. Thread Variable";
            treeNode5.Name = "null";
            treeNode5.Text = "Kein Eintrag";
            treeNode6.Name = "Local";
            treeNode6.Text = "C. Lokale Variable";
            this.TreePanel.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode4,
            treeNode6});
            this.TreePanel.PathSeparator = ".";
            this.TreePanel.Size = new System.Drawing.Size(233, 531);
            this.TreePanel.TabIndex = 56;
            this.TreePanel.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreePanel_BeforeExpand);
            this.TreePanel.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreePanel_NodeMouseClick);
            // 
            // TmrTrace
            // 
            this.TmrTrace.Interval = 200;
            this.TmrTrace.Tick += new System.EventHandler(this.TmrTrace_Tick);
            // 
            // SplitMain
            // 
            this.SplitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitMain.Location = new System.Drawing.Point(3, 3);
            this.SplitMain.Name = "SplitMain";
            // 
            // SplitMain.Panel1
            // 
            this.SplitMain.Panel1.Controls.Add(this.SplitLeft);
            this.SplitMain.Panel1MinSize = 520;
            // 
            // SplitMain.Panel2
            // 
            this.SplitMain.Panel2.Controls.Add(this.SplitRight);
            this.SplitMain.Size = new System.Drawing.Size(934, 666);
            this.SplitMain.SplitterDistance = 697;
            this.SplitMain.TabIndex = 59;
            // 
            // SplitLeft
            // 
            this.SplitLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitLeft.Location = new System.Drawing.Point(0, 0);
            this.SplitLeft.Name = "SplitLeft";
            this.SplitLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitLeft.Panel1
            // 
            this.SplitLeft.Panel1.Controls.Add(this.BufBox);
            this.SplitLeft.Panel1.Controls.Add(this.pbTopMost);
            this.SplitLeft.Panel1MinSize = 125;
            // 
            // SplitLeft.Panel2
            // 
            this.SplitLeft.Panel2.Controls.Add(this.IntFrame);
            this.SplitLeft.Panel2MinSize = 30;
            this.SplitLeft.Size = new System.Drawing.Size(697, 666);
            this.SplitLeft.SplitterDistance = 215;
            this.SplitLeft.TabIndex = 13;
            // 
            // BufBox
            // 
            this.BufBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BufBox.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.BufBox.HideSelection = false;
            this.BufBox.Location = new System.Drawing.Point(8, 55);
            this.BufBox.Multiline = true;
            this.BufBox.Name = "BufBox";
            this.BufBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.BufBox.Size = new System.Drawing.Size(676, 136);
            this.BufBox.TabIndex = 60;
            this.BufBox.WordWrap = false;
            this.BufBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BufBox_KeyDown);
            this.BufBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BufBox_KeyUp);
            this.BufBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BufBox_MouseClick);
            // 
            // pbTopMost
            // 
            this.pbTopMost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbTopMost.Location = new System.Drawing.Point(679, 4);
            this.pbTopMost.Name = "pbTopMost";
            this.pbTopMost.Size = new System.Drawing.Size(18, 18);
            this.pbTopMost.TabIndex = 22;
            this.pbTopMost.TabStop = false;
            this.pbTopMost.Click += new System.EventHandler(this.pbTopMost_Click);
            // 
            // IntFrame
            // 
            this.IntFrame.Controls.Add(this.panel2);
            this.IntFrame.Controls.Add(this.CmdIntVars);
            this.IntFrame.Controls.Add(this.LineLbl4);
            this.IntFrame.Controls.Add(this.LineLbl3);
            this.IntFrame.Controls.Add(this.LineLbl2);
            this.IntFrame.Controls.Add(this.ChkStop);
            this.IntFrame.Controls.Add(this.LblMaster);
            this.IntFrame.Controls.Add(this.LblLevels);
            this.IntFrame.Controls.Add(this.LineLbl1);
            this.IntFrame.Controls.Add(this.LblBoxTest);
            this.IntFrame.Controls.Add(this.LblTmrTest);
            this.IntFrame.Controls.Add(this.LblLvlNo);
            this.IntFrame.Controls.Add(this.CmdTmrStop);
            this.IntFrame.Controls.Add(this.CmdIntStop);
            this.IntFrame.Controls.Add(this.CmdIntStep);
            this.IntFrame.Controls.Add(this.CmdInfToFile);
            this.IntFrame.Controls.Add(this.panel1);
            this.IntFrame.Controls.Add(this.IntBox);
            this.IntFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IntFrame.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.IntFrame.Location = new System.Drawing.Point(0, 0);
            this.IntFrame.Name = "IntFrame";
            this.IntFrame.Size = new System.Drawing.Size(697, 447);
            this.IntFrame.TabIndex = 16;
            this.IntFrame.TabStop = false;
            this.IntFrame.Text = "Script Interpreter Mtasc";
            // 
            // CmdIntVars
            // 
            this.CmdIntVars.BackColor = System.Drawing.Color.Orange;
            this.CmdIntVars.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdIntVars.Location = new System.Drawing.Point(509, 64);
            this.CmdIntVars.Name = "CmdIntVars";
            this.CmdIntVars.Size = new System.Drawing.Size(61, 22);
            this.CmdIntVars.TabIndex = 24;
            this.CmdIntVars.Text = "Variablen";
            this.CmdIntVars.UseVisualStyleBackColor = false;
            this.CmdIntVars.Visible = false;
            this.CmdIntVars.Click += new System.EventHandler(this.CmdIntVars_Click);
            // 
            // LineLbl4
            // 
            this.LineLbl4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LineLbl4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.LineLbl4.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.LineLbl4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.LineLbl4.Location = new System.Drawing.Point(188, 96);
            this.LineLbl4.Name = "LineLbl4";
            this.LineLbl4.Size = new System.Drawing.Size(479, 18);
            this.LineLbl4.TabIndex = 55;
            this.LineLbl4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LineLbl3
            // 
            this.LineLbl3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.LineLbl3.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.LineLbl3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.LineLbl3.Location = new System.Drawing.Point(104, 96);
            this.LineLbl3.Name = "LineLbl3";
            this.LineLbl3.Size = new System.Drawing.Size(81, 18);
            this.LineLbl3.TabIndex = 54;
            this.LineLbl3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LineLbl2
            // 
            this.LineLbl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.LineLbl2.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.LineLbl2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.LineLbl2.Location = new System.Drawing.Point(40, 96);
            this.LineLbl2.Name = "LineLbl2";
            this.LineLbl2.Size = new System.Drawing.Size(61, 18);
            this.LineLbl2.TabIndex = 53;
            this.LineLbl2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ChkStop
            // 
            this.ChkStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkStop.AutoSize = true;
            this.ChkStop.Location = new System.Drawing.Point(673, 98);
            this.ChkStop.Name = "ChkStop";
            this.ChkStop.Size = new System.Drawing.Size(15, 14);
            this.ChkStop.TabIndex = 52;
            this.ChkStop.UseVisualStyleBackColor = true;
            this.ChkStop.Click += new System.EventHandler(this.LineStopClick);
            // 
            // LblMaster
            // 
            this.LblMaster.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.LblMaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.LblMaster.ForeColor = System.Drawing.SystemColors.WindowText;
            this.LblMaster.Location = new System.Drawing.Point(573, 16);
            this.LblMaster.Name = "LblMaster";
            this.LblMaster.Size = new System.Drawing.Size(108, 16);
            this.LblMaster.TabIndex = 51;
            this.LblMaster.Text = "Master-ID = 0";
            // 
            // LblLevels
            // 
            this.LblLevels.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.LblLevels.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.LblLevels.ForeColor = System.Drawing.SystemColors.WindowText;
            this.LblLevels.Location = new System.Drawing.Point(361, 16);
            this.LblLevels.Name = "LblLevels";
            this.LblLevels.Size = new System.Drawing.Size(94, 16);
            this.LblLevels.TabIndex = 50;
            this.LblLevels.Text = "Levels: 0";
            // 
            // LineLbl1
            // 
            this.LineLbl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.LineLbl1.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.LineLbl1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.LineLbl1.Location = new System.Drawing.Point(12, 96);
            this.LineLbl1.Name = "LineLbl1";
            this.LineLbl1.Size = new System.Drawing.Size(24, 18);
            this.LineLbl1.TabIndex = 49;
            this.LineLbl1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblBoxTest
            // 
            this.LblBoxTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.LblBoxTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.LblBoxTest.ForeColor = System.Drawing.SystemColors.WindowText;
            this.LblBoxTest.Location = new System.Drawing.Point(361, 64);
            this.LblBoxTest.Name = "LblBoxTest";
            this.LblBoxTest.Size = new System.Drawing.Size(94, 16);
            this.LblBoxTest.TabIndex = 48;
            this.LblBoxTest.Text = "BoxErrors: 0";
            // 
            // LblTmrTest
            // 
            this.LblTmrTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.LblTmrTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.LblTmrTest.ForeColor = System.Drawing.SystemColors.WindowText;
            this.LblTmrTest.Location = new System.Drawing.Point(361, 40);
            this.LblTmrTest.Name = "LblTmrTest";
            this.LblTmrTest.Size = new System.Drawing.Size(94, 16);
            this.LblTmrTest.TabIndex = 47;
            this.LblTmrTest.Text = "TmrErrors: 0";
            // 
            // LblLvlNo
            // 
            this.LblLvlNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LblLvlNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.LblLvlNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LblLvlNo.Cursor = System.Windows.Forms.Cursors.Default;
            this.LblLvlNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.LblLvlNo.Location = new System.Drawing.Point(598, 223);
            this.LblLvlNo.Name = "LblLvlNo";
            this.LblLvlNo.Size = new System.Drawing.Size(73, 16);
            this.LblLvlNo.TabIndex = 44;
            this.LblLvlNo.Text = "Level no.";
            // 
            // CmdTmrStop
            // 
            this.CmdTmrStop.Location = new System.Drawing.Point(573, 39);
            this.CmdTmrStop.Name = "CmdTmrStop";
            this.CmdTmrStop.Size = new System.Drawing.Size(108, 22);
            this.CmdTmrStop.TabIndex = 42;
            this.CmdTmrStop.Text = "Anzeige anhalten";
            this.CmdTmrStop.UseVisualStyleBackColor = true;
            this.CmdTmrStop.Click += new System.EventHandler(this.CmdTmrStop_Click);
            // 
            // CmdIntStop
            // 
            this.CmdIntStop.Enabled = false;
            this.CmdIntStop.Location = new System.Drawing.Point(461, 40);
            this.CmdIntStop.Name = "CmdIntStop";
            this.CmdIntStop.Size = new System.Drawing.Size(109, 22);
            this.CmdIntStop.TabIndex = 41;
            this.CmdIntStop.Text = "Interpreter anhalten";
            this.CmdIntStop.UseVisualStyleBackColor = true;
            this.CmdIntStop.Click += new System.EventHandler(this.CmdIntStop_Click);
            // 
            // CmdIntStep
            // 
            this.CmdIntStep.BackColor = System.Drawing.Color.Orange;
            this.CmdIntStep.Location = new System.Drawing.Point(461, 64);
            this.CmdIntStep.Name = "CmdIntStep";
            this.CmdIntStep.Size = new System.Drawing.Size(45, 22);
            this.CmdIntStep.TabIndex = 39;
            this.CmdIntStep.Text = "Step";
            this.CmdIntStep.UseVisualStyleBackColor = false;
            this.CmdIntStep.Visible = false;
            this.CmdIntStep.Click += new System.EventHandler(this.CmdIntStep_Click);
            // 
            // CmdInfToFile
            // 
            this.CmdInfToFile.Location = new System.Drawing.Point(573, 64);
            this.CmdInfToFile.Name = "CmdInfToFile";
            this.CmdInfToFile.Size = new System.Drawing.Size(108, 22);
            this.CmdInfToFile.TabIndex = 36;
            this.CmdInfToFile.Text = "Anzeige -> Datei";
            this.CmdInfToFile.UseVisualStyleBackColor = true;
            this.CmdInfToFile.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.LineShiftRR);
            this.panel1.Controls.Add(this.LineShiftR);
            this.panel1.Controls.Add(this.LineShiftL);
            this.panel1.Controls.Add(this.LineShiftLL);
            this.panel1.Location = new System.Drawing.Point(461, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(129, 24);
            this.panel1.TabIndex = 35;
            // 
            // LineShiftRR
            // 
            this.LineShiftRR.Location = new System.Drawing.Point(81, 2);
            this.LineShiftRR.Name = "LineShiftRR";
            this.LineShiftRR.Size = new System.Drawing.Size(28, 22);
            this.LineShiftRR.TabIndex = 3;
            this.LineShiftRR.Tag = "5";
            this.LineShiftRR.Text = ">>";
            this.LineShiftRR.UseVisualStyleBackColor = true;
            this.LineShiftRR.Click += new System.EventHandler(this.LineShiftClick);
            // 
            // LineShiftR
            // 
            this.LineShiftR.Location = new System.Drawing.Point(54, 2);
            this.LineShiftR.Name = "LineShiftR";
            this.LineShiftR.Size = new System.Drawing.Size(28, 22);
            this.LineShiftR.TabIndex = 2;
            this.LineShiftR.Tag = "1";
            this.LineShiftR.Text = ">";
            this.LineShiftR.UseVisualStyleBackColor = true;
            this.LineShiftR.Click += new System.EventHandler(this.LineShiftClick);
            // 
            // LineShiftL
            // 
            this.LineShiftL.Location = new System.Drawing.Point(27, 2);
            this.LineShiftL.Name = "LineShiftL";
            this.LineShiftL.Size = new System.Drawing.Size(28, 22);
            this.LineShiftL.TabIndex = 1;
            this.LineShiftL.Tag = "-1";
            this.LineShiftL.Text = "<";
            this.LineShiftL.UseVisualStyleBackColor = true;
            this.LineShiftL.Click += new System.EventHandler(this.LineShiftClick);
            // 
            // LineShiftLL
            // 
            this.LineShiftLL.Location = new System.Drawing.Point(0, 2);
            this.LineShiftLL.Name = "LineShiftLL";
            this.LineShiftLL.Size = new System.Drawing.Size(28, 22);
            this.LineShiftLL.TabIndex = 0;
            this.LineShiftLL.Tag = "-5";
            this.LineShiftLL.Text = "<<";
            this.LineShiftLL.UseVisualStyleBackColor = true;
            this.LineShiftLL.Click += new System.EventHandler(this.LineShiftClick);
            // 
            // OptThread
            // 
            this.OptThread.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.OptThread.AutoSize = true;
            this.OptThread.BackColor = System.Drawing.SystemColors.Control;
            this.OptThread.Checked = true;
            this.OptThread.Location = new System.Drawing.Point(7, 20);
            this.OptThread.Name = "OptThread";
            this.OptThread.Size = new System.Drawing.Size(14, 13);
            this.OptThread.TabIndex = 0;
            this.OptThread.TabStop = true;
            this.OptThread.UseVisualStyleBackColor = false;
            // 
            // IntBox
            // 
            this.IntBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.IntBox.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.IntBox.HideSelection = false;
            this.IntBox.Location = new System.Drawing.Point(8, 220);
            this.IntBox.MinimumSize = new System.Drawing.Size(4, 40);
            this.IntBox.Multiline = true;
            this.IntBox.Name = "IntBox";
            this.IntBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.IntBox.Size = new System.Drawing.Size(682, 220);
            this.IntBox.TabIndex = 22;
            this.IntBox.WordWrap = false;
            // 
            // SplitRight
            // 
            this.SplitRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitRight.Location = new System.Drawing.Point(0, 0);
            this.SplitRight.Name = "SplitRight";
            this.SplitRight.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitRight.Panel1
            // 
            this.SplitRight.Panel1.Controls.Add(this.TreePanel);
            // 
            // SplitRight.Panel2
            // 
            this.SplitRight.Panel2.Controls.Add(this.TxtVar);
            this.SplitRight.Size = new System.Drawing.Size(233, 666);
            this.SplitRight.SplitterDistance = 531;
            this.SplitRight.TabIndex = 59;
            // 
            // tmrSmc
            // 
            this.tmrSmc.Interval = 200;
            this.tmrSmc.Tick += new System.EventHandler(this.tmrSmc_Tick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.OptThread);
            this.panel2.Location = new System.Drawing.Point(8, 19);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(347, 59);
            this.panel2.TabIndex = 56;
            // 
            // MtrFormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(940, 672);
            this.Controls.Add(this.SplitMain);
            this.ForeColor = System.Drawing.Color.DarkBlue;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 500);
            this.Name = "MtrFormMain";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = "MtTrace - Mtasc Trace";
            this.Activated += new System.EventHandler(this.MtrFormMain_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MtrFormMain_FormClosing);
            this.Load += new System.EventHandler(this.MtrFormMain_Load);
            this.Shown += new System.EventHandler(this.MtrFormMain_Shown);
            this.SplitMain.Panel1.ResumeLayout(false);
            this.SplitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitMain)).EndInit();
            this.SplitMain.ResumeLayout(false);
            this.SplitLeft.Panel1.ResumeLayout(false);
            this.SplitLeft.Panel1.PerformLayout();
            this.SplitLeft.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitLeft)).EndInit();
            this.SplitLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbTopMost)).EndInit();
            this.IntFrame.ResumeLayout(false);
            this.IntFrame.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.SplitRight.Panel1.ResumeLayout(false);
            this.SplitRight.Panel2.ResumeLayout(false);
            this.SplitRight.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitRight)).EndInit();
            this.SplitRight.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion Methods

    }
}
