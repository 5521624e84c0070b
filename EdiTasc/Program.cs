/*
 * Starts a Windows Forms application that first initialises the Mt engine from up to three
 * command-line arguments: driver mode, trace mode, and an argument for the startup script. It then
 * opens either a main form or a single group form, depending on CAppAg.agN. While running, the
 * engine calls back into MtDelegateCaller to print, show message boxes or pump UI messages. On
 * exit, CAppAg, the application and the engine are shut down in that order.
 */
using Mtasc;
using Obdalia;
using System;
using System.Windows.Forms;

namespace EdiTasc {
   static class Program {
      public static System.Globalization.CultureInfo CI;
      /// <summary>
      /// "M" selects enginePrio and "S" selects sharedMode; any other value selects driverPrio.
      /// </summary>
      static string MtdrvMode="M";
      /// <summary>
      /// Must be "M", "S" or "0"; any other value makes InitMt show an error and return false.
      /// </summary>
      static string TraceMode="M";
      /// <summary>
      /// Inserted between quotes as the argument of the AppInit.ts call in InitMt.
      /// </summary>
      static string AppArg="";
      static FormEtMain frmEtMain=null;
      static FormAxGroup frmAG=null;

      [STAThread]
      static void Main(string[] args) {
         Application.EnableVisualStyles();
         Application.SetCompatibleTextRenderingDefault(false);

        // Fixed UI culture, independent of the machine's regional settings
         CI=new System.Globalization.CultureInfo("en-US");
         System.Threading.Thread.CurrentThread.CurrentUICulture=Program.CI;

        if (args.Length>=1) MtdrvMode=args[0];
        if (args.Length>=2) TraceMode=args[1];
        if (args.Length>=3) AppArg=args[2];
        if (InitMt() ) {
           CAppAg.GlobalInit();
           // More than one group opens FormEtMain; otherwise a FormAxGroup for index 0 is run.
           if (CAppAg.agN>1) {
              frmEtMain=new FormEtMain();
              Application.Run(frmEtMain);
           }
           else {
              frmAG=new FormAxGroup(0);
              Application.Run(frmAG);
              }
           // Runs only after the form's message loop has returned.
           CAppAg.Exit();
           Application.Exit();
           Mt.MtClose();
           }
        }
        
