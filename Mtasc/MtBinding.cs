/*
 * Binds one named member of an engine object to text. A spec string of type, format and member
 * name decides how values are parsed, formatted and written through ExecLock, or read back through
 * the typed Mt readers.
 */
using System;

namespace Mtasc
{
    public class MtBinding
    {
        public string dtype;
        public string fmt;
        public string mname;

        /// <summary>
        /// Needs at least three space-separated parts, e.g. "double F2 speed"; fewer throw
        /// IndexOutOfRangeException, and doubled spaces shift the parts.
        /// </summary>
        public MtBinding(string s)
        {
            string[] c = s.Split(' ');
            dtype = c[0];
            fmt = c[1];
            mname = c[2];
        }

        public void writeToMt(string oname, string data)
        {
            // Data is parsed before anything is sent, so a bad number throws FormatException;
            // "3.14159" with fmt F2 writes obj.speed = 3.14.
            if (dtype == "int") Mt.ExecLock(oname + "." + mname + " = " + int.Parse(data, Mt.ciFormat).ToString());
            else if (dtype == "double") Mt.ExecLock(oname + "." + mname + " = " + String.Format(Mt.ciFormat, "{0:" + fmt + "}", double.Parse(data, Mt.ciFormat)));
            else if (dtype == "string") Mt.ExecLock(oname + "." + mname + " = &(\"" + Mt.InsBsqDupBs(data) + "\")");
            else Mt.MsgBox("Illegal dtype in Tag");
        }

        public string readFromMt(string oname)
        {
            string s = "";
            if (dtype == "int") s = Mt.ReadInt(oname + "." + mname).ToString();
            else if (dtype == "double") s = Mt.ReadDouble(oname + "." + mname).ToString(fmt, Mt.ciFormat);
            else if (dtype == "string") s = Mt.ReadString("*" + oname + "." + mname);
            else Mt.MsgBox("Illegal dtype in Tag");
            return s;
        }
    }
}
