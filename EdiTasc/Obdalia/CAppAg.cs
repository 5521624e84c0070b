using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using EdiTasc;
using Mtasc;

namespace Obdalia
{
    public enum CoordType { OBJECT_COORDINATES, MACHINE_COORDINATES }

    /// <summary>
    /// One axis group of the engine, read from its object AppAg[agi].
    /// </summary>
    public class CAppAg
    {
        public static int agN = 0;
        public static Keys ModifierKeys = Keys.None;
        public static Icon EtIcon = SystemIcons.Application;
        public static string ocFmt = "F3";
        private static CAppAg[] ags = new CAppAg[0];

        public string ag;
        public int agi;
        public int vDim;
        public string[] axisLabelsOc;
        public string[] axisLabelsMc;
        public double speedFac;
        public string strSpeedUnit;
        public FormAxGroup frmAG;
        public CoordSysMgr coordSysMgr;
        public ToolMgr toolMgr;
        public MtFile FileLoaded = null;

        public CAppAg(int agi)
        {
            this.agi = agi;
            ag = "AppAg[" + agi + "]";
            vDim = Mt.ReadInt(ag + ".vDim");
            axisLabelsOc = ReadStrings(ag + ".axisLabelsOc", vDim);
            axisLabelsMc = ReadStrings(ag + ".axisLabelsMc", vDim);
            speedFac = Mt.ReadDouble(ag + ".speedFac");
            strSpeedUnit = Mt.ReadString("*" + ag + ".strSpeedUnit");
            coordSysMgr = new CoordSysMgr(this);
            toolMgr = new ToolMgr(this);
        }

        private static string[] ReadStrings(string list, int n)
        {
            string[] s = new string[n];
            for (int i = 0; i < n; i++) s[i] = Mt.ReadString("*" + list + "[" + i + "]");
            return s;
        }

        public static void GlobalInit()
        {
            agN = Mt.ReadInt("AppAg.arySize");
            ags = new CAppAg[agN];
            for (int i = 0; i < agN; i++) ags[i] = new CAppAg(i);
        }

        public static void Exit()
        {
            // Workers still running would keep calling the engine after it is closed.
            MtThread[] running;
            lock (MtThread.threads) running = MtThread.threads.ToArray();
            foreach (MtThread t in running) t.CheckIfTerminated();
        }

        public static CAppAg GetAg(int i)
        {
            return ags[i];
        }

        public static int ExecR(string cmd)
        {
            return Mt.ExecR('M', cmd);
        }

        public static int ExecFmtR(string cmd, params object[] par)
        {
            return ExecR(String.Format(Mt.ciFormat, cmd, par));
        }

        /// <summary>
        /// A window the mouse enters takes the keyboard, while the program has the focus.
        /// </summary>
        public static void MouseEnter(Form f)
        {
            if (Form.ActiveForm != null && Form.ActiveForm != f) f.Activate();
        }

        public void SetAgColor(Form f)
        {
            f.BackColor = TmLib.ColorFromMt(Mt.ReadInt(ag + ".color"));
        }

        /// <summary>
        /// Draws the loaded file in the engine and has the view load the new image.
        /// </summary>
        public void execGr(G3View gv)
        {
            Mt.ExecLock(ag + ".xMgr.execGr");
            gv.callrqUpdateImageRedraw = gv.callrqUpdateScaleLayer = true;
        }

        public EventHandler GetCbbCoordSys_SelectedIndexChanged()
        {
            return (sender, e) =>
            {
                int i = ((ComboBox)sender).SelectedIndex;
                if (i < 0) return;
                Mt.Exec(ag + ".setOcTrans " + i);
                if (frmAG != null) frmAG.g3view.callrqUpdateScaleLayer = true;
            };
        }

        public EventHandler GetCbbTool_SelectedIndexChanged()
        {
            return (sender, e) =>
            {
                int i = ((ComboBox)sender).SelectedIndex;
                if (i < 0) return;
                Mt.Exec(ag + ".iTool = " + i);
                toolMgr.ilist = i;
            };
        }

        public class CoordSys
        {
            public string cstext;
            public override string ToString() { return cstext; }
        }

        /// <summary>
        /// The group's coordinate systems AppAg[agi].ocTrans[i] and the active one, iOcTrans.
        /// </summary>
        public class CoordSysMgr
        {
            private CAppAg appAg;
            public List<CoordSys> csList = new List<CoordSys>();
            // Read from the engine: a dialog's Cancel restores the active system there without the combo's handler.
            public int iOcTrans { get { return Mt.ReadInt(appAg.ag + ".iOcTrans"); } }
            public CoordType coordType;

            public CoordSysMgr(CAppAg ag)
            {
                appAg = ag;
                Read();
            }

            private void Read()
            {
                csList = new List<CoordSys>();
                int n = Mt.ReadInt(appAg.ag + ".ocTrans.arySize");
                for (int i = 0; i < n; i++)
                    csList.Add(new CoordSys { cstext = Mt.ReadString("*" + appAg.ag + ".ocTrans[" + i + "].text") });
                coordType = (CoordType)Mt.ReadInt(appAg.ag + ".coordType");
            }

            public void CsListUpdate(ComboBox cbb)
            {
                Read();
                // A new data source selects its first item, and the combo's handler tells the engine.
                int i = iOcTrans;
                cbb.DataSource = csList;
                cbb.SelectedIndex = i;
            }
        }

        /// <summary>
        /// The group's tools, AppAg[agi].tools, and the chosen one, iTool.
        /// </summary>
        public class ToolMgr
        {
            public List<string> toolList = new List<string>();
            public int ilist;

            public ToolMgr(CAppAg ag)
            {
                toolList.AddRange(ReadStrings(ag.ag + ".tools", Mt.ReadInt(ag.ag + ".tools.arySize")));
                ilist = Mt.ReadInt(ag.ag + ".iTool");
            }
        }

        /// <summary>
        /// A worker thread that calls the engine for one axis group.
        /// </summary>
        public class MtThread
        {
            public delegate void threadCode();
            public enum TLockLevel { noLock, ncLock }
            internal static List<MtThread> threads = new List<MtThread>();

            private Thread thread;

            public MtThread(threadCode code, TLockLevel lockLevel, int agi, int reserved)
            {
                thread = new Thread(() =>
                {
                    try { code(); }
                    catch (ThreadAbortException) { }
                    finally { lock (threads) threads.Remove(this); }
                });
                thread.IsBackground = true;
                thread.Name = "MtThread ag" + agi + " " + lockLevel;
                lock (threads) threads.Add(this);
                thread.Start();
            }

            public bool IsRunning()
            {
                return thread.IsAlive;
            }

            /// <summary>
            /// Gives the worker a second to leave its loop, then stops it.
            /// </summary>
            public void CheckIfTerminated()
            {
                if (!thread.Join(1000)) thread.Abort();
            }
        }
    }
}
