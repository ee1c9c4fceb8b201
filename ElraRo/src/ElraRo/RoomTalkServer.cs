/*
 * Runs a TCP listener that wraps each accepted socket in a RoomTalkClient and relays messages
 * between clients. Each incoming frame is unarchived and offered to ReceiveData. When that handler
 * is unset or returns false, the dictionary is archived again and queued to every other
 * non-private client. syncObject guards RoomTalkClientList across the receive, relay and close
 * callbacks, which run on different threads. GetInterfaces and GetIPAddressWithInterface let
 * callers pick a local IPv4 address to bind to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace ElraRo
{
    class RoomTalkServer
    {
        /// <summary>
        /// Held while the client list is changed or walked for a relay; sending only queues, so the
        /// lock is held briefly.
        /// </summary>
        private Object  syncObject = new Object();

        public delegate void AccepteClientDelegate(RoomTalkClient client);
        /// <summary>
        /// Returning true marks the message handled and stops the relay.
        /// </summary>
        public delegate Boolean ReceiveDataDelegate(RoomTalkClient client, Dictionary<string,Object> dictionary);
        public delegate void ClientHandleClosedDelegate(RoomTalkClient client);

        public string Name;

        public string Protocol = "_roomtalk._tcp.";
        public string Domain = "local.";

        /// <summary>
        /// Read when StartRoomTalkServer binds, so it must be set before that call.
        /// </summary>
        public int       Port = 9999;
        Socket           listenSocket;
        public List<RoomTalkClient>       RoomTalkClientList;

        public AccepteClientDelegate   AcceptClient;
        public ReceiveDataDelegate     ReceiveData;
        public ClientHandleClosedDelegate HandleClosed;

        /// <summary>
        /// A null address binds to all local interfaces. The list is created before binding, so it
        /// exists even when false is returned.
        /// </summary>
        public bool StartRoomTalkServer(System.Net.IPAddress ipAddress)
        {
            RoomTalkClientList = new List<RoomTalkClient>();

            try
            {
                listenSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                if (ipAddress == null)
                {
                    listenSocket.Bind(new IPEndPoint(IPAddress.Any, Port));
                }
                else
                {
                    listenSocket.Bind(new IPEndPoint(ipAddress, Port));
                }
                // Up to 100 pending connections may wait to be accepted.
                listenSocket.Listen(100);
                listenSocket.BeginAccept(new AsyncCallback(RoomTalkServer.AcceptCallback), this);
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Closing the listen socket makes the pending EndAccept throw, which ends the accept loop;
        /// each client is then closed.
        /// </summary>
        public void StopRoomTalkServer()
        {
            listenSocket.Close();
            listenSocket = null;

            foreach (var obj in RoomTalkClientList)
            {
                obj.Close();
            }
            RoomTalkClientList = null;
        }

        /// <summary>
        /// Queues the given bytes, as they are, to every client not marked IsPrivate.
        /// </summary>
        public void SendData(byte[] data)
        {
            foreach (var client in RoomTalkClientList)
            {
                if(client.IsPrivate == false)
                {
                    client.SendData(data);
                }
            }
        }

        /// <summary>
        /// The static callback receives the server as AsyncState. After one socket has been handled
        /// it posts the next BeginAccept, so accepts happen one at a time. Any exception, such as
        /// after StopRoomTalkServer closed the listener, ends the loop.
        /// </summary>
        private static void AcceptCallback(IAsyncResult ar) 
        {
            RoomTalkServer server = (RoomTalkServer)ar.AsyncState;
            try
            {
                Socket clientSocket = server.listenSocket.EndAccept(ar);
                if (clientSocket != null)
                {
                    server.AcceptCallback(clientSocket);
                }
            }
            catch (Exception e)
            {
                return;
            }
            server.listenSocket.BeginAccept(new AsyncCallback(AcceptCallback), server);
        }

        /// <summary>
        /// Handlers are attached before BeginReceive so no frame arrives without them. AcceptClient
        /// runs last, after reading has started, so a handler that closes the client does so after
        /// reading has begun.
        /// </summary>
        private void AcceptCallback(Socket clientSocket)
        {
            RoomTalkClient roomTalkClient = new RoomTalkClient(clientSocket);

            Monitor.Enter(syncObject);
            RoomTalkClientList.Add(roomTalkClient);
            Monitor.Exit(syncObject);

            roomTalkClient.ReceiveData += delegate(RoomTalkClient client, byte[] data) {
                // A malformed frame unarchives to an empty dictionary, which is still offered to
                // ReceiveData but never relayed.
                Dictionary<string, Object> dictionary = CommandUnarchiver.unarchiveCommand(data);
                bool foward = true;
                if (ReceiveData != null)
                {
                    if (ReceiveData(client, dictionary))
                    {
						foward = false;
                    }
                }

                if (foward && dictionary.Count() > 0) {
                    Monitor.Enter(syncObject);
                    // Archiving again instead of forwarding the raw bytes means the relayed frame
                    // carries whatever the handler left in the dictionary.
                    data = CommandArchiver.archiveCommand(dictionary);

                    foreach (var rtClient in RoomTalkClientList)
                    {
                        if (rtClient.IsPrivate == false)
                        {
                            // The sender does not get its own message back.
                            if (rtClient != client)
                            {
                                rtClient.SendData(data);
                            }
                        }
                    }
                    Monitor.Exit(syncObject);
                }
            };

            // Raised when the peer closes or sends a bad length. The owner is told before the
            // client leaves the list.
            roomTalkClient.CloseSocket += delegate(RoomTalkClient client) {
                Monitor.Enter(syncObject);
                if (HandleClosed != null)
                {
                    HandleClosed(client);
                }
                RoomTalkClientList.Remove(client);
                Monitor.Exit(syncObject);
            };

            roomTalkClient.BeginReceive();

            if (AcceptClient != null)
            {
                AcceptClient(roomTalkClient);
            }
        }

        /// <summary>
        /// Adds an up interface's name once per non-loopback IPv4 unicast address, so an interface
        /// with two such addresses appears twice. The order follows the system's enumeration.
        /// </summary>
        public static List<string> GetInterfaces()
        {
            List<string> result = new List<string>();

            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface Interface in interfaces)
            {
                if (Interface.OperationalStatus.Equals(OperationalStatus.Up))
                {
                    IPInterfaceProperties intfProperties = Interface.GetIPProperties();

                    foreach (IPAddressInformation addrInfo in intfProperties.UnicastAddresses)
                    {
                        IPAddress iPAddress = addrInfo.Address;

                        if (IPAddress.IsLoopback(iPAddress)) { continue; }
                        if (iPAddress.AddressFamily != AddressFamily.InterNetwork) { continue; }

                        result.Add(Interface.Name);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first non-loopback IPv4 address of the named interface if that interface is
        /// up, otherwise null. Names are compared case-sensitively.
        /// </summary>
        public static IPAddress GetIPAddressWithInterface(string name)
        {
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface Interface in interfaces)
            {
                if (Interface.Name.Equals(name) && Interface.OperationalStatus.Equals(OperationalStatus.Up))
                {
                    IPInterfaceProperties intfProperties = Interface.GetIPProperties();

                    foreach (IPAddressInformation addrInfo in intfProperties.UnicastAddresses)
                    {
                        IPAddress iPAddress = addrInfo.Address;

                        if (IPAddress.IsLoopback(iPAddress)) { continue; }
                        if (iPAddress.AddressFamily != AddressFamily.InterNetwork) { continue; }

                        return iPAddress;
                    }
                }
            }
            return null;
        }
    }
}
