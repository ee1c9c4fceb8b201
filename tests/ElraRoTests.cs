/*
 * Checks the command archive format and the Connector server over a loopback socket. Archived
 * commands must unarchive to the same strings and byte arrays, and cut-short data must unarchive
 * to an empty dictionary. The connector test starts a Connector on a free port and connects a
 * RoomTalkClient. It sends archived commands and reads what the server hands to Received or
 * answers back. BlockingQueue lets the socket threads add results while the test thread waits for
 * them, and a timed-out wait gives null.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BRARITIX;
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
            // Dictionary values come back as object, so the cast is needed for Assert.Equal to
            // compare the arrays element by element.
            Assert.Equal(new byte[] { 1, 2, 3, 250 }, (byte[])back["audio"]);
        }

        [Fact]
        public void TruncatedDataGivesAnEmptyCommand()
        {
            byte[] data = CommandArchiver.archiveCommand(new Dictionary<string, object> { { "text", "abc" } });
            // Dropping the last two bytes cuts into the text value, and the unarchiver is expected
            // to return an empty dictionary rather than throw.
            System.Array.Resize(ref data, data.Length - 2);
            Assert.Empty(CommandUnarchiver.unarchiveCommand(data));
        }

        private static int FreePort()
        {
            // Port 0 makes the system pick an unused port, which is read back from the endpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The listener is stopped before returning so that Connector.Start can bind the same
            // port.
            listener.Stop();
            return port;
        }

        private static byte[] Command(params string[] keyValues)
        {
            var command = new Dictionary<string, object>();
            // Arguments are read in key, value pairs: Command("command", "lock") gives { command:
            // "lock" }. An odd count throws IndexOutOfRangeException on the last key.
            for (int i = 0; i < keyValues.Length; i += 2) command[keyValues[i]] = keyValues[i + 1];
            return CommandArchiver.archiveCommand(command);
        }

        [Fact]
        public void ConnectorOnTheConfiguredAddressHandsOnTextAndAnswersLocks()
        {
            // WritePanel creates the connector like this and starts it from the writing mode.
            var connector = new Connector("_roomtalk");
            var received = new BlockingQueue();
            var closed = new ManualResetEventSlim();
            // Every command the server hands on lands in received, for Take to read on the test
            // thread.
            connector.Received = (id, command) => received.Add(command);
            int port = FreePort();
            Assert.True(connector.Start("test", port));

            var peer = new RoomTalkClient();
            var answers = new BlockingQueue();
            Assert.True(peer.Connect("127.0.0.1", port));
            // Answers are unarchived on arrival so the assertions can read their keys.
            peer.ReceiveData = (c, data) => answers.Add(CommandUnarchiver.unarchiveCommand(data));
            // Set when the server drops this peer, which is waited for after Stop.
            peer.CloseSocket = c => closed.Set();
            peer.BeginReceive();

            peer.SendData(Command("phase", "finalized", "text", "字幕です"));
            Dictionary<string, object> got = received.Take();
            Assert.Equal("finalized", got["phase"]);
            Assert.Equal("字幕です", got["text"]);

            peer.SendData(Command("command", "lock"));
            Dictionary<string, object> answer = answers.Take();
            Assert.Equal("locked", answer["phase"]);
            Assert.Equal(true, answer["result"]);
            // The lock command is answered but not handed on: nothing arrives within 300 ms.
            Assert.Null(received.Take(300));

            // A client made private by the accept handler is not handed on.
            connector.Accepted = id => { ((RoomTalkClient)id).IsPrivate = true; return true; };
            var privatePeer = new RoomTalkClient();
            Assert.True(privatePeer.Connect("127.0.0.1", port));
            privatePeer.BeginReceive();
            // The server starts reading before the accept handler runs, so the handler is given time.
            Thread.Sleep(300);
            privatePeer.SendData(Command("phase", "finalized", "text", "private"));
            // Null after 500 ms shows that the private client's text never reached Received.
            Assert.Null(received.Take(500));

            connector.Stop();
            Assert.False(connector.IsStarted());
            // Stopping the connector closes the first peer's socket, which fires CloseSocket; the
            // wait allows up to 5 s.
            Assert.True(closed.Wait(5000));
            privatePeer.Close();
        }

        /// <summary>
        /// Wraps BlockingCollection so callbacks on socket threads can add while the test thread
        /// blocks on Take with a timeout.
        /// </summary>
        private class BlockingQueue
        {
            private readonly System.Collections.Concurrent.BlockingCollection<Dictionary<string, object>> items = new System.Collections.Concurrent.BlockingCollection<Dictionary<string, object>>();
            public void Add(Dictionary<string, object> item) { items.Add(item); }
            public Dictionary<string, object> Take(int milliseconds = 5000)
            {
                Dictionary<string, object> item;
                // TryTake returns false when the timeout passes, which is turned into null; the
                // default wait is 5000 ms.
                return items.TryTake(out item, milliseconds) ? item : null;
            }
        }
    }
}
