/*
 * Finds cast devices on the local network by UDP broadcast and switches casting on or off over
 * HTTP. DeviceInitState and DeviceDiscovery send an ASCII command from each IPv4 address the host
 * name resolves to, on ports 9998 and 9999 respectively. If no listener is running,
 * DeviceDiscovery also starts a background listener on port 9999. That listener parses JSON
 * replies into the shared m_Devices table, which getDeviceList copies out. StopDiscovery clears
 * the flag the listener loop checks. On and Off post a JSON body to a URL built from a domain, an
 * id and a server name.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ViewCast
{
    internal class CastedDeviceInfo
    {
        public string m_sName { get; private set; }
        public string m_sIP { get; private set; }
        /// <summary>
        /// Unlike the other text fields, this one can be set after construction; it starts empty.
        /// </summary>
        public string m_sCastInURL { get; set; }
        public string m_sAvatarURL { get; private set; }
        /// <summary>
        /// A new entry starts as JOIN, DEVICE and OUT, and the listener overrides the state with
        /// BUSY or IDLE from the reply.
        /// </summary>
        public STATE m_nState = STATE.JOIN;
        public CLIENT_TYPE m_nType = CLIENT_TYPE.DEVICE;
        public DIRECTION m_nDirection = DIRECTION.OUT;
        public bool m_bApproved = false;
        public bool m_bLoginMyViewboard = false;
        public bool m_bHasNotifiedYet = false;

        public CastedDeviceInfo(string p_sName, string p_sIP, string p_sAvatarURL)
        {
            m_sName = p_sName;
            m_sIP = p_sIP;
            m_sCastInURL = "";
            m_sAvatarURL = p_sAvatarURL;
        }
    }

    internal class DeviceConnection
    {
        private const int VCAST_DEVICE_INIT_PORT = 9998;
        private const int VCAST_DEVICE_DISCOVERY_PORT = 9999;

        /// <summary>
        /// Where DeviceInitState and DeviceDiscovery send their datagrams: the whole local network
        /// by default.
        /// </summary>
        public static IPAddress m_pBroadcastAddress = IPAddress.Broadcast;

        public static void DeviceInitState(string stringCommand)
        {
            byte[] sendData = Encoding.ASCII.GetBytes(stringCommand);
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    Socket sock = null;
                    try
                    {
                        sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                        sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                        sock.Bind(new IPEndPoint(ip, VCAST_DEVICE_INIT_PORT));
                        // Each IPv4 address gets its own socket bound to it, so the broadcast goes
                        // out from every one of them. A failure on one address is swallowed, and
                        // the loop moves on to the next.
                        sock.SendTo(sendData, new IPEndPoint(m_pBroadcastAddress, VCAST_DEVICE_INIT_PORT));
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        if (sock != null) sock.Close();
                        sock = null;
                    }
                }
            }
        }

        public static bool On(string p_sDomain, string p_sID, string p_sStreamingServer, ref int p_nHttpStatusCode, string url)
        {
            // Example: domain "D/", id "7" and server "S" give "D/7/S/open". The url argument is
            // the JSON body, and both the returned flag and the status code come from
            // RestAPI_SendJSon.
            string sUrl = string.Format("{0}{1}/{2}/open", p_sDomain, p_sID, p_sStreamingServer);
            return Utility.RestAPI_SendJSon(sUrl, "POST", url, ref p_nHttpStatusCode);
        }

        public static bool Off(string p_sDomain, string p_sID, string p_sStreamingServer, ref int p_nHttpStatusCode, string url)
        {
            // Same URL shape as On, but ending in close instead of open.
            string sUrl = string.Format("{0}{1}/{2}/close", p_sDomain, p_sID, p_sStreamingServer);
            return Utility.RestAPI_SendJSon(sUrl, "POST", url, ref p_nHttpStatusCode);
        }

        private static Thread _threadListener;
        private static bool _enableListener;
        private static Dictionary<string, CastedDeviceInfo> m_Devices = new Dictionary<string, CastedDeviceInfo>();

        public static void StopDiscovery()
        {
            // The listener checks this only after each datagram it receives, so it stops after the
            // next reply arrives, not at once.
            _enableListener = false;
        }

        public static void DeviceDiscovery(string stringCommand)
        {
            // Set before the broadcast, so a listener that StopDiscovery asked to end, and that is
            // still waiting, keeps running for the replies to this one.
            _enableListener = true;
            byte[] sendData = Encoding.ASCII.GetBytes(stringCommand);
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily.ToString().Equals("InterNetwork"))
                {
                    Socket sock = null;
                    try
                    {
                        sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                        sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                        sock.Bind(new IPEndPoint(ip, VCAST_DEVICE_DISCOVERY_PORT));
                        sock.SendTo(sendData, new IPEndPoint(m_pBroadcastAddress, VCAST_DEVICE_DISCOVERY_PORT));
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        if (sock != null) sock.Close();
                        sock = null;
                    }
                }
            }

            // Only one listener runs at a time. The table is emptied only when a new listener
            // starts, so repeated discoveries add to the same results.
            if (_threadListener == null)
            {
                lock (m_Devices)
                    m_Devices.Clear();
                _threadListener = new Thread(ThreadListener)
                {
                    IsBackground = true
                };
                _threadListener.Start();
            }
        }

        public static Dictionary<string, CastedDeviceInfo> getDeviceList()
        {
            // A copy, so the caller can read it while the listener thread adds replies.
            lock (m_Devices)
                return new Dictionary<string, CastedDeviceInfo>(m_Devices);
        }

        private static void ThreadListener()
        {
            UdpClient udpClient = new UdpClient();
            IPEndPoint clientEp = new IPEndPoint(IPAddress.Any, VCAST_DEVICE_DISCOVERY_PORT);
            try
            {
                // If the port cannot be bound, the error is logged and _threadListener is reset,
                // so a later DeviceDiscovery can start a new listener.
                udpClient.Client.Bind(clientEp);
            }
            catch (Exception ex)
            {
                JallaLio.Log4NetHelper.Instance.ErrorLog(typeof(DeviceConnection), $"{JallaLio.Log4NetHelper.Instance.GetCaller(nameof(DeviceConnection.ThreadListener))}: {ex.Message}");
                udpClient.Close();
                _threadListener = null;
                return;
            }
            while (_enableListener)
            {
                // Receive blocks until a datagram arrives and overwrites clientEp with the
                // sender's address, which becomes the device's IP.
                byte[] receiveData = udpClient.Receive(ref clientEp);
                string result = Encoding.UTF8.GetString(receiveData);
                try
                {
                    // A reply must carry deviceId, deviceName and playing. Bad JSON or a missing
                    // playing value throws; the error is written to the console and that datagram
                    // is skipped.
                    dynamic manifest = JsonConvert.DeserializeObject(result);
                    int deviceId = manifest.deviceId;
                    string deviceName = manifest.deviceName;
                    string playing = manifest.playing;

                    CastedDeviceInfo device = new CastedDeviceInfo(deviceName, clientEp.Address.ToString(), null)
                    {
                        m_nState = playing.Equals("yes") ? STATE.BUSY : STATE.IDLE
                    };

                    // Entries are keyed by deviceId, so a later reply from the same device
                    // replaces its earlier entry.
                    lock (m_Devices)
                        m_Devices[deviceId.ToString()] = device;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            udpClient.Close();
            // Clearing this lets the next DeviceDiscovery start a fresh listener.
            _threadListener = null;
        }
    }
}
