/*
 * Clears Calls, then initialises the Mtasc engine from Bin with a callback that records each call
 * and returns 1; Init must return 0.
 */
using System.Collections.Generic;
using Mtasc;
using Xunit;

namespace Tests
{
    /// <summary>Starts the engine (the stand-in in bin/) for the library tests and records its callbacks.</summary>
    static class Engine
    {
        public static List<(Mt.DCallerType type, int agId, int fIndex, string text)> Calls = new List<(Mt.DCallerType, int, int, string)>();

        public static unsafe void Init()
        {
            Calls.Clear();
            Mt.MessageAppend = null;
            var prop = new Mt.CMtAppProp();
            Mt.CAppDelegatesCaller = (ref Mt.CAppDelegatesData da, Mt.DCallerType t, int n, Mt.MtObjectHandle** oh) =>
            {
                // Only the first argument handle is read, turned into text with ToString(0).
                Calls.Add((t, da.agId, da.fIndex, new Mt.MtObject(*oh[0]).ToString(0)));
                return 1;
            };
            Assert.Equal(0, Mt.Init(Gui.Bin, "Tests", ref prop, Mt.CAppDelegatesCaller));
        }
    }
}
