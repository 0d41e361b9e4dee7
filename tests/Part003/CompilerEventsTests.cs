/*
 * Tests that messages fired on a Compiler reach delegates attached through the two event
 * providers, for both the three-argument core event and the six-argument project event. Each test
 * builds a fresh Compiler and wraps it in a provider. It attaches handlers either through the
 * event interface or through the provider's add_ and remove_ methods, then fires a message and
 * checks which handlers ran. SinkCount on the compiler, keyed by the event interface type, shows
 * how many sinks are still registered after a removal or Dispose.
 */
using System.Collections.Generic;
using ObdaLia;
using Xunit;
using Compiler = CompilerStandIn.Compiler;

namespace Tests.Part003
{
    public class CompilerEventsTests
    {
        [Fact]
        public void CoreMessageReachesHandlerSubscribedThroughEventInterface()
        {
            var compiler = new Compiler();
            _IExCompilerCoreEvents_Event events = new _IExCompilerCoreEvents_EventProvider(compiler);
            var got = new List<string>();
            // Concatenation joins the three arguments with commas, so firing (3, 17, "undefined
            // label") records exactly "3,17,undefined label".
            events.OnCompilerMessage += (type, param, text) => got.Add(type + "," + param + "," + text);

            compiler.FireCompilerMessage(3, 17, "undefined label");

            Assert.Equal(new[] { "3,17,undefined label" }, got);
        }

        [Fact]
        public void ProjectMessageReachesHandlerSubscribedThroughEventInterface()
        {
            var compiler = new Compiler();
            _IExProjectCompilerEvents_Event events = new _IExProjectCompilerEvents_EventProvider(compiler);
            var got = new List<string>();
            events.OnCompilerMessage += (file, row, col, error, text, source) =>
                got.Add(string.Join(",", file, row, col, error, text, source));

            // The assert's joined string checks each of the six arguments by position, so a
            // handler receiving them in a different order would fail.
            compiler.FireProjectMessage(2, 40, 5, 1001, "Main.gcs", "syntax error");

            Assert.Equal(new[] { "2,40,5,1001,Main.gcs,syntax error" }, got);
        }

        [Fact]
        public void CoreRemovingOneOfTwoHandlersLeavesTheOtherReceiving()
        {
            var compiler = new Compiler();
            var provider = new _IExCompilerCoreEvents_EventProvider(compiler);
            int first = 0, second = 0;
            _IExCompilerCoreEvents_OnCompilerMessageEventHandler one = (t, p, m) => first++;
            _IExCompilerCoreEvents_OnCompilerMessageEventHandler two = (t, p, m) => second++;
            provider.add_OnCompilerMessage(one);
            provider.add_OnCompilerMessage(two);

            // Removing one of two handlers must leave exactly one registered core sink, which the
            // SinkCount assert checks beyond the counters.
            provider.remove_OnCompilerMessage(one);
            compiler.FireCompilerMessage(0, 0, "done");

            Assert.Equal(0, first);
            Assert.Equal(1, second);
            Assert.Equal(1, compiler.SinkCount(typeof(_IExCompilerCoreEvents)));
        }

        [Fact]
        public void ProjectRemovingOneOfTwoHandlersLeavesTheOtherReceiving()
        {
            var compiler = new Compiler();
            var provider = new _IExProjectCompilerEvents_EventProvider(compiler);
            int first = 0, second = 0;
            _IExProjectCompilerEvents_OnCompilerMessageEventHandler one = (f, r, c, e, m, s) => first++;
            _IExProjectCompilerEvents_OnCompilerMessageEventHandler two = (f, r, c, e, m, s) => second++;
            provider.add_OnCompilerMessage(one);
            provider.add_OnCompilerMessage(two);

            provider.remove_OnCompilerMessage(two);
            compiler.FireProjectMessage(1, 1, 1, 0, "A.gcs", "warning");

            Assert.Equal(1, first);
            Assert.Equal(0, second);
        }

        [Fact]
        public void DisposeUnadvisesEverySink()
        {
            var compiler = new Compiler();
            var provider = new _IExProjectCompilerEvents_EventProvider(compiler);
            int calls = 0;
            provider.add_OnCompilerMessage((f, r, c, e, m, s) => calls++);
            provider.add_OnCompilerMessage((f, r, c, e, m, s) => calls++);

            // Dispose runs after both handlers are attached, so firing afterwards must reach
            // neither, and the compiler must report no project sinks left.
            provider.Dispose();
            compiler.FireProjectMessage(1, 1, 1, 0, "A.gcs", "late");

            Assert.Equal(0, calls);
            Assert.Equal(0, compiler.SinkCount(typeof(_IExProjectCompilerEvents)));
        }
    }
}
