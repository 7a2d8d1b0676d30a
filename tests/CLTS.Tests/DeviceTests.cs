/*
 * Tests for the laser distance ports (DX, DY, DZ) and the PLC port. Each port dials a loopback
 * listener that is opened fresh for each test. xUnit builds a new DeviceTests for every test, so
 * the constructor starts the listener and hooks Got onto transDxHmi and transPlcHmi, and Dispose
 * undoes both. Connect dials and accepts the port's link into c. Send writes raw ASCII on it and
 * waits up to 5 s for Got to record an event. Read blocks until exactly n bytes written by the
 * port have arrived. Tests set the Common calibration fields first and then check the positions
 * the port computed.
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
    public class DeviceTests : IDisposable
    {
        /// <summary>
        /// Port 0 gives each instance a free loopback port.
        /// </summary>
        private readonly TcpListener device = new TcpListener(IPAddress.Loopback, 0);
        private TransEventArgs got;
        private TcpClient c;

        public DeviceTests()
        {
            device.Start();
            EventTrans.transDxHmi += Got;
            EventTrans.transPlcHmi += Got;
        }

        public void Dispose()
        {
            EventTrans.transDxHmi -= Got;
            EventTrans.transPlcHmi -= Got;
            device.Stop();
        }

        /// <summary>
        /// count records how many events arrived since a test reset it, so a duplicate delivery
        /// shows up.
        /// </summary>
        private int count;

        private void Got(TransEventArgs a) { got = a; count++; }

        private void Connect(IChatPeer port)
        {
            port.Start("127.0.0.1", ((IPEndPoint)device.LocalEndpoint).Port);
            c = device.AcceptTcpClient();
        }

        private TransEventArgs Send(string msg)
        {
            // got is cleared first, so WaitFor returns only an event raised after this write.
            got = null;
            byte[] b = Encoding.ASCII.GetBytes(msg);
            c.GetStream().Write(b, 0, b.Length);
            return LinkTests.WaitFor(() => got);
        }

        private string Read(int n)
        {
            byte[] b = new byte[n];
            int r = 0;
            // The 5 s timeout makes a read from a port that never writes throw instead of waiting
            // forever.
            c.ReceiveTimeout = 5000;
            while (r < n) r += c.GetStream().Read(b, r, n - r);
            return Encoding.ASCII.GetString(b);
        }

        [Fact]
        public void DxReadingAppliesRevisionAndDirection()
        {
            DxPort dx = new DxPort();
            try
            {
                Connect(dx);
                // Under "+", the revision of 1000 is added to the reading: 12000 + 1000 = 13000 in
                // intDX. The raw 12000 is kept in intRecvDX, and the receive counter goes from 5
                // back to 0.
                Common.intLaserXRevision = 1000;
                Common.strLaserXDir = "+";
                Common.intDxRcvCnt = 5;
                Assert.Equal("DX-012000   ", Send("DX-012000   ").TransMsg);
                Assert.Equal(13000, Common.intDX);
                Assert.Equal(12000, Common.intRecvDX);
                Assert.Equal(0, Common.intDxRcvCnt);
                // Under "-", a reading of 400 gives 600, which is 1000 - 400.
                Common.strLaserXDir = "-";
                Assert.NotNull(Send("DX-000400   "));
                Assert.Equal(600, Common.intDX);
            }
            finally
            {
                dx.SocketClose();
            }
        }

        [Fact]
        public void ReadingWithLettersIsDropped()
        {
            DyPort dy = new DyPort();
            try
            {
                Connect(dy);
                Common.intLaserYRevision = 0;
                Common.strLaserYDir = "+";
                count = 0;
                // Two readings arrive in one write. "DY-01A000" contains a letter and raises
                // nothing, the second one is passed on, and after a short wait count is still 1.
                Assert.Equal("DY-002000   ", Send("DY-01A000   DY-002000   ").TransMsg);
                Assert.Equal(2000, Common.intDY);
                Thread.Sleep(100);
                Assert.Equal(1, count);
            }
            finally
            {
                dy.SocketClose();
            }
        }

        [Fact]
        public void DzAnswersThePollWithTheCalibratedHeight()
        {
            DzPort dz = new DzPort();
            try
            {
                Connect(dz);
                // Connecting the height port sets bDzOnOff.
                Assert.True(Common.bDzOnOff);
                Common.dblDZcal = 2.0;
                Common.intLaserZRevision = 10;
                // This is the frame the screen sends, and the port must copy it to the device
                // unchanged.
                string poll = "\u0002010000101C00002000001\u0003B";
                // The screen polls every second; the link may still be settling after the accept.
                LinkTests.WaitFor(() => { EventTrans.OnTransHmiDz(new TransEventArgs { TransMsg = poll }); return c.Available > 0 ? "sent" : null; });
                Assert.Equal(poll, Read(poll.Length));
                Assert.NotNull(Send("DZ-000100   "));
                // One reading of 100, with dblDZcal 2.0 and a revision of 10, yields 210, which
                // matches 100 × 2.0 + 10.
                Assert.Equal(210, Common.intDZ);
                Assert.Equal(0, Common.intDzRcvCnt);
            }
            finally
            {
                // The handler is removed from transHmiDz so later polls do not reach this closed
                // port. dblDZcal is set back to 1.0 for the other tests.
                EventTrans.transHmiDz -= dz.HmiRecv;
                dz.SocketClose();
                Common.dblDZcal = 1.0;
            }
        }

        [Fact]
        public void PlcPortPassesEachReplyWhole()
        {
            PlcPort plc = new PlcPort();
            try
            {
                Connect(plc);
                // The test waits until the port reports the link up before raising a request.
                Assert.NotNull(LinkTests.WaitFor(() => Common.bSbPlcStat ? "up" : null));
                string ask = "500000FF03FF000018001004010000D*000300000B";
                // A request raised on transHmiPlc is written to the PLC byte for byte.
                EventTrans.OnTransHmiPlc(new TransEventArgs { TransMsg = ask });
                Assert.Equal(ask, Read(ask.Length));

                // In this reply, the four hex digits at index 14, 0030 = 48, count the characters
                // after the 18-character head: the 0000 end code plus 44 data characters.
                string read = "D00000FF03FF0000300000" + "00010000000200010041000000000000000000000000";
                byte[] b = Encoding.ASCII.GetBytes(read);
                // Only 10 bytes go out first. The port must wait for the rest and raise one event
                // carrying all 66 characters, with the same bytes in TransByte.
                c.GetStream().Write(b, 0, 10);
                Thread.Sleep(100);
                TransEventArgs a = Send(read.Substring(10));
                Assert.Equal(read, a.TransMsg);
                Assert.Equal(b, a.TransByte);

                // A write reply, 0004 = 4 characters after the head, is also passed on whole.
                string write = "D00000FF03FF0000040000";
                Assert.Equal(write, Send(write).TransMsg);

                plc.SocketClose();
                // Closing the port clears bSbPlcStat.
                Assert.False(Common.bSbPlcStat);
            }
            finally
            {
                EventTrans.transHmiPlc -= plc.HmiRecv;
                // Closing again in finally covers a test that fails before the close above.
                plc.SocketClose();
            }
        }
    }
}
