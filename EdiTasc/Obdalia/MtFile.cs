/*
 * Holds a file path and type, and on construction writes both into agent agIndex via two locked
 * command strings.
 */
using System;
using System.IO;
using Mtasc;

namespace Obdalia
{
    public class MtFile
    {
        private FileInfo finfo;
        public String fpath { get { return finfo.FullName; } }
        public String fdirectory { get { return finfo.Directory.FullName; } }

        private MtFileType ftypeRaw;
        public MtFileType ftype { get { return ftypeRaw; } }

        public String title { get { return finfo.Name; } }

        public MtFile(String fpath, MtFileType ftype, int agIndex)
        {
            // Undefined is rejected before anything is stored or sent.
            if (ftype == MtFileType.Undefined) throw new Exception("Illegal File Type");
            finfo = new FileInfo(fpath);
            ftypeRaw = ftype;

            Mt.ExecLock("AppAg[" + agIndex + "].xMgr.file = &(\"" + Mt.InsBsqDupBs(fpath) + "\")");
            // The type is sent as its integer, so enum order matters; Mtasc sends 1.
            Mt.ExecLock("AppAg[" + agIndex + "].xMgr.fileType = " + (int)ftype);
        }

        public enum MtFileType { Undefined, Mtasc, GCode, HPGL, NCP, UserControl, MAX };
    }
}
