/*
 * Unit tests for the logging, validation, interlock-window and framing helpers. They belong to the
 * "links" collection, which xUnit runs one test at a time, because they share the static Common
 * fields and EventTrans events with the other link tests. Each test builds a fresh object and
 * feeds it fixed input. It then checks the Common fields, the day's log files under
 * BaseDirectory/Log, or the events the object raises. The socket test attaches its own transTcpHmi
 * handler and removes it in finally, so later tests in the collection do not receive frames from
 * it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CLTS.Presentation;
using Xunit;

namespace CLTS.Tests
{
    [Collection("links")]
    public class CoreTests
    {
        [Fact]
        public void EventCodesAndSentencesBecomeScreenMessages()
        {
            LogManage log = new LogManage();
            log.EventMsg("1000");
            // The four-digit code is looked up, and its text goes into EventMsg1.
            Assert.Equal("권상 작업지시를 수신하였습니다", Common.EventMsg1);
            // Text that is not a code is shown as given. The earlier message moves down to
            // EventMsg2, so the two newest messages are kept.
            log.EventMsg("DAPU01 파일러 인터락 설정 요청되었습니다");
            Assert.Equal("DAPU01 파일러 인터락 설정 요청되었습니다", Common.EventMsg1);
            Assert.Equal("권상 작업지시를 수신하였습니다", Common.EventMsg2);
            log.AlarmMsg("2003");
            Assert.Equal("권상 위치가 목표 범위를 벗어났습니다", Common.AlarmMsg1);
            // Each event is also appended to a file named Event_ plus today's date as yyyyMMdd.
            string today = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "Event_" + DateTime.Now.ToString("yyyyMMdd") + ".log"));
            Assert.Contains("DAPU01 파일러 인터락 설정 요청되었습니다", today);
        }

        [Fact]
        public void LogDelRemovesOldFilesAndKeepsToday()
        {
            LogManage log = new LogManage();
            // Writing an error first makes sure today's Error file exists, so the test can check
            // that LogDel leaves it in place.
            log.LogErrorWrite("TEST", "오늘");
            string old = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "Error_20000101.log");
            File.WriteAllText(old, "old");
            // Both the name and the last-write time of this file are well past the limit passed to
            // LogDel as -30 days.
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-40));
            log.LogDel(-30);
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "Error_" + DateTime.Now.ToString("yyyyMMdd") + ".log")));
        }

        [Fact]
        public void PlcCDMsgCodeNamesTheFlagsAndTheZone()
        {
            // The zone text set here is expected at the end of the built message.
            Common.strPlcCDLog = "DAPU02 정지구간";
            // This seven-character flag string gives the collision-prevention ON text and the
            // left-stop text, and no right-side text.
            string msg = new LogManage().PlcCDMsgCode("1000011");
            Assert.Contains("충돌방지 ON", msg);
            Assert.Contains("왼쪽 정지", msg);
            Assert.DoesNotContain("오른쪽", msg);
            Assert.EndsWith("DAPU02 정지구간", msg);
        }

        [Fact]
        public void VoicePromptGoesThroughWinmm()
        {
            // Throws when PlaySound cannot be found.
            new VoiceSound().VoiceOutPut(1);
        }

        [Fact]
        public void InterlockInfoWindowOpensWithItsIcon()
        {
            // Only building the form is checked: its icon resource and its title must load.
            using (IL_Info form = new IL_Info())
            {
                Assert.IsType<Icon>(new ComponentResourceManager(typeof(IL_Info)).GetObject("$this.Icon"));
                Assert.Equal("인터락 정보", form.Text);
            }
        }

        [Fact]
        public void IsValidateConvertsAndFallsBack()
        {
            IsValidate v = new IsValidate();
            // A 14-digit yyyyMMddHHmmss string becomes that DateTime.
            Assert.Equal(new DateTime(2026, 12, 13, 10, 20, 30), v.IsDateTimeFormat("20261213102030"));
            Assert.Equal(12.5, v.IsDoubleFormat("12.5"));
            // Text that is not a number returns the fallback given as the second argument.
            Assert.Equal(7, v.IsIntegerFormat("abc", 7));
            // StrToInt skips the given number of leading characters. "DX00345" from index 2 gives
            // 345, "DX" alone gives 0, and "DX12.4" loses its fraction and gives 12.
            Assert.Equal(345, v.StrToInt("DX00345", 2));
            Assert.Equal(0, v.StrToInt("DX", 2));
            Assert.Equal(12, v.StrToInt("DX12.4", 2));
            // With "yes", the result equals the default that was passed in, true.
            Assert.True(v.IsBooleanValidate("yes", true));
        }

        [Fact]
        public void SocketClientFramesByLengthAndCrane()
        {
            // Only frames whose body starts with this crane number are passed on.
            Common.strCraneNo = "DACR01";
            SocketClient client = new SocketClient();
            // The client's handler is removed from the shared transHmiTcp event right away, so
            // this instance does not stay attached to it.
            EventTrans.transHmiTcp -= client.HmiRecv;
            TransEventArgs got = null;
            // Only events that carry bytes count, so other traffic raised on the same event is
            // ignored.
            TransEventHandler h = a => { if (a.TransByte != null) got = a; };
            EventTrans.transTcpHmi += h;
            try
            {
                // The header is 30 characters: a 7-character id, a 10-character date, an
                // 8-character time, one type letter, and a four-digit body length, here 0010.
                string head = "SSCRN01" + "2026/12/13" + "10:00:00" + "I" + "0010";
                // RcvMsgEdit takes the count read and the text. The 30-character header followed
                // by the 10-character body completes one frame, which is raised as header plus
                // body.
                client.RcvMsgEdit(30, head);
                client.RcvMsgEdit(10, "DACR01ABCD");
                Assert.NotNull(got);
                Assert.Equal(head + "DACR01ABCD", got.TransMsg);
                got = null;
                client.RcvMsgEdit(30, head);
                // The same frame addressed to another crane raises nothing.
                client.RcvMsgEdit(10, "DACR02ABCD");
                Assert.Null(got);

                // A short read is kept, and a header after two stray bytes still frames.
                client.RcvMsgEdit(12, "xx" + head.Substring(0, 10));
                // After the two stray characters, the header arrives as 10, 18 and 2 characters,
                // and the body as 8 and then 2. Only once all of them are in is one frame raised.
                client.RcvMsgEdit(18, head.Substring(10, 18));
                client.RcvMsgEdit(2, head.Substring(28));
                client.RcvMsgEdit(8, "DACR01AB");
                client.RcvMsgEdit(2, "CD");
                Assert.NotNull(got);
                Assert.Equal(head + "DACR01ABCD", got.TransMsg);

                // Stop ends the link with no reconnect, and Start opens it again.
                TcpListener host = new TcpListener(IPAddress.Loopback, 0);
                host.Start();
                // Port 0 lets the system choose a free port, which is then read back from
                // LocalEndpoint.
                int port = ((IPEndPoint)host.LocalEndpoint).Port;
                Assert.True(client.Start("127.0.0.1", port));
                host.AcceptTcpClient();
                // The pauses give the link time to settle before Stop, and give Stop time to take
                // effect before the check.
                Thread.Sleep(300);
                Assert.True(client.Stop());
                Thread.Sleep(1500);
                // No pending connection 1.5 s after Stop shows that the client did not dial back
                // in.
                Assert.False(host.Pending());
                Assert.True(client.Start("127.0.0.1", port));
                host.AcceptTcpClient();
                // A message shorter than a header is sent like any other.
                Thread.Sleep(300);
                Assert.True(client.SocketSend("ABC"));
            }
            finally
            {
                // Removing the handler even when an assertion fails keeps it from catching frames
                // in later tests.
                EventTrans.transTcpHmi -= h;
            }
        }
    }
}
