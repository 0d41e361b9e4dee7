using DeviceCtrlLibrary;
using Xunit;

namespace Tests.Part001.Base
{
    /// <summary>
    /// How a panel reads a device reply: only a valid reply to the command asked is parsed, a
    /// single value is the trailing digits of the first line, fields follow the echo prefix.
    /// </summary>
    public class ReplyRulesTests
    {
        [Fact]
        public void SingleValueIsTrailingDigitsOfFirstLine()
        {
            RespEntry reply = new RespEntry(CmdName.Volume, "Vol045\r\nVol046", "Vol", true);

            Assert.Equal(new[] { "045" }, CmdUtility.ParseParams(reply, CmdName.Volume));
        }

        [Fact]
        public void ErrorReplyOrReplyToAnotherCommandIsNotParsed()
        {
            RespEntry error = new RespEntry(CmdName.Volume, "E10", "Vol", false);
            RespEntry other = new RespEntry(CmdName.Brightness, "Brt064", "Brt", true);

            Assert.False(error.IsValidResponse(CmdName.Volume));
            Assert.Null(CmdUtility.ParseParams(error, CmdName.Volume));
            Assert.Null(CmdUtility.ParseParams(other, CmdName.Volume));
        }

        [Fact]
        public void FieldsAreSplitAfterTheEchoPrefix()
        {
            RespEntry reply = new RespEntry(CmdName.EDIDEmulation, "EdidA2*17*3", "EdidA", true);

            Assert.Equal(new[] { "2", "17", "3" }, CmdUtility.ParseParams(reply, CmdName.EDIDEmulation, '*'));
        }
    }
}
