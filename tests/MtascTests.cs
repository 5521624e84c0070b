/*
 * Runs xUnit tests of the Mt wrapper against the test engine, which Engine.Init resets before each
 * test. The tests check the status codes from the Exec calls and typed reads with their type
 * errors. They also cover Smc calls with and without a MessageAppend sink, MtBinding tag round
 * trips, message box callbacks and the remote wrappers that take a one-letter target.
 */
using System;
using System.Collections.Generic;
using Mtasc;
using Xunit;

namespace Tests
{
    public class MtascTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test.
        /// MsgBoxReachesCallbackWithText expects its call at Engine.Calls[0], so Init must leave
        /// that log empty.
        /// </summary>
        public MtascTests() { Engine.Init(); }

        [Fact]
        public void InitReadsMessageBoxValuesFromEngine()
        {
            Assert.Equal(new[] { 0, 1, 4, 3 }, new[] { Mt.MB_OK, Mt.MB_OKCANCEL, Mt.MB_YESNO, Mt.MB_YESNOCANCEL });
            Assert.Equal(Gui.Bin, Mt.ReadString("MtApp.path"));
        }

        [Fact]
        public void ExecSetsErrorFlagOnFailure()
        {
            Assert.Equal(0, Mt.ExecLock("a.b = 7; a.c = a.b + 1"));
            Assert.Equal(8, Mt.ReadInt("a.c"));
            // ExecLock reports failure as exactly 1, while Exec is only required to return
            // something other than 0.
            Assert.Equal(1, Mt.ExecLock("a.d = undefinedName"));
            Assert.NotEqual(0, Mt.Exec("a.d = undefinedName"));
            Assert.Equal(0, Mt.ExecFmt("a.e = {0}", 1.5));
            Assert.Equal(1.5, Mt.ReadDouble("a.e"));
        }

        [Fact]
        public void TypedReadsAndWrongType()
        {
            Mt.Exec("v.d = array 3 1.5 -2.0; v.i = array 2 7 8; v.s = &(\"t\" & 42); v.n = 5");
            var d = Mt.ReadObject("v.d");
            // The array has three slots but only two values are given, so the expected result
            // repeats the last one: 1.5, -2.0, -2.0.
            Assert.Equal(new object[] { 1.5, -2.0, -2.0 }, d.GetArray());
            Assert.Equal(8, Mt.ReadObject("v.i").int32(1));
            Assert.Equal("t42", Mt.ReadString("v.s"));
            // A missing member reads as 0 instead of throwing.
            Assert.Equal(0, Mt.ReadInt("v.missing"));
            Assert.Equal(5L, Mt.ReadInt64("v.n"));
            Assert.Equal("Illegal Data Type", Assert.Throws<Exception>(() => Mt.ReadInt("v.s")).Message);
            // An int member read as double throws, so reads do not convert between numeric types.
            Assert.Throws<Exception>(() => Mt.ReadDouble("v.n"));
            Assert.Equal("2.50", Mt.DataReadFmt("2.5", "F2"));
        }

        [Fact]
        public void SmcCallsGiveValueOrError()
        {
            Mt.Exec("w.x = 3");
            Assert.Equal(4, Mt.SmcDataRead("w.x + 1").int32());
            Mt.SmcExec("w.y = w.x * 2");
            Assert.Equal(6, Mt.ReadInt("w.y"));
            // _Mt2Xml returns no value, so the read gives null, but it still assigns w.y into
            // w.saved as a side effect.
            Assert.Null(Mt.SmcDataRead("w.saved._Mt2Xml w.y"));
            Assert.Equal(6, Mt.ReadInt("w.saved"));

            // The error text quotes the failing statement, and the engine also gets a messageBox
            // call with that text.
            Assert.Contains("'w.z = nothing'", Assert.Throws<Exception>(() => Mt.SmcExec("w.z = nothing")).Message);
            Assert.Throws<Exception>(() => Mt.SmcDataRead("w.z = nothing"));
            Assert.Contains(Engine.Calls, c => c.type == Mt.DCallerType.messageBox && c.text.Contains("w.z = nothing"));

            var messages = new List<string>();
            // With a sink set, Smc errors go to it instead of throwing: SmcExec returns normally,
            // SmcDataRead gives null, and each failure adds one message.
            Mt.MessageAppend = messages.Add;
            Mt.SmcExec("w.z = nothing");
            Assert.Null(Mt.SmcDataRead("w.z = nothing"));
            Assert.Equal(2, messages.Count);
            Assert.Equal(6, Mt.SmcDataRead("w.y").int32());
        }

        [Fact]
        public void BindingWritesAndReadsTaggedMember()
        {
            Mt.Exec("o.speed = 0.0");
            // The tag holds a type, a format and a member name. With F2, writing 12.345 reads back
            // as "12.35".
            var b = new MtBinding("double F2 speed");
            b.writeToMt("o", "12.345");
            Assert.Equal("12.35", b.readFromMt("o"));
            var s = new MtBinding("string x label");
            s.writeToMt("o", "a \"q\"");
            Assert.Equal("a \"q\"", s.readFromMt("o"));
            // Also writes 3 and then returns the same binding, so readFromMt can be chained.
            Assert.Equal("3", new MtBinding("int x n").Also(i => i.writeToMt("o", "3")).readFromMt("o"));
        }

        [Fact]
        public void MsgBoxReachesCallbackWithText()
        {
            Mt.MsgBox("Hello \"you\"");
            // The callback gets the type, -1, the button set and the unchanged text, quotes
            // included.
            Assert.Equal((Mt.DCallerType.messageBox, -1, Mt.MB_OK, "Hello \"you\""), Engine.Calls[0]);
        }

        [Fact]
        public void RemoteWrappersRunThroughRcall()
        {
            Mt.Exec("r.v = 2.5; r.s = \"x\"");
            Assert.Equal(2.5, Mt.ReadDoubleR('C', "r.v"));
            Assert.Equal("x", Mt.ReadStringR('C', "r.s"));
            Assert.Equal(0, Mt.ExecR('C', "r.i = 9"));
            Assert.Equal(9, Mt.ReadIntR('C', "r.i"));
            Assert.Equal(1, Mt.ExecR('C', "r.i = nothing"));
            Assert.Equal(9, Mt.ReadObjectR('M', "r.i").int32());
        }
    }

    static class TestExt
    {
        /// <summary>
        /// Calls the action on x and returns x itself, which lets a setup step sit inside an
        /// expression.
        /// </summary>
        public static T Also<T>(this T x, Action<T> a) { a(x); return x; }
    }
}
