/*
 * Announces the registered hosts over UDP once per second. Regist and DeleteAll manage a list of
 * host descriptions. Start creates a fresh publish token, a repeating timer and the socket; each
 * timer tick archives the list with the protocol and token and sends it to Address on port 51947.
 * Stop sends a last message with an empty host list under the same token and closes the socket.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Timers;

namespace ElraRo
{
    class RoomTalkAdvertiser
    {
        /// <summary>
        /// Each entry carries name, hostName, addressString, portNo and password; the timer sends
        /// the list as it stands on every tick.
        /// </summary>
        List<Dictionary<string, object>> hosts = new List<Dictionary<string, object>>();

        public void Regist(string name, string hostName, string addressString, int portNo, string password)
        {
            Dictionary<string, object> host = new Dictionary<string, object>();

            host.Add("name", name);
            host.Add("hostName", hostName);
            host.Add("addressString", addressString);
            host.Add("portNo", portNo);
            host.Add("password", password);

            hosts.Add(host);
        }

        public void DeleteAll()
        {
            hosts.Clear();
        }
        
        UdpClient udpClient;
        System.Timers.Timer sendHostsTimer;
        /// <summary>
        /// Replaced with a new GUID string on each Start and sent in every message of that run,
        /// including the final empty one.
        /// </summary>
        string publishToken = "";
        public String Protocol = "";
        // 告知の送り先（既定はマルチキャスト グループ）
        public String Address = "239.0.0.0";

		/// <summary>
		/// Returns at once if a socket already exists. The timer starts before the socket is
		/// created, but its handler sends nothing until udpClient is set.
		/// </summary>
		public void Start(System.Net.IPAddress ipAddress)
        {
            if(udpClient!=null)
            {
                return;
            }

            publishToken = Guid.NewGuid().ToString();
            // The timer runs from Enabled = true and, with AutoReset, fires every 1000 ms on a
            // thread-pool thread.
            sendHostsTimer = new System.Timers.Timer();
            sendHostsTimer.Enabled = true;
            sendHostsTimer.AutoReset = true;
            sendHostsTimer.Interval = 1000.0;
			sendHostsTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnSendHostsTimerEvent);

            try
            {
                udpClient = new UdpClient(AddressFamily.InterNetwork);
                // With no local address the group is joined on the default interface. With one,
                // the group is joined only while Address is still the multicast group, since a
                // configured unicast target needs no membership.
                if (ipAddress == null)
                {
                    udpClient.JoinMulticastGroup(System.Net.IPAddress.Parse("239.0.0.0"));
                }
                else if (Address == "239.0.0.0")
                {
                    udpClient.JoinMulticastGroup(System.Net.IPAddress.Parse("239.0.0.0"), ipAddress);
                }
                // Loopback lets listeners on this machine receive the announcements too.
                udpClient.MulticastLoopback = true;
            }
            catch (Exception e)
            {
                // With no socket, each later timer tick and Stop do nothing.
                udpClient = null;
            }
        }

        public void Stop()
        {
            if(udpClient!=null)
            {
                sendHostsTimer.Stop();
                sendHostsTimer = null;

                Dictionary<string, object> command = new Dictionary<string, object>();
                // This local empty list shadows the field, so the final message announces no
                // hosts.
                List<Dictionary<string, object>> hosts = new List<Dictionary<string, object>>();

                command["phase"] = "hosts";
                command["protocol"] = Protocol;
                command["hosts"] = hosts;
                command["publishToken"] = publishToken;

                byte[] data = CommandArchiver.archiveCommand(command);

                udpClient.Send(data, data.Length, Address, 51947);
                udpClient.Close();
                udpClient = null;
            }
        }

        /// <summary>
        /// Archives the current host list on each tick, so entries added by Regist after Start are
        /// picked up by the next message.
        /// </summary>
        private void OnSendHostsTimerEvent(object source, ElapsedEventArgs e)
        {
            if (udpClient != null)
            {
                Dictionary<string, object> command = new Dictionary<string, object>();

                command["phase"] = "hosts";
                command["protocol"] = Protocol;
                command["hosts"] = hosts;
                command["publishToken"] = publishToken;

                byte[] data = CommandArchiver.archiveCommand(command);

                udpClient.Send(data, data.Length, Address, 51947);
            }
        }
    }
}
