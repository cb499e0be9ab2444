using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ViewCast;
using Xunit;

namespace JallaLio.Tests
{
    /// <summary>
    /// Devices are played on 127.0.0.1: the broadcast setting points there, and the tests send the
    /// devices' replies.
    /// </summary>
    public class ViewCastTests
    {
        public ViewCastTests()
        {
            // A static field, set again before every test.
            DeviceConnection.m_pBroadcastAddress = IPAddress.Loopback;
        }

        private static void Reply(string p_sDatagram)
        {
            using (UdpClient pClient = new UdpClient())
            {
                byte[] pData = Encoding.ASCII.GetBytes(p_sDatagram);
                // Port 9999 is where the discovery listener reads device replies.
                pClient.Send(pData, pData.Length, new IPEndPoint(IPAddress.Loopback, 9999));
            }
        }

        private static bool WaitFor(Func<bool> p_pCondition)
        {
            Stopwatch pWatch = Stopwatch.StartNew();
            // Polls every 20 ms for up to 5 seconds. The condition is checked once more at the
            // end, so one that turns true at the deadline still passes.
            while (!p_pCondition() && pWatch.ElapsedMilliseconds < 5000)
                Thread.Sleep(20);
            return p_pCondition();
        }

        private static string Device(int p_nId, string p_sName, string p_sPlaying)
        {
            // A "playing" value of "yes" shows up as BUSY and "no" as IDLE.
            return "{\"deviceId\":" + p_nId + ",\"deviceName\":\"" + p_sName + "\",\"playing\":\"" + p_sPlaying + "\"}";
        }

        [Fact]
        public void DeviceInitState_SendsTheCommandToTheBroadcastAddress()
        {
            using (UdpClient pDevice = new UdpClient(new IPEndPoint(IPAddress.Loopback, 9998)))
            {
                // If nothing arrives, Receive throws after 5 seconds instead of blocking the test
                // forever.
                pDevice.Client.ReceiveTimeout = 5000;
                DeviceConnection.DeviceInitState("init");
                IPEndPoint pFrom = new IPEndPoint(IPAddress.Any, 0);
                Assert.Equal("init", Encoding.ASCII.GetString(pDevice.Receive(ref pFrom)));
            }
        }

        [Fact]
        public void DeviceDiscovery_CollectsRepliesUntilStoppedAfterTheNextDatagram()
        {
            Dictionary<string, CastedDeviceInfo> Devices() => DeviceConnection.getDeviceList();
            DeviceConnection.DeviceDiscovery("discover");
            // The listener thread may not be bound yet, so the reply is sent until it is taken.
            Assert.True(WaitFor(() => { Reply(Device(1, "Room A", "yes")); return Devices().Count == 1; }));
            // Devices are keyed by deviceId as a string, and the IP is taken from the address the
            // datagram came from.
            Assert.Equal(new object[] { "Room A", "127.0.0.1", STATE.BUSY }, new object[] { Devices()["1"].m_sName, Devices()["1"].m_sIP, Devices()["1"].m_nState });

            Reply("not json");
            // The non-JSON datagram is ignored. A later reply with the same id replaces the name
            // and the state.
            Reply(Device(1, "Room A2", "no"));
            Assert.True(WaitFor(() => Devices()["1"].m_sName == "Room A2"));
            Assert.Equal(STATE.IDLE, Devices()["1"].m_nState);

            // The list handed out can be enumerated while the listener adds replies.
            using (var pEnum = Devices().GetEnumerator())
            {
                Assert.True(pEnum.MoveNext());
                Reply(Device(2, "Room B", "no"));
                Assert.True(WaitFor(() => Devices().Count == 2));
                // The enumerator opened earlier neither throws nor yields device 2.
                Assert.False(pEnum.MoveNext());
            }

            // A discovery right after StopDiscovery, before any datagram, keeps the listener.
            DeviceConnection.StopDiscovery();
            DeviceConnection.DeviceDiscovery("discover");
            Reply(Device(3, "Room C", "no"));
            Reply(Device(4, "Room D", "no"));
            Assert.True(WaitFor(() => Devices().Count == 4));

            DeviceConnection.StopDiscovery();
            Reply(Device(5, "Room E", "no"));
            // After StopDiscovery the listener still takes one more datagram, device 5, and then
            // ends.
            Assert.True(WaitFor(() => Devices().Count == 5));
            Reply(Device(6, "Room F", "no"));
            Thread.Sleep(300);
            // Device 6 arrives after the listener has ended, so it is never added.
            Assert.False(Devices().ContainsKey("6"));

            // A new discovery starts a new listener only once the old one has ended; it clears
            // the list.
            Assert.True(WaitFor(() => { DeviceConnection.DeviceDiscovery("discover"); return Devices().Count == 0; }));
            DeviceConnection.StopDiscovery();
            // The last discovery started a listener. This datagram lets it end, so nothing is left
            // listening for the next test.
            Reply("end");
        }

        [Fact]
        public void OnOff_PostTheUrlAndReportTheStatus()
        {
            int nStatus = 0;
            using (LoopbackHttpServer pServer = new LoopbackHttpServer())
            {
                Assert.True(DeviceConnection.On(pServer.Url, "dev1", "srv", ref nStatus, "rtmp://cast/1"));
                // On posts the cast URL as the body to <url>/<device>/<server>/open and returns
                // true with status 200.
                Assert.Equal(new object[] { "POST", "/dev1/srv/open", "rtmp://cast/1", 200 }, new object[] { pServer.Method, pServer.Path, pServer.Body, nStatus });

                pServer.ReplyStatus = 409;
                Assert.False(DeviceConnection.Off(pServer.Url, "dev1", "srv", ref nStatus, "rtmp://cast/1"));
                // Off uses /close. A 409 reply makes it return false and report that status.
                Assert.Equal(new object[] { "/dev1/srv/close", 409 }, new object[] { pServer.Path, nStatus });
            }
            Assert.False(DeviceConnection.Off("http://127.0.0.1:" + LoopbackHttpServer.FreePort() + "/", "dev1", "srv", ref nStatus, ""));
            // An unreachable host reports status 451, as SendJSon does.
            Assert.Equal(451, nStatus);
        }
    }
}
