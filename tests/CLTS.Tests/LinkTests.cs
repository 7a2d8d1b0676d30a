/*
 * Tests for the links to the yard server, the collision-detection PLC and the plain socket link,
 * each against a TcpListener on a free loopback port. Header builds a yard telegram head, and
 * WaitFor polls for a value; DeviceTests uses WaitFor too. Each test attaches a handler to a
 * shared EventTrans event and drives the link from the listener side. In finally it removes both
 * its own handler and the link's HmiRecv, so the next test in the "links" collection finds no
 * leftover subscribers.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace CLTS.Tests
{
    [Collection("links")]
    public class LinkTests
    {
        /// <summary>
        /// This gives 70 characters: a 7-character id, a 10-character date, an 8-character time, a
        /// type letter, the body length padded to four digits, and 40 spaces. For example,
        /// Header("YPSCS03", 11) puts 0011 at characters 26..29.
        /// </summary>
        internal static string Header(string id, int len)
        {
            return id + "2026/12/13" + "10:00:00" + "I" + len.ToString().PadLeft(4, '0') + "".PadRight(40);
        }

        /// <summary>
        /// Calls get every 20 ms until it returns non-null or ms milliseconds have passed. It
        /// returns the last value, which is null on timeout; T must be a class so that null can
        /// mean "not yet".
        /// </summary>
        internal static T WaitFor<T>(Func<T> get, int ms = 5000) where T : class
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            T v;
            while ((v = get()) == null && DateTime.Now < end)
            {
                Thread.Sleep(20);
            }
            return v;
        }

        [Fact]
        public void TcpYardPassesOnlyThisCranesTelegramsAndReconnects()
        {
            // The yard link passes on only telegrams whose body starts with this crane number.
            Common.strCraneNo = "DACR01";
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            TransEventArgs got = null;
            int count = 0;
            // Interlocked counts the events, so a duplicate delivery would show as 2.
            TransEventHandler h = a => { if (a.TransByte != null) { got = a; Interlocked.Increment(ref count); } };
            EventTrans.transTcpHmi += h;
            TcpYard yard = new TcpYard();
            try
            {
                yard.Start("127.0.0.1", port);
                TcpClient c = server.AcceptTcpClient();
                string body = "DACR01U0001";
                byte[] other = Encoding.ASCII.GetBytes(Header("YPSCS03", 11) + "DACR02U0001");
                byte[] mine = Encoding.ASCII.GetBytes(Header("YPSCS03", 11) + body);
                // The other crane's telegram goes first, with a pause, so the two arrive as
                // separate reads.
                c.GetStream().Write(other, 0, other.Length);
                Thread.Sleep(200);
                c.GetStream().Write(mine, 0, mine.Length);
                Assert.NotNull(WaitFor(() => got));
                Assert.Equal(Encoding.ASCII.GetString(mine), got.TransMsg);
                Assert.Equal(mine, got.TransByte);
                Thread.Sleep(200);
                // count is still 1 after another 200 ms: the DACR02 telegram was dropped, and this
                // crane's telegram was raised once.
                Assert.Equal(1, count);

                // Stop ends the link with no reconnect, and Start opens it again.
                Assert.True(yard.Stop());
                Thread.Sleep(1500);
                // No pending connection 1.5 s after Stop shows that the link did not dial back in.
                Assert.False(server.Pending());
                Assert.True(yard.Start("127.0.0.1", port));
                c = server.AcceptTcpClient();
                // A message shorter than a header is sent like any other.
                Thread.Sleep(300);
                Assert.True(yard.SocketSend("ABC"));

                // Closing from the listener side makes the link dial again by itself. The second
                // accept and bTcpStat show that it reconnected.
                c.Close();
                TcpClient c2 = server.AcceptTcpClient();
                Assert.NotNull(WaitFor(() => Common.bTcpStat ? "up" : null));

                // Two stray bytes, then the telegram in two pieces: the pieces are joined.
                got = null;
                // The first write carries 10 bytes: the two stray bytes and 8 header characters.
                // The rest completes the 70-character header and the 11-character body.
                byte[] split = Encoding.ASCII.GetBytes("xx" + Header("YPSCS03", 11) + body);
                c2.GetStream().Write(split, 0, 10);
                Thread.Sleep(200);
                c2.GetStream().Write(split, 10, split.Length - 10);
                Assert.NotNull(WaitFor(() => got));
                Assert.Equal(Encoding.ASCII.GetString(mine), got.TransMsg);
            }
            finally
            {
                // The listener stays up, so the link stays connected and leaves Common.bTcpStat
                // alone for the tests after this one.
                EventTrans.transTcpHmi -= h;
                EventTrans.transHmiTcp -= yard.HmiRecv;
            }
        }

        [Fact]
        public void PlcCollisionDetectionPassesTheAnswerToTheScreen()
        {
            TcpListener plc = new TcpListener(IPAddress.Loopback, 0);
            plc.Start();
            int port = ((IPEndPoint)plc.LocalEndpoint).Port;
            TransEventArgs got = null;
            TransEventHandler h = a => { if (a.TransByte != null) got = a; };
            EventTrans.transPlcCDHmi += h;
            PlcCollisionDetection cd = new PlcCollisionDetection();
            try
            {
                cd.Start("127.0.0.1", port);
                TcpClient c = plc.AcceptTcpClient();
                // The link must report up before a request is raised.
                Assert.NotNull(WaitFor(() => Common.bCDPlcStat ? "up" : null));
                // The 7 flag characters raised on transHmiPlcCD go to the PLC unchanged.
                EventTrans.OnTransHmiPlcCD(new TransEventArgs { TransMsg = "1100001" });
                byte[] ask = new byte[7];
                int n = 0;
                while (n < 7) n += c.GetStream().Read(ask, n, 7 - n);
                Assert.Equal("1100001", Encoding.ASCII.GetString(ask));
                // The PLC answers with 24 bytes.
                byte[] answer = Encoding.ASCII.GetBytes("YPRCD1010001000000000000");
                c.GetStream().Write(answer, 0, answer.Length);
                Assert.NotNull(WaitFor(() => got));
                Assert.StartsWith("YPRCD1010001", got.TransMsg);

                // An answer padded with NULs keeps its 24 bytes and is passed on by itself.
                got = null;
                // The frame is 12 characters followed by 12 NUL bytes, and TransMsg comes out as
                // the 12 characters without the NULs.
                byte[] padded = new byte[24];
                Encoding.ASCII.GetBytes("YPRCD0000000").CopyTo(padded, 0);
                c.GetStream().Write(padded, 0, 24);
                Assert.NotNull(WaitFor(() => got));
                Assert.Equal("YPRCD0000000", got.TransMsg);

                // A frame under the send header is passed on too.
                got = null;
                // This frame starts with YPSCD instead of YPRCD. Its text is passed on cut to the
                // first 12 characters, although 24 were sent.
                byte[] echo = Encoding.ASCII.GetBytes("YPSCD1100001000000000000");
                c.GetStream().Write(echo, 0, echo.Length);
                Assert.NotNull(WaitFor(() => got));
                Assert.Equal("YPSCD1100001", got.TransMsg);

                // Stop ends the link with no reconnect, and Start opens it again.
                Assert.True(cd.Stop());
                Thread.Sleep(1500);
                Assert.False(plc.Pending());
                // Start after Stop dials again, which shows up as a new pending connection.
                Assert.True(cd.Start("127.0.0.1", port));
                plc.AcceptTcpClient();
                c.Close();
            }
            finally
            {
                EventTrans.transPlcCDHmi -= h;
                EventTrans.transHmiPlcCD -= cd.HmiRecv;
            }
        }
    
        [Fact]
        public void SocketServerDialsTheGivenPortAndPassesWhatArrives()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            TransEventArgs got = null;
            // Filtering on "DX-" ignores other traffic that other links may raise on transTcpHmi.
            TransEventHandler h = a => { if (a.TransMsg.StartsWith("DX-")) got = a; };
            EventTrans.transTcpHmi += h;
            SocketServer link = new SocketServer();
            try
            {
                link.SocketStart("127.0.0.1", port);
                // SocketStart dials the listener, so the test accepts the connection as a server
                // would.
                Socket c = server.AcceptSocket();
                c.Send(Encoding.ASCII.GetBytes("DX-012000   "));
                Assert.NotNull(WaitFor(() => got));
                Assert.Equal("DX-012000   ", got.TransMsg);

                // Every byte of a message whose text is not ASCII is sent.
                byte[] sent = Encoding.Default.GetBytes("DX-거리");
                link.SendMessage("DX-거리");
                byte[] read = new byte[sent.Length];
                // The 2 s timeout makes a short send end in an exception instead of waiting
                // forever.
                c.ReceiveTimeout = 2000;
                for (int n = 0; n < read.Length; )
                {
                    n += c.Receive(read, n, read.Length - n, SocketFlags.None);
                }
                Assert.Equal(sent, read);

                // Closed, it dials again.
                link.SocketClose();
                // SocketStart runs on its own thread. If Join returns true within 5 s, SocketStart
                // has returned, and the connection waits in the listener's backlog for
                // AcceptSocket.
                Thread dial = new Thread(() => link.SocketStart("127.0.0.1", port)) { IsBackground = true };
                dial.Start();
                Assert.True(dial.Join(5000));
                server.AcceptSocket();
                link.SocketClose();
            }
            finally
            {
                EventTrans.transTcpHmi -= h;
            }
        }
    }
}
