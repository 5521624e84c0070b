/*
 * Wraps the native Mtasc.dll engine for managed callers. Init starts the engine and caches its
 * message-box constants, Exec and its variants send command text, and the Read helpers fetch
 * values by command. Each Read helper goes through ReadObject, which locks a native object handle,
 * copies its value or array into an MtObject, then unlocks it; the typed readers then check type
 * and array size. User text enters commands only after InsBsqDupBs escapes it, and the smc helpers
 * run a command between smc.lock and smc.unlock, with SmcExec refusing to start while the shared
 * pSmcCount is nonzero. MtdCtrlLog keeps a controller handle locked for its lifetime and reads
 * trace samples into two pinned arrays.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Policy;

namespace Mtasc
{
    /// <summary>
    /// MTASC Server/Client Integration Class
    /// </summary>
    public class Mt
    {
        public enum AppPlatform
        {
            undefined = 0,
            windows = 1,
            linux = 2,
        }
        /// <summary>
        /// Stays undefined unless the host sets it; GetLocText re-decodes localized text only when
        /// this is windows.
        /// </summary>
        public static AppPlatform platform = AppPlatform.undefined;
        public delegate void D_MessageAppend(string text);
        /// <summary>
        /// When set, SmcExec and SmcDataRead pass their error text here and return, instead of
        /// throwing or showing a message box.
        /// </summary>
        public static D_MessageAppend MessageAppend = null;

        /// <summary>
        /// Invariant culture for formatting and parsing, so ExecFmt("x = {0}", 1.5) sends "x = 1.5"
        /// on any locale; MtBinding also parses and formats with it.
        /// </summary>
        public static System.Globalization.CultureInfo ciFormat = System.Globalization.CultureInfo.InvariantCulture;

        // Application properties

        // Engine modes passed in CMtAppProp
        public enum DRVMODE { driverPrio = 0, enginePrio = 1, sharedMode = 2 }
        /// <summary>
        /// These enums name values for the matching short fields of CMtAppProp, which stores them
        /// as short, so a cast is needed when filling the struct.
        /// </summary>
        public enum EXECMODE { allFuncIn1drv = 0 }
        public enum G3MODE { shBuf = 0 }
        public enum PEEKMODE { transportPrio = 1 }
        public enum TRACEMODE { none = 0, mixed = 1, usart = 2 }
        public enum USEDELEGATES { delegates = 1 }
        /// <summary>
        /// The engine's MB_* values, as the messageBox callback gets them in fIndex.
        /// </summary>
        public enum MsgBoxType { ok = 0, okCancel = 1, yesNoCancel = 3, yesNo = 4 }

        /// <summary>
        /// Zero until Init succeeds, then read from the engine's MB_* names, so nothing should rely
        /// on these before Init.
        /// </summary>
        public static int MB_OK = 0;
        public static int MB_OKCANCEL = 0;
        public static int MB_YESNO = 0;
        public static int MB_YESNOCANCEL = 0;

        // Mtasc communications

        public struct CAppDelegatesData
        {
            public int agId;     // === DID of group-object
            public int fIndex;   // index from from wf.addHobjMethod2 = Index of function-pointer
        }

        /// <summary>
        /// StdCall delegate the engine calls back through; fType selects the action and objh points
        /// to nobj object-handle pointers. The delegate instance must stay referenced from managed
        /// code as long as the engine can call it, or the garbage collector may reclaim it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public unsafe delegate int CAppDelegates_FuncType(
          ref CAppDelegatesData da,
          DCallerType fType,  // What to do!
          int nobj,
          MtObjectHandle** objh);
        public static CAppDelegates_FuncType CAppDelegatesCaller;

        /// <summary>
        /// Passed by reference to MtInit; as a C# struct it has sequential layout, so field order
        /// and types decide what the native side reads.
        /// </summary>
        public struct CMtAppProp
        {
            public short initialLang;
            public short drvMode;
            public short g3Mode;
            public short execMode;
            public short traceMode;
            public short peekMode;
            public short initStatus;
            public short useDelegates;

            public uint msgBoxStyle;
        }


        public enum DrvAccessMode
        {
            ReadOnly = 1,
            ReadWrite = 2,
        }

        /// <summary>
        /// Values the callback receives in fType; they are not consecutive, so they carry the
        /// engine's numbers rather than an ordinal.
        /// </summary>
        public enum DCallerType
        {
            print = 1,
            doEvents = 16,
            messageBox = 17,
            loadUserControl = 32,
        }

        /// <summary>
        /// excType lets ReadObject tell an undefined class apart from other errors; the
        /// constructors without a type default to errMtasc.
        /// </summary>
        public class MtascException : ApplicationException
        {
            public enum MtExceptionType
            {
                errMtasc = 1,
                undefClassDscr = 2
            }

            public MtExceptionType excType;

            public MtascException(string message)
                : base(message)
            {
                excType = MtExceptionType.errMtasc;
            }
            public MtascException(string message, MtExceptionType t)
                : base(message)
            {
                excType = t;
            }

            public MtascException(string message, Exception inner)
                : base(message, inner)
            {
                excType = MtExceptionType.errMtasc;
            }
        }

        /// <summary>
        /// Class definition of a MTASC object
        /// </summary>
        public class MtObject
        {
            /// <summary>
            /// Each member is a distinct bit, but the code compares types with == rather than
            /// masks, so one value names exactly one type; int64 sits at bit 27, above the others.
            /// </summary>
            public enum MtType
            {
                undef = (1 << 0),
                ci_func = (1 << 1),
                opr2 = (1 << 2),
                //=====================
                chr = (1 << 5),
                wrd = (1 << 6),
                dbl = (1 << 7),
                //=====================
                dwrd = (1 << 16),
                int64 = (1 << 27),
                macro = (1 << 17),
                obj = (1 << 18),
                classDscr = (1 << 19),
                classObj = (1 << 20),
                string_t = (1 << 23),
                classContainer = (1 << 22),
            }
            public MtType type;
            /// <summary>
            /// 0 means a scalar in o; a positive count means an array, except for string_t, where o
            /// ends up as one string.
            /// </summary>
            public int arySize;

            //
            // The following variable stores the object data
            // The o-var can contain values of
            // typeof(long/int/double/string) (if arySize == 0)
            // or an array of long/int/double (if arySize > 0).
            //
            private object o;

            // Use this c'tor if you want to fill the object manually
            // This C'Tor is necessary if the object contains a profile/class (of undef type at this point)
            public MtObject() { }

            // Use this c'tor to read an object from memory
            public MtObject(MtObjectHandle oh)
            {
                // Type and size are copied first; every branch below reads through MtObjReadData
                // on this handle, which the caller keeps locked during construction.
                type = oh.type;
                arySize = oh.arySize;

                long pLong = 0;
                double pDouble = 0.0;
                int strReturnedSize = 0;

                // Array path: dbl reads each element's double, string_t reads the whole text in
                // one call, and the rest read each element's long.
                if (oh.arySize > 0)
                {
                    o = new object[oh.arySize];

                    // Read Double & String optimized

                    if (type == MtType.dbl)
                    {
                        object[] oArray = GetArray();
                        for (int i = 0; i < oh.arySize; i++)
                        {
                            MtObjReadData(ref oh, i, ref pLong, ref pDouble, null, 0, ref strReturnedSize);
                            oArray[i] = pDouble;
                        }
                    }
                    else if (type == MtType.string_t)
                    {
                        // Index -1 with arySize as the buffer size reads the whole string at once;
                        // o is then replaced by a string, so GetArray must not be used for
                        // string_t.
                        StringBuilder sb = new StringBuilder(oh.arySize);

                        MtObjReadData(ref oh, -1, ref pLong, ref pDouble, sb, oh.arySize, ref strReturnedSize);

                        byte[] strUTF8 = Encoding.UTF8.GetBytes(sb.ToString());
                        o = Encoding.UTF8.GetString(strUTF8);
                    }
                    else
                    {
                        object[] oArray = GetArray();
                        for (int i = 0; i < oh.arySize; i++)
                        {
                            MtObjReadData(ref oh, i, ref pLong, ref pDouble, null, 0, ref strReturnedSize);

                            // chr, wrd and dwrd are narrowed from long to int; int64 keeps the
                            // long; any other type leaves a null element.
                            if (type == MtType.dwrd || type == MtType.wrd || type == MtType.chr) oArray[i] = (int)pLong;
                            else if (type == MtType.int64) oArray[i] = pLong;
                            else oArray[i] = null;
                        }
                    }
                }
                else
                {
                    // Scalar path: both branches read index 0 and replace this placeholder, so o
                    // ends as a boxed double, int, long or null.
                    o = new object();

                    // Read Double optimized

                    if (type == MtType.dbl)
                    {
                        MtObjReadData(ref oh, 0, ref pLong, ref pDouble, null, 0, ref strReturnedSize);
                        o = pDouble;
                    }
                    else
                    {
                        MtObjReadData(ref oh, 0, ref pLong, ref pDouble, null, 0, ref strReturnedSize);

                        if (type == MtType.dwrd || type == MtType.wrd || type == MtType.chr) o = (int)pLong;
                        else if (type == MtType.int64) o = pLong;
                        else o = null;
                    }
                }
            }

            // All Read-Methods
            public object[] GetArray() { return (object[])o; }
            /// <summary>
            /// With the default -1 the scalar is unboxed; any other value indexes the array.
            /// Unboxing to the wrong type throws InvalidCastException, so use the accessor that
            /// matches type: dbl, int32 for chr/wrd/dwrd, int64 for int64.
            /// </summary>
            public double dbl(int i = -1)
            {
                if (i == -1) return (double)o;
                else return (double)((object[])o)[i];
            }
            public int int32(int i = -1)
            {
                if (i == -1) return (int)o;
                else return (int)((object[])o)[i];
            }
            /// <summary>
            /// int64 values are stored as long and chr/wrd/dwrd as int, so each must be read with
            /// its own accessor; ReadInt64 makes that choice.
            /// </summary>
            public Int64 int64(int i = -1)
            {
                if (i == -1) return (Int64)o;
                else return (Int64)((object[])o)[i];
            }

            /// <summary>
            /// Scalars and strings ignore i. Doubles print with three decimals in invariant
            /// culture, so 2.5 gives "2.500"; any failure, such as a null value or an index out of
            /// range, yields "". A call with no argument, as in ReadString, binds here with i = 0,
            /// because C# drops the inherited object.ToString when a derived method applies.
            /// </summary>
            public string ToString(int i = 0)
            {
                try
                {
                    object o2;
                    if (arySize == 0 || type == MtType.string_t) o2 = o; else o2 = ((object[])o)[i];

                    if (type == MtType.dbl)
                    {
                        Double d = (Double)o2;
                        return d.ToString("F3", System.Globalization.CultureInfo.InvariantCulture);
                    }

                    return o2.ToString();
                }
                catch
                {
                    return "";
                }
            }

            /// <summary>
            /// Returns the raw boxed value, array or string, which DataReadFmt and SmcDataReadFmt
            /// hand to String.Format.
            /// </summary>
            public object GetData() { return o; }
        }


        /// <summary>
        /// Holds a locked handle on the named controller from construction until Close or
        /// finalization, and collects trace samples into two arrays of the given size.
        /// </summary>
        public class MtdCtrlLog
        {
            /// <summary>
            /// Wrap length of the native trace index: TraceRead adds it when the new index is below
            /// the previous one.
            /// </summary>
            const int TraceBufferSize = 256;

            public enum DataType
            {
                NONE = 0,
                ACD = 1,
                ACR = 2,
                DACDR = 3,
                SPEED = 4,
            }


            private MtObjectHandle pMtdrv;

            /// <summary>
            /// iSrc is the index returned by the last new-data read and iSrcPrv the one before it;
            /// both start at 0.
            /// </summary>
            private int iSrc;
            private int iSrcPrv;

            public double[] dblData0;
            public double[] dblData1;

            /// <summary>
            /// Create a Logger for a MTD controller (e.g. MTDCtrl, MTDCtrlL, ...)
            /// </summary>
            /// <param name="size">Size of the log-vector</param>
            /// <param name="nameMtdrv">MTD controller name, e.g. MTDCtrl, MTDCtrlGantry, ...</param>
            public MtdCtrlLog(int size, string nameMtdrv)
            {
                Mt.MtObjGetAndLock(nameMtdrv, ref pMtdrv);

                dblData0 = new double[size];
                dblData1 = new double[size];
            }

            public void Close()
            {
                // A non-null dblData0 marks the handle as still locked, so a second Close, or the
                // finalizer after Close, does not unlock again.
                if (dblData0 != null)
                {
                    dblData0 = null;
                    dblData1 = null;
                    Mt.MtObjUnlock(ref pMtdrv);
                }
            }
            /// <summary>
            /// Releases the lock if the caller never called Close; the garbage collector decides
            /// when this runs.
            /// </summary>
            ~MtdCtrlLog()
            {
                Close();
            }

            /// <summary>
            /// Read logging vector data
            /// </summary>
            /// <param name="type0">Data-Option Type of array[0]</param>
            /// <param name="type1">Data-Option Type of array[1]</param>
            /// <param name="lai">Look Aheat Index in MTD code</param>
            /// <param name="readNewFlag">true = read new data / false = read old data !!! read with 'false' can lead to invalid data</param>
            /// <returns></returns>
            public unsafe int TraceRead(DataType type0, DataType type1, int lai, bool readNewFlag)
            {
                int iDim;

                // Pinning keeps both arrays in place while the native code writes samples through
                // the pointers.
                fixed (double* pData0 = dblData0, pData1 = dblData1)
                {
                    // A new read remembers the old index and stores the one the engine returns; an
                    // old read passes the same previous index again and leaves both indices
                    // unchanged.
                    if (readNewFlag)
                    {
                        iSrcPrv = iSrc;
                        iSrc = Mt.MtdTraceRead(ref pMtdrv, (int)type0, (int)type1, iSrcPrv, lai, pData0, pData1, readNewFlag);
                    }
                    else
                    {
                        Mt.MtdTraceRead(ref pMtdrv, (int)type0, (int)type1, iSrcPrv, lai, pData0, pData1, readNewFlag);
                    }
                }

                // Counts samples between the two indices, wrapping at TraceBufferSize: iSrcPrv 250
                // and iSrc 10 give 10 - 250 + 256 = 16. A negative iSrcPrv yields 0, and an
                // old-data read returns the same count as the last new read.
                iDim = 0;
                if (iSrcPrv >= 0) iDim = iSrc - iSrcPrv;
                if (iDim < 0) iDim = iDim + TraceBufferSize;

                return iDim;
            }
        }

        /// <summary>
        /// Internal structure for loading objects from memory
        /// </summary>
        public struct MtObjectHandle
        {
            /// <summary>
            /// Filled by MtObjGetAndLock and passed back by reference to MtObjReadData and
            /// MtObjUnlock; sequential layout means field order and sizes must stay as they are,
            /// and the private fields are written only by the native side.
            /// </summary>
            public Int32 arySize;
            public MtObject.MtType type;
            public UInt64 mtAddr;
            private UInt64 buffer;
            private uint lockCnt;
        }

        /// <summary>
        /// TraceRead stores the return value as the new trace index.
        /// </summary>
        [DllImport("Mtasc.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe int MtdTraceRead(ref MtObjectHandle oh, int type0, int type1, int iSrcPrv, int lai, double* pData0, double* pData1, bool readNewFlag);

        /// <summary>
        /// Private entry point; callers use Init, which also loads the MB_* values after success.
        /// </summary>
        [DllImport("Mtasc.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int MtInit(
                [MarshalAs(UnmanagedType.LPStr)] string appPath,
                [MarshalAs(UnmanagedType.LPStr)] string appName,
                ref CMtAppProp appProp,
                [MarshalAs(UnmanagedType.FunctionPtr)] CAppDelegates_FuncType dCaller
        );

        [DllImport("Mtasc.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MtClose();

        [DllImport("Mtasc.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtExec([MarshalAs(UnmanagedType.LPStr)] string cmd);

        [DllImport("Mtasc.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtGetErrFlag();

        /// <summary>
        /// ReadObject treats a return of 0 as no object and returns null.
        /// </summary>
        [DllImport("Mtasc.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtObjGetAndLock([MarshalAs(UnmanagedType.LPStr)] string cmd, ref MtObjectHandle oh);

        /// <summary>
        /// Index -1 with a buffer reads a string; otherwise the element at index comes back in
        /// pLong or pDouble.
        /// </summary>
        [DllImport("Mtasc.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MtObjReadData(ref MtObjectHandle oh, int index, ref Int64 pLong, ref double pDouble, [MarshalAs(UnmanagedType.LPStr)] StringBuilder str, int strBufferSize, ref int strReturnedSize);

        [DllImport("Mtasc.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MtObjUnlock(ref MtObjectHandle oh);



        /// ===========================================================

        /// <summary>
        /// Replace chars with duplicated backslashes and double quotes
        /// </summary>
        /// <param name="Txt"></param>
        /// <returns></returns>
        public static string InsBsqDupBs(string Txt)
        {
            // Backslashes are doubled before quotes are escaped, so the backslash added for a
            // quote is not doubled again: a"b\c becomes a\"b\\c, ready to sit inside a quoted
            // command argument.
            return Txt.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }


        /// <summary>
        /// Read an MTASC-object from MTASC-server
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static MtObject ReadObject(string cmd)
        {
            // Lock, copy, unlock: the handle stays locked only while MtObject copies the data out.
            MtObjectHandle oh = new MtObjectHandle();

            // Callers get null here, which the typed readers turn into 0 or "".
            if (MtObjGetAndLock(cmd, ref oh) == 0) return null;

            try
            {
                MtObject o = new MtObject(oh);
                MtObjUnlock(ref oh);
                return o;
            }

            catch (MtascException e)
            {
                // An MtascException is shown through the engine's message box and yields null;
                // other exceptions reach the caller.
                if (e.excType == MtascException.MtExceptionType.undefClassDscr) MsgBox("Undefined class: " + e.Message);
                else MsgBox(e.Message);
                return null;
            }
        }


        /// <summary>
        /// Read a Double-value from MTASC-server
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static double ReadDouble(string cmd)
        {
            MtObject o = ReadObject(cmd);
            // A missing object reads as 0, so it cannot be told apart from a stored 0.0; arrays
            // and other types throw.
            if (o == null) return 0;
            else if (o.type == MtObject.MtType.dbl && o.arySize == 0) return o.dbl();
            else throw new System.Exception("Illegal Data Type");
        }

        /// <summary>
        /// Read any MTASC-object (using a formatted cmd string)
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="par"></param>
        /// <returns></returns>
        public static MtObject ReadObjectFmt(string cmd, params object[] par)
        {
            // Invariant culture keeps numbers in the command dot-separated, so
            // ReadObjectFmt("a[{0}]", 3) reads "a[3]".
            return ReadObject(String.Format(ciFormat, cmd, par));
        }

        /// <summary>
        /// Read an Int-value from MTASC-server
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static int ReadInt(string cmd)
        {
            MtObject o = ReadObject(cmd);
            // Only scalar chr, wrd or dwrd values pass; int64 and arrays throw, and a missing
            // object reads as 0.
            if (o == null) return 0;
            else if ((o.type == MtObject.MtType.dwrd || o.type == MtObject.MtType.wrd || o.type == MtObject.MtType.chr) && o.arySize == 0) return o.int32();
            else throw new System.Exception("Illegal Data Type");
        }

        /// <summary>
        /// Read an Long-value from MTASC-server
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static Int64 ReadInt64(string cmd)
        {
            MtObject o = ReadObject(cmd);
            if (o == null) return 0;
            else if ((o.type == MtObject.MtType.int64 || o.type == MtObject.MtType.dwrd || o.type == MtObject.MtType.wrd || o.type == MtObject.MtType.chr) && o.arySize == 0) return o.type == MtObject.MtType.int64 ? o.int64() : o.int32();
            else throw new System.Exception("Illegal Data Type");
        }

        /// <summary>
        /// Read a String-value from MTASC-server
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ReadString(string cmd, bool returnEmptyIfUndefined = false)
        {
            MtObject o = ReadObject(cmd);
            // string_t returns its text through ToString; an undef object gives "" only when
            // returnEmptyIfUndefined is true and otherwise throws like any other type.
            if (o == null) return "";
            else if (o.type == MtObject.MtType.string_t) return o.ToString();
            else if (returnEmptyIfUndefined && o.type == MtObject.MtType.undef) return "";
            else throw new System.Exception("Illegal Data Type");
        }

        public static string DataReadFmt(string mtdata, string fp)
        {
            // fp is inserted into a composite format, so "F2" with 3.14159 gives "3.14".
            // An object the server does not find formats as "".
            return String.Format(ciFormat, "{0:" + fp + "}", ReadObject(mtdata)?.GetData());
        }

        /// <summary>
        /// Show MTD Messagebox
        /// </summary>
        /// <param name="text"></param>
        public static void MsgBox(string text)
        {
            string s;
            // A "<L>" prefix marks a localization key, so "<L>Err1" looks up "Err1" through
            // GetLocTextUtf8; other text is escaped so quotes and backslashes survive inside the
            // quoted argument.
            if (text.StartsWith("<L>")) s = GetLocTextUtf8(text.Substring(3));
            else s = InsBsqDupBs(text);
            Exec("MsgBox \"" + s + "\" MtApp.appName MB_OK");
        }


        /// ===========================================================




        /// <summary>
        /// Executes an MTASC smc-command blocking execution.
        /// Raise Exception if error occured in MTASC command.
        /// </summary>
        /// <param name="Cmd">MTASC command line</param>
        public static void SmcExec(string Cmd)
        {
            // A pSmcCount above 0 means an smc call is already between lock and unlock; SmcExec
            // refuses to nest and throws.
            if (pSmcCount > 0)
            {
                System.Diagnostics.Debug.WriteLine("Aufruf-Fehler im Smc-Zähler");
                throw new Exception("Internal Error 1 in SmcExec");
            }

            pSmcCount++;

            // The command is escaped and quoted for smc.get; its outcome is read through
            // smc.objType and smc.obj before smc.unlock.
            Exec("smc.lock; smc.get \"" + InsBsqDupBs(Cmd) + "\";");

            int rslt = ReadInt("smc.objType");

            // -1 signals an error whose text is in smc.obj. The lock is released and the counter
            // lowered before reporting, so later calls are not refused; with MessageAppend set the
            // error is only appended and the method returns.
            if (rslt == -1)
            {
                string s = ReadObject("smc.obj").ToString();

                Exec("smc.unlock;");
                pSmcCount--;
                if (MessageAppend != null)
                {
                    MessageAppend(System.Environment.NewLine + "MTASC-Fehler im Smc-Aufruf '" + Cmd + "': " + s);
                    return;
                }
                else
                {
                    throw new Exception("MTASC-Fehler im Smc-Aufruf '" + Cmd + "': " + s);
                }
            }
            // Every path that leaves normally must undo both the lock and the counter, or each
            // later SmcExec throws.
            Exec("smc.unlock;");
            pSmcCount--;
        }


        /// <summary>
        /// Executes an MTASC smc-command blocking execution.
        /// Show an MTASC message box if error occured in MTASC command.
        /// </summary>
        /// <param name="mtdata">MTASC command line</param>
        /// <returns>Returned object from MTASC command</returns>
        public static MtObject SmcDataRead(string mtdata)
        {
            // Unlike SmcExec, this does not refuse a nested call; it only counts.
            pSmcCount++;
            Exec("smc.lock; smc.get \"" + InsBsqDupBs(mtdata) + "\";");
            int rslt = ReadInt("smc.objType");
            MtObject o;
            // On error the text goes to MessageAppend with a null result, or, without a handler,
            // to a message box followed by an exception.
            if (rslt == -1)
            {
                string s = ReadObject("smc.obj").ToString();
                Exec("smc.unlock;");
                pSmcCount--;
                string errText = System.Environment.NewLine + "MTASC-Fehler im Smc-Aufruf '" + mtdata + "': " + s;
                if (MessageAppend != null)
                {
                    MessageAppend(errText);
                    return null;
                }
                else
                {
                    MsgBox(errText);
                    throw new Exception(errText);
                }
            }
            else if (rslt == -2)
            {
                o = ReadObject("smc.obj");
                Exec("smc.unlock;");
                pSmcCount--;
            }
            else
            {
                o = ReadObject("smc.obj");
                Exec("smc.unlock;");
                pSmcCount--;
            }
            return o;
        }


        /// <summary>
        /// Executes an MTASC smc-command blocking execution.
        /// </summary>
        /// <param name="mtdata">MTASC command line</param>
        /// <param name="fp">Format specifier for explicit returned type formating</param>
        /// <returns>Returned object from MTASC command in a formated string</returns>
        public static string SmcDataReadFmt(string mtdata, string fp, System.Globalization.CultureInfo ci)
        {
            // Formats the result with fp in the given culture, so fp "F2" and a stored 2.5 give
            // "2.50".
            return String.Format(ci, "{0:" + fp + "}", SmcDataRead(mtdata).GetData());
        }

        /// <summary>
        /// Shared by SmcExec and SmcDataRead to count calls between smc.lock and smc.unlock.
        /// </summary>
        static int pSmcCount = 0;

        /// <summary>
        /// This checking function is incompatible with the localization INI_function.
        /// </summary>
        /// <returns></returns>
        private static bool CheckApplications()
        {
            try
            {
                System.Diagnostics.Process prc = System.Diagnostics.Process.GetCurrentProcess();
                if (System.Diagnostics.Process.GetProcessesByName(prc.ProcessName).Length > 1)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public static bool CheckFiles()
        {
            return true;
        }

        /// <summary>
        /// Starts the engine, then on a 0 return reads the MB_* constants; these reads need the
        /// running engine, so they must follow MtInit. A nonzero return leaves them at 0.
        /// </summary>
        public static int Init(string appPath, string appName, ref CMtAppProp appProp, CAppDelegates_FuncType dCaller)
        {
            int ret = MtInit(appPath, appName, ref appProp, dCaller);
            if (ret == 0)
            {
                MB_OK = Mt.ReadInt("MB_OK");
                MB_OKCANCEL = Mt.ReadInt("MB_OKCANCEL");
                MB_YESNOCANCEL = Mt.ReadInt("MB_YESNOCANCEL");
                MB_YESNO = Mt.ReadInt("MB_YESNO");
            }
            return ret;
        }

        public static int Exec(string cmd)
        {
            // Returns MtExec's result unchanged; unlike ExecLock, it does not consult the error
            // flag.
            return MtExec(cmd);
        }
        public static int ExecLock(string cmd)
        {
            // Prefixes "@" to the command and ignores MtExec's result; the outcome comes from the
            // error flag, 1 if it is positive and 0 otherwise.
            MtExec("@" + cmd);
            if (MtGetErrFlag() > 0) return 1; else return 0;
        }
        public static int ExecFmt(string cmd, params object[] par)
        {
            // Formats with invariant culture before sending through ExecLock, so doubles always
            // use a dot.
            return ExecLock(String.Format(ciFormat, cmd, par));
        }

        private static string Utf8toString(string str)
        {
            // Takes the string's bytes in the system default encoding, converts them from UTF-8 to
            // UTF-16 and decodes the result; GetLocText uses this only on windows.
            byte[] ansiBytes = System.Text.Encoding.Default.GetBytes(str);
            ansiBytes = System.Text.Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.Unicode, ansiBytes);
            return System.Text.Encoding.Unicode.GetString(ansiBytes);
        }

        public static string GetLocText(string text)
        {
            // The escaped key goes into a getLocText command; a non-string result makes ReadString
            // throw.
            string s = Mt.ReadString("MtAppx.getLocText \"" + InsBsqDupBs(text) + "\"");
            // ReadString gives "" for a key the server does not know.
            if (s != "")
            {
                // Only windows re-decodes through Utf8toString; other platforms, and undefined,
                // return the server text as is.
                if (platform == AppPlatform.windows) return Utf8toString(s);
                else return s;
            }
            else
            {
                // A missing or empty text yields a placeholder naming the key instead of an empty
                // string.
                return "Localized Text '" + text + "' is missing";
            }
        }

        /// <summary>
        /// Same lookup as GetLocText without the re-decoding on any platform; MsgBox uses this
        /// form.
        /// </summary>
        public static string GetLocTextUtf8(string text)
        {
            string s = Mt.ReadString("MtAppx.getLocText \"" + InsBsqDupBs(text) + "\"");

            if (s != "")
            {
                return s;
            }
            else
            {
                return "Localized Text '" + text + "' is missing";
            }
        }

        /**************************************************************************
         * Remote access methods                                                  *
         **************************************************************************/
        public static MtObject ReadObjectR(int enetMode, string cmd)
        {
            // Mode 'C', compared as its char code, wraps the escaped command in rmc.rcall, so a.b
            // becomes rmc.rcall "a.b";. Any other mode passes cmd on unchanged.
            if (enetMode == 'C') cmd = "rmc.rcall \"" + InsBsqDupBs(cmd) + "\";";

            return ReadObject(cmd);
        }

        public static int ReadIntR(int enetMode, string cmd)
        {
            if (enetMode == 'C') cmd = "rmc.rcall \"" + InsBsqDupBs(cmd) + "\";";

            return ReadInt(cmd);
        }

        public static double ReadDoubleR(int enetMode, string cmd)
        {
            if (enetMode == 'C') cmd = "rmc.rcall \"" + InsBsqDupBs(cmd) + "\";";

            return ReadDouble(cmd);
        }

        public static string ReadStringR(int enetMode, string cmd, bool returnEmptyIfUndefined = false)
        {
            if (enetMode == 'C') cmd = "rmc.rcall \"" + InsBsqDupBs(cmd) + "\";";

            return ReadString(cmd, returnEmptyIfUndefined);
        }

        public static int ExecR(int enetMode, string cmd)
        {
            if (enetMode == 'C') cmd = "rmc.rcall \"" + InsBsqDupBs(cmd) + "\";";

            Exec(cmd);

            // As in ExecLock, the result comes from the error flag (1 or 0) rather than Exec's
            // return, but the command is sent without the "@" prefix.
            if (MtGetErrFlag() > 0) return 1; else return 0;
        }
    }
}
