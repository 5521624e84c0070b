using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Mtasc;
using static Mtasc.Mt;

namespace MtTrace
{
    /// <summary>
    /// Entry point: starts the engine, runs AppInit.ts, then shows the trace window.
    /// </summary>
    static class MtrMain
    {
        internal static TraceSwitch appSwitch = new TraceSwitch("mySwitch", "Switch in config file");

        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment for the clipboard, drag
        /// and drop and COM dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Set before any form or resource loads, so resource lookups that follow the current
            // UI culture pick German resources.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("de-DE");
            appSwitch.Level = TraceLevel.Verbose;
            try
            {
                if (Init())
                    Application.Run(new MtrFormMain());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs on every path, even when Init returned false or threw, so MtClose can
                // follow a failed MtInit.
                Mt.MtClose();
                Trace.Flush();
            }
        }

        public unsafe static bool Init()
        {
            CMtAppProp appProp = new CMtAppProp();
            appProp.drvMode = (short)DRVMODE.enginePrio;
            appProp.execMode = (short)EXECMODE.allFuncIn1drv;
            appProp.g3Mode = (short)G3MODE.shBuf;
            appProp.peekMode = (short)PEEKMODE.transportPrio;
            appProp.traceMode = (short)TRACEMODE.mixed;
            appProp.useDelegates = (short)USEDELEGATES.delegates;
            appProp.msgBoxStyle = 4096u;

            // Answers every callback with 0, whatever fType says. Mt.CAppDelegatesCaller holds it
            // so the delegate stays reachable while native code keeps the pointer.
            Mt.CAppDelegatesCaller = delegate (ref CAppDelegatesData da, DCallerType fType, int nobj, MtObjectHandle** oh)
            {
                return 0;
            };

            int mtRet = Mt.Init(Application.StartupPath, Application.ProductName, ref appProp, Mt.CAppDelegatesCaller);
            if (mtRet != 0)
            {
                MessageBox.Show("Mtasc.dll: Error in MtInit(): " + mtRet.ToString());
                return false;
            }
            // ExecLock gives 1 when the engine error flag is set, so any value above 0 means a
            // failed script.
            if (Mt.ExecLock("fcallP MtApp.path & \"/AppInit.ts\"") > 0)
            {
                MessageBox.Show("AppInit.ts failed: closing MtTrace");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The integer the engine gives for cmd, or dflt when it has none.
        /// </summary>
        public static int GetMtInt(string cmd, int dflt)
        {
            MtObject o = Mt.ReadObject(cmd);
            // Only a scalar chr, wrd or dwrd passes. Arrays, int64, other types and an unknown
            // name give dflt.
            if (o == null || o.arySize != 0 || !(o.type == MtObject.MtType.dwrd || o.type == MtObject.MtType.wrd || o.type == MtObject.MtType.chr)) return dflt;
            return o.int32();
        }

        /// <summary>
        /// The string the engine gives for cmd, or dflt when it has none.
        /// </summary>
        public static string GetMtStr(string cmd, string dflt)
        {
            MtObject o = Mt.ReadObject(cmd);
            if (o == null || o.type != MtObject.MtType.string_t) return dflt;
            return o.ToString();
        }
    }
}
