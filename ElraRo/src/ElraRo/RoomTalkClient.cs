/*
 * Carries length-prefixed messages over one TCP socket, either accepted through the socket
 * constructor or opened with Connect. BeginReceive starts a dedicated send thread and an
 * asynchronous read chain. OnReadSocket collects bytes, cuts them into frames by their 4-byte
 * big-endian length and hands each payload to ReceiveData on the read callback's thread. SendData
 * frames the payload and queues it, and SendDataLoop takes queued packets in order and writes them
 * to the socket. Close shuts the socket and wakes the send thread so it exits; CloseSocket is
 * raised when the peer closes or sends a negative length.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace ElraRo
{
    class RoomTalkClient
    {
        public delegate void ReceiveDataDelegate(RoomTalkClient client, byte[] data);
        public delegate void CloseSocketDelegate(RoomTalkClient client);
        /// <summary>
        /// Size of one socket read; longer frames arrive over several reads and are joined in
        /// receiveBuffer.
        /// </summary>
        private const Int32 BUFFER_SIZE = 4096;

        private byte[] buffer = new byte[BUFFER_SIZE];
        private Socket currentSocket;
        /// <summary>
        /// Bytes received but not yet consumed as a whole frame.
        /// </summary>
        private List<byte> receiveBuffer;
        private Object sendDataListSyncObject = new Object();
        /// <summary>
        /// Signalled while sendDataList holds packets, and reset under the lock when the list
        /// empties.
        /// </summary>
        private ManualResetEvent sendDataEvent = new ManualResetEvent(false);
        /// <summary>
        /// Payload length of the frame being assembled; 0 means the next four bytes are read as a
        /// length header.
        /// </summary>
        private Int32 currentDataLength;
        private Thread sendDataThread;
        private bool abortSendDataThread;

        public ReceiveDataDelegate ReceiveData;
        public CloseSocketDelegate CloseSocket;
        
        /// <summary>
        /// Private clients are skipped when the server relays or broadcasts, and Connector does not
        /// pass their messages to Received.
        /// </summary>
        public bool IsPrivate;

        /// <summary>
        /// Each queued entry holds one framed packet under the key "data".
        /// </summary>
        private List<Dictionary<string, object>> sendDataList;

        public RoomTalkClient(Socket socket)
        {
            receiveBuffer = new List<byte>();
            sendDataList = new List<Dictionary<string, object>>();
            currentSocket = socket;
        }

        /// <summary>
        /// For outgoing connections; Connect must supply the socket before BeginReceive.
        /// </summary>
        public RoomTalkClient()
        {
            receiveBuffer = new List<byte>();
            sendDataList = new List<Dictionary<string, object>>();
        }

        /// <summary>
        /// Any previous socket is closed first. On failure the socket stays null and false is
        /// returned.
        /// </summary>
        public bool Connect(string IPAddress, int Port)
        {
            if (currentSocket != null)
            {
                currentSocket.Close();
                currentSocket = null;
            }

            try
            {
                currentSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                currentSocket.Connect(IPAddress, Port);
            }
            catch (Exception e)
            {
                currentSocket = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Must be called once a socket is set. An error starting the read is swallowed, leaving
        /// only the send thread running.
        /// </summary>
        public void BeginReceive()
        {
            sendDataEvent.Reset();
            abortSendDataThread = false;
            sendDataThread = new Thread(() => SendDataLoop());
            sendDataThread.Start();
            
            try
            {
                currentSocket.BeginReceive(buffer, 0, BUFFER_SIZE, SocketFlags.None, new AsyncCallback(OnReadSocket), this);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Errors from an already closed socket are ignored. The abort flag and the event are set
        /// in any case, so SendDataLoop wakes and returns.
        /// </summary>
        public void Close()
        {
            try
            {
                currentSocket.Shutdown(SocketShutdown.Both);
                currentSocket.Close();
                currentSocket = null;
            }
            catch (Exception e)
            {
            }
            abortSendDataThread = true;
            sendDataEvent.Set();
        }

        /// <summary>
        /// Prefixes the payload with its length and queues it without touching the socket. On a
        /// little-endian host a 34-byte archive becomes a 38-byte packet starting 00 00 00 22.
        /// </summary>
        public void SendData(byte[] data)
        {
            MemoryStream stream = new MemoryStream();
            
            System.Int32 length = data.Length;
            byte[] lengthData = BitConverter.GetBytes(length);
            lengthData = lengthData.Reverse().ToArray();

            stream.Write(lengthData, 0, lengthData.Length);
            stream.Write(data, 0, data.Length);

            byte[] packet = new byte[stream.Length];
            Buffer.BlockCopy(stream.GetBuffer(), 0, packet, 0, (int)stream.Length);

            Dictionary<string, object> command = new Dictionary<string, object>();
            command["data"] = packet;

            // The event is set inside the lock so it cannot interleave with the send thread's
            // Reset for an empty list.
            Monitor.Enter(sendDataListSyncObject);
            sendDataList.Add(command);
            sendDataEvent.Set();
            Monitor.Exit(sendDataListSyncObject);
        }

        private void OnReadSocket(IAsyncResult ar)
        {
            int readLength = 0;
            
            try
            {
                // EndReceive fails once Close has cleared or closed the socket; the read chain
                // then ends here without raising CloseSocket.
                readLength = currentSocket.EndReceive(ar);
            }
            catch (Exception ex)
            {
                return;
            }
            
            if (readLength > 0)
            {
                receiveBuffer.AddRange(buffer.Take(readLength));

                // One read can hold several frames or part of one. The loop consumes whole frames
                // and leaves the rest for later reads.
                while (receiveBuffer.Count >= 4)
                {
                    byte[] lengthData;

                    if (currentDataLength == 0)
                    {
                        lengthData = new byte[4];
                        Buffer.BlockCopy(receiveBuffer.ToArray(), 0, lengthData, 0, 4);
                        lengthData = lengthData.Reverse().ToArray();
                        currentDataLength = BitConverter.ToInt32(lengthData, 0);
                        receiveBuffer.RemoveRange(0, 4);

                        // A negative length cannot be framed, so the connection is dropped.
                        if (currentDataLength < 0)
                        {
                            currentDataLength = 0;
                            receiveBuffer.Clear();
                            Close();

                            if (CloseSocket != null)
                            {
                                CloseSocket(this);
                            }
                            return;
                        }
                    }

                    // The payload is incomplete. currentDataLength keeps the header already
                    // removed from the buffer, so the next read resumes at this point.
                    if (receiveBuffer.Count < currentDataLength) {
                        break;
                    }

                    byte[] data = new byte[currentDataLength];

                    Buffer.BlockCopy(receiveBuffer.ToArray(), 0, data, 0, currentDataLength);
                    if (ReceiveData != null)
                    {
                        // The handler runs before the next BeginReceive, so one client's messages
                        // are delivered one at a time and in order.
                        ReceiveData(this, data);
                    }

                    receiveBuffer.RemoveRange(0, currentDataLength);

                    currentDataLength = 0;
                }

                // The next read is queued only after all complete frames have been handled.
                currentSocket.BeginReceive(buffer, 0, BUFFER_SIZE, SocketFlags.None, new AsyncCallback(OnReadSocket), this);
            }
            else
            {
                // A zero-byte read means the peer closed the connection.
                Close();

                if (CloseSocket != null)
                {
                    CloseSocket(this);
                }
            }
        }

        private void SendDataLoop()
        {
            while (abortSendDataThread == false)
            {
                // Blocks until a packet is queued or Close sets the event.
                sendDataEvent.WaitOne();
                if (abortSendDataThread == true)
                {
                    return;
                }

                Dictionary<string, object> command = null;
                {
                    Monitor.Enter(sendDataListSyncObject);
                    // SendData sets the event only after adding a packet, and it is reset when the
                    // list empties, so an entry is waiting here.
                    command = sendDataList[0];
                    sendDataList.RemoveAt(0);
                    if (sendDataList.Count() == 0)
                    {
                        sendDataEvent.Reset();
                    }
                    Monitor.Exit(sendDataListSyncObject);
                }

                byte[] data = (byte[])command["data"];

                try
                {
                    currentSocket.Send(data);
                }
                catch (Exception e)
                {
                    // A failed send drops that packet and moves on to the next.
                    continue;
                }
            }
        }
    }
}