      /// <summary>
      /// Returns false as soon as any step fails. If the init script reports a positive result, it
      /// also runs AutoExit.ts and closes the engine first.
      /// </summary>
      static unsafe bool InitMt() {
         try {
            var pr=System.Diagnostics.Process.GetCurrentProcess();
            // Any exception thrown while querying processes aborts startup.
            int nr=System.Diagnostics.Process.GetProcessesByName(Application.ProductName).Length;
            }
         catch {
            return false;
            }
         if (!Mt.CheckFiles() ) return false; 
         Mt.CMtAppProp t=new Mt.CMtAppProp();
         if (MtdrvMode=="M") t.drvMode=(short)Mt.DRVMODE.enginePrio;
         else if (MtdrvMode=="S") t.drvMode=(short)Mt.DRVMODE.sharedMode;
         else t.drvMode=(short)Mt.DRVMODE.driverPrio;
         t.execMode=(short)Mt.EXECMODE.allFuncIn1drv;
         t.g3Mode=(short)Mt.G3MODE.shBuf;
         t.peekMode=(short)Mt.PEEKMODE.transportPrio;
         if (TraceMode=="M") t.traceMode=(short)Mt.TRACEMODE.mixed;
         else if (TraceMode=="S") t.traceMode=(short)Mt.TRACEMODE.usart;
         else if (TraceMode=="0") t.traceMode=(short)Mt.TRACEMODE.none;
         else {
            MessageBox.Show("Illegal TraceMode");
            return false;
            }
         t.useDelegates=(short)Mt.USEDELEGATES.delegates;
         t.msgBoxStyle=0x1000; // MB_SYSTEMMODAL
         var mtAppPath=Application.StartupPath;
         // Stored in Mt.CAppDelegatesCaller and handed to Mt.Init, so engine callbacks reach
         // MtDelegateCaller with a copy of the by-ref data.
         Mt.CAppDelegatesCaller=(ref Mt.CAppDelegatesData da, Mt.DCallerType fType, int nobj, Mt.MtObjectHandle** oh) => MtDelegateCaller(da, fType, nobj, oh);
         var r=Mt.Init(mtAppPath, Application.ProductName, ref t, Mt.CAppDelegatesCaller);
         // Any non-zero code from Mt.Init is shown to the user and stops startup.
         if (r!=0) {
            MessageBox.Show("Calling MtInit returned Error "+r);
            return false;
         }
         // Any platform string other than "linux" is treated as windows.
         if (Mt.ReadString("MtApp.platform")=="linux") Mt.platform=Mt.AppPlatform.linux;
         else Mt.platform=Mt.AppPlatform.windows;
         r=Mt.ExecLock("fcallP (MtApp.path & \"/AppInit.ts\")\""+AppArg+"\"");
         // Only a positive result aborts; zero or a negative result lets startup continue.
         if (r>0) {
            Mt.MsgBox("Closing EdiTasc");
            Mt.Exec("fcall MtApp.path & \"/AutoExit.ts\";");
            Mt.MtClose();
            return false;
         }
         return true;
         }
      /// <summary>
      /// Wraps each handle in an MtObject, then dispatches on fType. It returns 0 when done, 1 for
      /// OK or Yes, 2 for Cancel or No, and -1 after an exception or for an unhandled callback
      /// type.
      /// </summary>
      public static unsafe int MtDelegateCaller(Mt.CAppDelegatesData da, Mt.DCallerType fType, int nobj, Mt.MtObjectHandle** ohptr) {
         var mo=new Mt.MtObject[nobj];
         if (ohptr!=null) for (var i=0; i<nobj; i++) mo[i]=new Mt.MtObject(*ohptr[i]);
         try {
            switch (fType) {
               case Mt.DCallerType.print:
                  if (nobj<1) throw new Mt.MtascException("Illegal Args for print");
                  // A non-negative agId goes straight to that group's form; otherwise printing is
                  // marshalled onto the main form's UI thread with Invoke.
                  if (da.agId>=0) {
                     CAppAg.GetAg(da.agId).frmAG.print(mo[0]);
                     }
                  else frmEtMain.Invoke( (MethodInvoker)delegate { frmEtMain.Print(mo[0]); });
                  return 0;
               case Mt.DCallerType.messageBox:
                  if (nobj<1) throw new Mt.MtascException("Illegal Args for messageBox");
                  MessageBoxButtons mbb;
                  // Unknown fIndex values fall back to a plain OK button.
                  if (da.fIndex==(int)Mt.MsgBoxType.okCancel) mbb=MessageBoxButtons.OKCancel;
                  else if (da.fIndex==(int)Mt.MsgBoxType.yesNo) mbb=MessageBoxButtons.YesNo;
                  else if (da.fIndex==(int)Mt.MsgBoxType.yesNoCancel) mbb=MessageBoxButtons.YesNoCancel;
                  else mbb=MessageBoxButtons.OK;
                  var dr = MessageBox.Show(mo[0].ToString(0), "EdiTasc",mbb);
                  if (dr==DialogResult.OK || dr == DialogResult.Yes) return 1;
                  if (dr==DialogResult.Cancel || dr == DialogResult.No) return 2;
                  return 0;
               case Mt.DCallerType.doEvents:
                  Application.DoEvents();
                  return 0;
            }
         }         
         catch (Mt.MtascException e) { MessageBox.Show(e.Message); }
         catch { MessageBox.Show("Unhandles Exception in MtDelegateCaller()"); }
         // Reached after an exception has been shown, or when fType matches no case.
         return -1;
         }
      }
   }
