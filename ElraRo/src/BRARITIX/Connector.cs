/*
 * Wraps a RoomTalkServer and a RoomTalkAdvertiser behind three callbacks, so a caller can start a
 * listening TCP service, announce it over UDP and see clients arrive, send messages and leave.
 * Start picks a local IPv4 address and binds the server there. It then wires the server's events
 * to Accepted, Received and Closed, and only after that registers and starts the announcement;
 * Stop tears both down. Clients reach the caller only as the RoomTalkClient object passed as the
 * identifier, and messages carrying a "command" key are answered here and never reach Received.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ElraRo;

namespace BRARITIX
{
    public class Connector
    {
        /// <summary>
        /// Null while stopped. Start refuses to run while it is set and IsStarted reports it, so
        /// this field is the only running flag.
        /// </summary>
        private RoomTalkServer _roomTalkServer;
        /// <summary>
        /// Created once and reused across Start and Stop, so the protocol set in the constructor
        /// survives restarts.
        /// </summary>
        private RoomTalkAdvertiser _roomTalkAdvertiser = new RoomTalkAdvertiser();

        public delegate Boolean AcceptDelegate(Object identifier);
        public delegate void ReceiveDelegate(Object identifier, Dictionary<string, Object> command);
        public delegate void ClosedDelegate(Object identifier);

        /// <summary>
        /// Invoked once per accepted client with that client as identifier. Returning false closes
        /// the connection; with no handler every client is kept.
        /// </summary>
        public AcceptDelegate Accepted;
        public ReceiveDelegate Received;
        public ClosedDelegate Closed;

        public Connector(string protocol = "_roomtalk")
        {
            _roomTalkAdvertiser.Protocol = protocol;
        }

        /// <summary>
        /// Returns false if already started, if no usable address exists, or if the server cannot
        /// bind. True means the server is listening and the advertiser has been started.
        /// </summary>
        public bool Start(string name, int portNo)
        {
            if (_roomTalkServer != null)
            {
                return false;
            }

            string localHostName = Dns.GetHostName();
            string addressString = "";
            // 設定 RoomTalkAddress があれば、最初のインターフェースの代わりにそのアドレスで待ち受けて告知する
            string configuredAddress = System.Configuration.ConfigurationManager.AppSettings["RoomTalkAddress"];

            List<string> interfaces = RoomTalkServer.GetInterfaces();
            if(configuredAddress == null && interfaces.Count()==0) {
                return false;
            }

            // A malformed RoomTalkAddress value makes IPAddress.Parse throw out of Start.
            System.Net.IPAddress ipAddress = configuredAddress != null ? IPAddress.Parse(configuredAddress) : RoomTalkServer.GetIPAddressWithInterface(interfaces[0]);
            addressString = ipAddress.ToString();

            // Clears hosts from an earlier run so only this name is announced.
            _roomTalkAdvertiser.DeleteAll();
            if (configuredAddress != null) _roomTalkAdvertiser.Address = configuredAddress;

            _roomTalkServer = new RoomTalkServer();
            _roomTalkServer.Port = portNo;
            if (_roomTalkServer.StartRoomTalkServer(ipAddress))
            {
                _roomTalkServer.AcceptClient += delegate(RoomTalkClient client) {
                    if(Accepted!=null)
                    {
                        if(Accepted(client)==false)
                        {
                            client.Close();
                        }
                    }
                };

                _roomTalkServer.ReceiveData += delegate(RoomTalkClient client, Dictionary<string, Object> dictionary) {
                    // Command messages are answered to the sender only. "lock" and "unlock" are
                    // rewritten to a reply, e.g. {"command":"lock"} comes back as
                    // {"phase":"locked","result":true}, and any other command value is echoed back
                    // unchanged.
                    if (dictionary.ContainsKey("command"))
                    {
                        if (dictionary["command"].Equals("lock")) {
                            dictionary.Remove("command");
                            dictionary["phase"] = "locked";
                            dictionary["result"] = true;
                        } else if (dictionary["command"].Equals("unlock")) {
                            dictionary.Remove("command");
                            dictionary["phase"] = "unlocked";
                            dictionary["result"] = true;
                        }
                        client.SendData(CommandArchiver.archiveCommand(dictionary));
                    }
                    else
                    {
                        // Messages from clients marked IsPrivate are dropped here.
                        if(Received!=null & client.IsPrivate==false) {
                            Received(client, dictionary);
                        }
                    }
                    // Returning true tells RoomTalkServer the message is handled, so while this
                    // handler is attached no message is relayed to other clients.
                    return true;
                };

                _roomTalkServer.HandleClosed += delegate(RoomTalkClient client) {
                    if (Closed != null)
                    {
                        Closed(client);
                    }
                };

                // The announcement starts only after the server is listening; the password is
                // always empty here.
                _roomTalkAdvertiser.Regist(name, localHostName, addressString, portNo, "");
                _roomTalkAdvertiser.Start(ipAddress);
                return true;
            }
            // Binding failed; clearing the field lets a later Start try again.
            _roomTalkServer = null;
            return false;
        }

        public void Stop()
        {
            if (_roomTalkServer != null)
            {
                _roomTalkServer.StopRoomTalkServer();
                _roomTalkServer = null;
                // The advertiser's Stop sends one last announcement with no hosts before closing
                // its socket.
                _roomTalkAdvertiser.Stop();
            }
        }

		public bool IsStarted() {
			return (_roomTalkServer != null);
		}
    }
}
