/*
 * Starts the configuration application: Main applies UI settings and calls Init, then runs the
 * main form only if Init returns true. Whatever happens, the finally block closes the Mt library
 * and flushes tracing. Init stops if another process with the same name is running, then checks
 * files through Mt.CheckFiles. It fills a CMtAppProp with driver, execution, buffer, peek and
 * trace modes and installs a delegate caller before initializing the Mt library. Finally it runs
 * an init script under a lock and reports failures with message boxes.
 */
using System;
using System.Windows.Forms;
using Mtasc;
using static Mtasc.Mt;
using System.Threading;
using System.Globalization;
using System.Diagnostics;

namespace MtConfig
{
    static class Program
    {
        internal static CultureInfo m_CultureE = CultureInfo.CreateSpecificCulture("en-US");
        internal static CultureInfo m_CultureG = CultureInfo.CreateSpecificCulture("de-DE");
        internal static CultureInfo m_CultureF = CultureInfo.CreateSpecificCulture("fr-FR");
        internal static CultureInfo m_CultureS = CultureInfo.CreateSpecificCulture("es-ES");

        internal static TraceSwitch appSwitch = new TraceSwitch("mySwitch", "Switch in config file");


        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Only the UI culture is set, which affects resource lookup; number and date
            // formatting keep the thread's CurrentCulture.
            Thread.CurrentThread.CurrentUICulture = m_CultureG;
            appSwitch.Level = TraceLevel.Verbose;
            try
            {
                if (Init())
                    Application.Run(new Form1());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs even when Init returned false or threw, so MtClose is called whether or not
                // Mt.Init succeeded.
                Mt.MtClose();
                Trace.Flush();
            }
        }

        public unsafe static bool Init()
        {
            try
            {
                Process currentProcess = Process.GetCurrentProcess();
                // More than one process with this name means another instance is already running,
                // so startup stops; an exception while querying processes also returns false.
                if (Process.GetProcessesByName(currentProcess.ProcessName).Length > 1)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            if (!Mt.CheckFiles())
                return false;

            CMtAppProp appProp;

            appProp = new CMtAppProp();
            appProp.drvMode = (short)DRVMODE.enginePrio;
            appProp.execMode = (short)EXECMODE.allFuncIn1drv;
            appProp.g3Mode = (short)G3MODE.shBuf;
            appProp.peekMode = (short)PEEKMODE.transportPrio;
            appProp.traceMode = (short)TRACEMODE.mixed;

            appProp.useDelegates = (short)USEDELEGATES.delegates;
            appProp.msgBoxStyle = 4096u;

            // The caller handed to Mt.Init ignores all its arguments and returns 0.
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


            mtRet = Mt.ExecLock("fcallP MtApp.path & \"/AppInit.ts\"");
            // Only a positive result aborts startup; zero and negative values let the form run.
            if (mtRet > 0)
            {
                Mt.MsgBox("Closing MtTrace");
                return false;
            }

            return true;
        }
    }
}
