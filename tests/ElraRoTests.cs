using System.Collections.Generic;
using ElraRo;
using Xunit;

namespace Tests
{
    public class ElraRoTests
    {
        [Fact]
        public void ArchivedCommandUnarchivesWithItsBinaryPart()
        {
            var command = new Dictionary<string, object>
            {
                { "command", "finalized" },
                { "text", "こんにちは" },
                { "audio", new byte[] { 1, 2, 3, 250 } },
            };

            byte[] data = CommandArchiver.archiveCommand(command);
            Dictionary<string, object> back = CommandUnarchiver.unarchiveCommand(data);

            Assert.Equal("finalized", back["command"]);
            Assert.Equal("こんにちは", back["text"]);
            Assert.Equal(new byte[] { 1, 2, 3, 250 }, (byte[])back["audio"]);
        }

        [Fact]
        public void TruncatedDataGivesAnEmptyCommand()
        {
            byte[] data = CommandArchiver.archiveCommand(new Dictionary<string, object> { { "text", "abc" } });
            System.Array.Resize(ref data, data.Length - 2);
            Assert.Empty(CommandUnarchiver.unarchiveCommand(data));
        }
    }
}
