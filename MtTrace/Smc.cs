using System.Windows.Forms;
using Mtasc;

namespace MtTrace
{
    /// <summary>
    /// Type code of a reference variable, as the engine reports it in MtObject.type.
    /// </summary>
    static class VarType
    {
        public const Mt.MtObject.MtType TSMC_REFERENCE = (Mt.MtObject.MtType)(1 << 21);
    }

    /// <summary>
    /// Calls into the master script through the engine's smc object: each command runs with
    /// "smc.get", its result lands in smc.obj, and the debugger of thread i is dbg[i].
    /// </summary>
    static class Smc
    {
        static int varThread;

        /// <summary>
        /// Runs cmd under the smc lock and returns the size of its result (0 for a plain value),
        /// or -1 on an error. With keepLock the lock stays until Unlock.
        /// </summary>
        public static int ExecLock(string cmd, bool keepLock)
        {
            Mt.Exec("smc.lock; smc.get \"" + Mt.InsBsqDupBs(cmd) + "\";");
            int type = Mt.ReadInt("smc.objType");
            Mt.MtObject o = Mt.ReadObject("smc.obj");
            if (!keepLock) Unlock();
            if (type == -1) return -1;
            return o == null ? 0 : o.arySize;
        }

        public static void Unlock()
        {
            Mt.Exec("smc.unlock;");
        }

        public static int GetInt(string expr)
        {
            ExecLock(expr, false);
            return MtrMain.GetMtInt("smc.obj", 0);
        }

        public static Mt.MtObject GetObject(string expr)
        {
            ExecLock(expr, false);
            return Mt.ReadObject("smc.obj") ?? new Mt.MtObject();
        }

        /// <summary>
        /// Tells dbg[thr] which variables its list vl holds: 0 global, 1 thread, 2 a sublevel of
        /// a call level, as the node or its parents say (none: -1).
        /// </summary>
        public static void SetVarCode(int thr, TreeNode nd)
        {
            varThread = thr;
            int code = -1, level = 0, subLevel = 0;
            while (nd != null && nd.Name != "Global" && nd.Name != "Thread" && nd.Name != "SubLevel") nd = nd.Parent;
            if (nd != null && nd.Name == "Global") code = 0;
            else if (nd != null && nd.Name == "Thread") code = 1;
            else if (nd != null && nd.Name == "SubLevel")
            {
                code = 2;
                subLevel = (int)nd.Tag;
                level = (int)nd.Parent.Tag;
            }
            ExecLock(string.Format("dbg[{0}].varCode = {1}; dbg[{0}].varLevel = {2}; dbg[{0}].varSubLevel = {3}", thr, code, level, subLevel), false);
        }

        public static int GetVarCount()
        {
            return ExecLock("(*dbg[" + varThread + "].vl)._getNames", false);
        }

        public static int GetLockState(int thr)
        {
            return GetInt("dbg[" + thr + "].MtLock");
        }

        public static string GetObjType(string path, int size)
        {
            int type = GetInt("(TypeOf " + path + ").type");
            return "Type: " + (Mt.MtObject.MtType)type + (size > 0 ? "[" + size + "]" : "");
        }
    }
}
