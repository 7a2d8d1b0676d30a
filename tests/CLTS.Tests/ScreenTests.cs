/*
 * End-to-end tests that run the real HmiScreen against loopback listeners on ports 9001, 9011,
 * 9012, 9013, 9021 and 9031, and a database holding the sample crane. Port splits each accepted
 * stream into requests with a per-port read function, records them in Got and writes the reply
 * that Answer builds. A second thread writes Push every 100 ms to feed readings. ScreenFixture
 * runs the form on its own STA thread and waits for every link. The tests share that one screen,
 * reach private controls by reflection, and call them through Invoke. ExitLast puts the closing
 * test last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace CLTS.Tests
{
    // Loopback stand-in of one port of the sample crane (ports 9001-9031): accepts the screen's link, keeps
    // each request read by `read` and writes Answer's reply; Push, while set, is written every 100 ms.
    public class Port
    {
        /// <summary>
        /// Serve writes Got and test threads read it, so every access takes its lock.
        /// </summary>
        public readonly List<string> Got = new List<string>();
        /// <summary>
        /// Closed is set whenever a served link ends, and tests Reset it before waiting on it.
        /// </summary>
        public readonly ManualResetEvent Closed = new ManualResetEvent(false);
        /// <summary>
        /// Push and Answer are volatile because tests swap them while the background threads read
        /// them.
        /// </summary>
        public volatile string Push;
        /// <summary>
        /// A null answer sends nothing.
        /// </summary>
        public volatile Func<string, string> Answer = m => null;
        /// <summary>
        /// stream is the most recently accepted link, where Push and Send write. Nothing sets it
        /// back to null, so Connected stays true after the first accept.
        /// </summary>
        NetworkStream stream;

        public Port(int port, Func<Stream, string> read)
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            // Each link is served to its end on this thread before the next accept, so a reconnect
            // is taken as soon as the old link closes.
            Run(() => { while (true) Serve(l.AcceptTcpClient(), read); });
            // Pushing is skipped while Push is null or no link has been accepted yet.
            Run(() => { while (true) { Thread.Sleep(100); string p = Push; if (p != null && stream != null) Send(p); } });
        }

        static void Run(ThreadStart f) { new Thread(f) { IsBackground = true }.Start(); }

        void Serve(TcpClient c, Func<Stream, string> read)
        {
            stream = c.GetStream();
            try
            {
                string m;
                // The read function returns null when the peer has closed, which ends the loop.
                while ((m = read(stream)) != null)
                {
                    lock (Got) Got.Add(m);
                    string a = Answer(m);
                    if (a != null) Send(a);
                }
            }
            catch (IOException) { }
            // Closed is set after a normal close as well as after an IOException.
            Closed.Set();
        }

        public bool Connected { get { return stream != null; } }
        public int Count { get { lock (Got) return Got.Count; } }

        public void Send(string s)
        {
            byte[] b = Encoding.ASCII.GetBytes(s);
            // A failed write is ignored, including a call made before any link exists.
            try { stream.Write(b, 0, b.Length); } catch (Exception) { }
        }

        // The first request from index `from` on that matches, or null after 10 s.
        public string Wait(Func<string, bool> match, int from)
        {
            string r = null;
            // Got is scanned under its lock every 50 ms from index from on, so requests recorded
            // before a test's mark are skipped.
            ScreenTests.Until(() => { lock (Got) r = Got.Skip(from).FirstOrDefault(match); return r != null; });
            return r;
        }

        // n bytes as text, or null when the peer has closed.
        public static string Read(Stream s, int n)
        {
            byte[] b = new byte[n];
            // A read returning 0 or less means the peer closed, and the partial text is dropped.
            for (int got = 0, r; got < n; got += r)
                if ((r = s.Read(b, got, n - got)) <= 0) return null;
            return Encoding.ASCII.GetString(b);
        }
    }

    // One crane screen for the whole class, run as `mono CLTS.exe AES` runs it: its own STA thread and
    // message loop, the sample crane of the plant database (.ci/run) and the stand-in ports 9001-9031.
    public class ScreenFixture : IDisposable
    {
        public Port Yard, Dx, Dy, Dz, Plc, Cd;
        public HmiScreen Screen;
        /// <summary>
        /// Words holds the 44 data characters of the PLC read reply, eleven four-hex-digit words.
        /// Tests replace it to change what the screen reads next.
        /// </summary>
        public volatile string Words = new string('0', 44);

        public ScreenFixture()
        {
            // A yard request is a 70-character header whose characters 26..29 give the body
            // length, followed by that many characters.
            Yard = new Port(9001, s => { string h = Port.Read(s, 70); return h == null ? null : h + Port.Read(s, int.Parse(h.Substring(26, 4))); });
            // Laser requests are read one character at a time, and each laser port keeps pushing a
            // reading of 0 until a test moves the crane.
            Dx = new Port(9011, s => Port.Read(s, 1)) { Push = "DX-000000   " };
            Dy = new Port(9012, s => Port.Read(s, 1)) { Push = "DY-000000   " };
            // A height request is whatever one read returns, up to 256 bytes, and each request is
            // answered with a reading of 3000.
            Dz = new Port(9013, s => { byte[] b = new byte[256]; int n = s.Read(b, 0, b.Length); return n <= 0 ? null : Encoding.ASCII.GetString(b, 0, n); });
            Dz.Answer = m => "DZ-003000   ";
            // A PLC request is an 18-character head whose hex digits 14..17 count the characters
            // that follow.
            Plc = new Port(9021, s => { string h = Port.Read(s, 18); return h == null ? null : h + Port.Read(s, Convert.ToInt32(h.Substring(14, 4), 16)); });
            // A request with 0401 at characters 22..25 gets a reply of 0030 = 48 characters, the
            // 0000 end code plus Words. Any other request gets a reply of 4 characters, the end
            // code alone.
            Plc.Answer = m => "D00000FF03FF00" + (m.Substring(22, 4) == "0401" ? "00300000" + Words : "00040000");
            Cd = new Port(9031, s => Port.Read(s, 7));
            // The reply is YPRCD, the 7 flags and twelve zeros: 5 + 7 + 12 = 24 characters.
            Cd.Answer = m => "YPRCD" + m + "000000000000";

            ManualResetEvent loaded = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                Screen = new HmiScreen();
                // Load runs inside Application.Run on the UI thread and releases the wait below.
                Screen.Load += (a, b) => loaded.Set();
                Application.Run(Screen);
            });
            // WinForms expects an STA thread. A background thread lets the process end while the
            // message loop still runs.
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(loaded.WaitOne(30000));
            // After Load, Until waits up to 10 s for all six links to be accepted.
            Assert.True(ScreenTests.Until(() => Yard.Connected && Dx.Connected && Dy.Connected && Dz.Connected && Plc.Connected && Cd.Connected));
        }

        // The links keep reconnecting to the stand-ins, which stay up but silent, and stop feeding
        // the events other tests use.
        public void Dispose()
        {
            // Clearing Push and Answer stops the feeds and replies. The handlers the screen and
            // its links attached to EventTrans are then removed one by one.
            Dx.Push = Dy.Push = null;
            Dz.Answer = Plc.Answer = Cd.Answer = m => null;
            EventTrans.transTcpHmi -= Screen.TcpRecv;
            EventTrans.transDxHmi -= Screen.DxRecv;
            EventTrans.transPlcHmi -= Screen.PlcRecv;
            EventTrans.transPlcCDHmi -= Screen.PlcCDRecv;
            // SerSs, PlcCDSs and PlcSs are cast to their concrete types to reach HmiRecv.
            EventTrans.transHmiTcp -= ((TcpYard)Screen.SerSs).HmiRecv;
            EventTrans.transHmiPlcCD -= ((PlcCollisionDetection)Screen.PlcCDSs).HmiRecv;
            EventTrans.transHmiPlc -= ((PlcPort)Screen.PlcSs).HmiRecv;
            EventTrans.transHmiDz -= Screen.GzSs.HmiRecv;
            // Close has to run on the UI thread. If ExitClosesTheLinks has already disposed the
            // form, Invoke fails, and that is ignored.
            try { Screen.Invoke((MethodInvoker)Screen.Close); } catch (Exception) { }
        }
    }

    public class ExitLast : ITestCaseOrderer
    {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> cases) where T : ITestCase
        {
            // Ordering on the bool puts false before true. OrderBy is a stable sort, so the other
            // tests keep their order and ExitClosesTheLinks runs last.
            return cases.OrderBy(c => c.TestMethod.Method.Name == "ExitClosesTheLinks");
        }
    }

    [Collection("links")]
    [TestCaseOrderer("CLTS.Tests.ExitLast", "CLTS.Tests")]
    public class ScreenTests : IClassFixture<ScreenFixture>
    {
        readonly ScreenFixture fx;
        HmiScreen S { get { return fx.Screen; } }

        public ScreenTests(ScreenFixture fx) { this.fx = fx; }

        /// <summary>
        /// Returns true as soon as ok holds, checking every 50 ms, and false once ms milliseconds
        /// (10 s by default) have passed.
        /// </summary>
        internal static bool Until(Func<bool> ok, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!ok())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// Walks up from the test binary's folder to the first folder that contains stubs, and
        /// returns the given line of stubs/telegrams/file, where 0 is the first line.
        /// </summary>
        static string Sample(string file, int line = 0)
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(d, "stubs")))
                d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
            return File.ReadAllLines(Path.Combine(d, "stubs", "telegrams", file))[line];
        }

        /// <summary>
        /// Invoke runs f on the UI thread and waits for its result.
        /// </summary>
        T Ui<T>(Func<T> f) { return (T)S.Invoke(f); }
        /// <summary>
        /// Reads a private field of the form by its designer name.
        /// </summary>
        Control C(string name) { return (Control)typeof(HmiScreen).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(S); }
        string Text(string name) { return Ui(() => C(name).Text); }
        Color Back(string name) { return Ui(() => C(name).BackColor); }
        void Click(string name) { Ui(() => { ((Button)C(name)).PerformClick(); return 0; }); }

        // The button asks for confirmation first: answer yes.
        void ClickAndConfirm(string name)
        {
            // BeginInvoke is used because the click opens a modal box, and a blocking Invoke would
            // never return. Until then looks for the box by its type name among open forms;
            // setting DialogResult to Yes closes it.
            S.BeginInvoke((MethodInvoker)(() => ((Button)C(name)).PerformClick()));
            Assert.True(Until(() => Ui(() =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null) box.DialogResult = DialogResult.Yes;
                return box != null;
            })));
        }

        void Move(int x, int y)
        {
            // Readings are six zero-padded digits, so 15439 becomes "DX-015439   ".
            fx.Dx.Push = "DX-" + x.ToString("000000") + "   ";
            fx.Dy.Push = "DY-" + y.ToString("000000") + "   ";
            Assert.True(Until(() => Common.intDX == x && Common.intDY == y));
        }

        void PickUpOrder()
        {
            // The first line of pickup.txt is the order. The wait ends when the job state is up
            // and the pick-up label shows DA0110.
            fx.Yard.Send(Sample("pickup.txt"));
            Assert.True(Until(() => Common.strJobState == "up" && Text("lbl_NOW_JOB_UP") == "DA0110"));
        }

        [Fact]
        public void LoadReadsTheSetupAndConnects()
        {
            Assert.Equal(Color.LawnGreen, Back("btnINIT_INFO"));
            Assert.Equal("01 후판 슬라브 Crane 차상국 화면", Text("lblTitle"));
            Assert.Equal("DATR01", Text("btnNO1_BGY_STOP"));
            Assert.True(Ui(() => C("btnNO3_BGY_STOP").Visible));
            Assert.False(Ui(() => C("btnNO4_BGY_STOP").Visible));
            Assert.Equal("충돌방지OFF", Text("btnModPLCCD"));
            // Every second the position goes to the server, from this crane.
            string posi = fx.Yard.Wait(t => t.StartsWith("YPSCR07"), 0);
            Assert.NotNull(posi);
            // The body starts right after the 70-character header, so characters 70..75 are the
            // sending crane.
            Assert.Equal("DACR01", posi.Substring(70, 6));
        }

        [Fact]
        public void PickUpOrderShowsItsJobAndTargets()
        {
            // Requests already recorded are skipped, so only the ones the order causes are
            // searched.
            int plc = fx.Plc.Count;
            PickUpOrder();
            // Targets are shown divided by 1000 with two decimals, so the 12000 target shows as
            // 12.00.
            Assert.Equal("12.00", Text("lbl_CRANE_LOCATION_TARGET_DX"));
            Assert.Equal("12.00", Text("lbl_CRANE_LOCATION_TARGET_DY"));
            Assert.Equal("3.00", Text("lbl_CRANE_LOCATION_TARGET_DZ"));
            Assert.Equal("SLAB YARD DA01-DA02", Text("lbl_NOW_JOB_NAME"));
            Assert.Equal("SL24051403", Text("lbl_SLAB_NO3"));
            Assert.Equal("", Text("lbl_SLAB_NO4"));
            // The job data goes to the hoist PLC, D350 on.
            Assert.NotNull(fx.Plc.Wait(r => r.Contains("1401") && r.Contains("D*000350"), plc));

            // Near the target the crosshair shows the gap: -3439 of ±10000 on the 800 px map.
            Move(15439, 12000);
            Assert.True(Until(() => Ui(() => C("pnlCrane").Controls["lblCrVer"].Left) == 557));

            // A fourth material past the three sheets is neither listed nor added to the plate
            // thickness, 250 + 250 + 230 - 230 / 2.
            string order = Sample("pickup.txt").Replace("SL24051401", "SL24051411");
            // Characters 395..427 are overwritten with a 33-character fourth material. The changed
            // first slab number shows when the new order has been displayed.
            fx.Yard.Send(order.Substring(0, 395) + "SL2405140400025100000180000009500" + order.Substring(428));
            Assert.True(Until(() => Text("lbl_SLAB_NO1") == "SL24051411"));
            Assert.Equal("615.000", Text("lbl_NOW_JOB_THK"));
            Assert.Equal("", Text("lbl_SLAB_NO4"));
        }

        [Fact]
        public void PickUpReportOnlyInsideTheTargetWindow()
        {
            PickUpOrder();
            int mark = fx.Yard.Count;
            // 15000 is 3000 off the 12000 target. The click shows the out-of-range alarm in
            // Local_Msg and sends nothing.
            Move(15000, 12000);
            Assert.Contains("권상 위치가 목표 범위를 벗어났습니다", Ui(() => { ((Button)C("btn_TAKE_UP")).PerformClick(); return C("Local_Msg").Text; }));
            Move(12000, 12000);
            Click("btn_TAKE_UP");
            string pick = fx.Yard.Wait(t => t.StartsWith("YPSCR01"), mark);
            Assert.NotNull(pick);
            Assert.Equal("DACR01", pick.Substring(70, 6));
            // The report carries the job DA0110 at 104..109 and the position 0012000 at 112..118.
            Assert.Equal("DA0110", pick.Substring(104, 6));
            Assert.Equal("0012000", pick.Substring(112, 7));
            // Exactly one pick-up report follows the mark, because the refused click sent none.
            lock (fx.Yard.Got) Assert.Single(fx.Yard.Got.Skip(mark), t => t.StartsWith("YPSCR01"));
        }

        [Fact]
        public void ResultUMovesToPutDown()
        {
            PickUpOrder();
            fx.Yard.Send(Sample("result_u.txt"));
            Assert.True(Until(() => Text("Sever_Msg").Contains("권상실적 처리 정상처리 되었습니다")));
            Assert.Equal("down", Common.strJobState);
            // The put-down target replaces the pick-up one, and the highlight moves to the
            // put-down label.
            Assert.Equal("28.00", Text("lbl_CRANE_LOCATION_TARGET_DX"));
            Assert.Equal(Color.Yellow, Back("lbl_NOW_JOB_DOWN"));
            Assert.Equal(Color.White, Back("lbl_NOW_JOB_UP"));
        }

        [Fact]
        public void InterlockAnswerSetsItsLabel()
        {
            // The screen is shared, so this test expects that no earlier test has set the pick-up
            // interlock.
            Assert.Equal("해제", Text("lbl_IL_Pick"));
            fx.Yard.Send(Sample("interlock_set.txt"));
            Assert.True(Until(() => Text("lbl_IL_Pick") == "설정"));
            Assert.Equal(Color.LawnGreen, Back("lbl_IL_Pick"));
        }

        [Fact]
        public void ScarfingButtonInsideItsZoneSetsTheInterlock()
        {
            // 20000, 5000 lies inside the ABSB01 zone of the sample, which is the zone the YPSCR09
            // request then names.
            Move(20000, 5000);
            int mark = fx.Yard.Count;
            ClickAndConfirm("btn_IL_Sca");
            string il = fx.Yard.Wait(t => t.StartsWith("YPSCR09"), mark);
            Assert.NotNull(il);
            // Characters 70..82 hold the crane, the zone's equipment and its side.
            Assert.Equal("DACR01ABSB01L", il.Substring(70, 13));
        }

        [Fact]
        public void PlcReadReplyFillsTheTongPanel()
        {
            // D300..D306: spotting block driven, up, tong key locked, motor sound, AUTO, target 250, now 200.
            fx.Words = "0000000100010001000100FA00C8" + new string('0', 16);
            // The words are four hex digits each, 00FA = 250 and 00C8 = 200. The labels change on
            // the screen's next PLC read.
            Assert.True(Until(() => Text("lblTongKey") == "통키잠김"));
            Assert.Equal("AUTO모드", Text("lblTongMode"));
            Assert.Equal("스포팅블럭 구동중", Text("lblTongMode_State"));
            Assert.Equal("S/B UP", Text("lblSheave1"));
            Assert.Equal("모터정상", Text("lblMotor"));
            Assert.Equal("250", Text("lbl_Soft_LOCATION_TARGET"));
            Assert.Equal("200", Text("lbl_Soft_LOCATION_NOW"));
        }

        [Fact]
        public void ZoneCheckSendsTheStopFlagsAndTheAnswerSetsTheButton()
        {
            int mark = fx.Cd.Count;
            // Inside the piler zone DAPU02 (side L): stop, flag 4.
            Move(3000, 10000);
            // The wait matches a flag string whose characters 1..5 are 00010, so flag 4 is the
            // only one set in that range.
            string flags = fx.Cd.Wait(f => f.Substring(1, 5) == "00010", mark);
            Assert.NotNull(flags);
            // The echoed answer sets the command button's text and colour, and shows the state
            // button.
            Assert.True(Until(() => Text("btnPLCCDCommand") == "오른쪽 정지"));
            Assert.Equal(Color.OrangeRed, Back("btnPLCCDCommand"));
            Assert.True(Ui(() => C("btnPLCCDState").Visible));
        }

        [Fact]
        public void CommStatShowsTheLastTelegramAndReading()
        {
            // Entering 9 and pressing button1 opens a CommStat window.
            Ui(() => { C("textBox1").Text = "9"; ((Button)C("button1")).PerformClick(); return 0; });
            fx.Yard.Send(Sample("other_jobs.txt"));
            // True when an open CommStat window has a TextBox containing s.
            Func<string, bool> shown = s => Ui(() => Application.OpenForms.OfType<CommStat>()
                .Any(f => f.Controls.OfType<TextBox>().Any(t => t.Text.Contains(s))));
            Assert.True(Until(() => shown("YPSCS06")));
            Assert.True(shown("DX-0"));
            // The windows are closed so that later tests and the exit find none left open.
            Ui(() => { foreach (CommStat f in Application.OpenForms.OfType<CommStat>().ToList()) f.Close(); return 0; });
        }

        // In the target window, in tong mode AUTO, the tong key's change and the hoist's rise send
        // the report once: pick-up "1" -> "0" and a rise over 200, put-down "0" -> "1" and over 50.
        [Fact]
        public void TongKeyAndHoistSendTheReportsByThemselves()
        {
            // Dz answers with the current height field, so AutoReport can raise the hoist by
            // changing one value.
            fx.Dz.Answer = m => "DZ-" + height.ToString("000000") + "   ";
            PickUpOrder();
            Move(12000, 12000);
            // 3300 is 300 above 3000, more than the 200 a pick-up needs. Later, 3100 is 100 above,
            // more than the 50 a put-down needs.
            AutoReport("1", "0", 3300, "YPSCR01");
            fx.Yard.Send(Sample("putdown.txt"));
            // The put-down state must be in and bPickPutUsed cleared before the second report can
            // go.
            Assert.True(Until(() => Common.strJobState == "down" && !Common.bPickPutUsed));
            Move(28000, 8000);
            AutoReport("0", "1", 3100, "YPSCR02");
            // This restores the fixed answer for the tests that follow.
            fx.Dz.Answer = m => "DZ-003000   ";
        }

        /// <summary>
        /// volatile, because the Dz port's thread reads it.
        /// </summary>
        volatile int height;

        void AutoReport(string before, string after, int rise, string report)
        {
            int mark = fx.Yard.Count;
            // The height stays at 3000 while the tong key changes.
            height = 3000;
            foreach (string key in new[] { before, after })
            {
                // D302 tong key, D304 mode AUTO.
                fx.Words = "00000001000" + key + "0001000100FA00C8" + new string('0', 16);
                // The wait lasts until the screen has taken the key and AUTO mode, and then each
                // value is held 1.2 s before the next change.
                Assert.True(Until(() => Common.strTongMode == "A" && Common.strTongKey == key));
                Thread.Sleep(1200);
            }
            height = rise;
            Assert.NotNull(fx.Yard.Wait(t => t.StartsWith(report), mark));
            // After another 1.5 s there is still only one report, so it was sent once.
            Thread.Sleep(1500);
            lock (fx.Yard.Got) Assert.Single(fx.Yard.Got.Skip(mark), t => t.StartsWith(report));
        }

        [Fact]
        public void RequestButtonsSendModeFaultAndJobRequests()
        {
            int mark = fx.Yard.Count;
            Click("btn_REQ_ONOFFMODE");
            // The YPSCR06 body holds the crane number followed by 2.
            Assert.Equal("DACR012", fx.Yard.Wait(t => t.StartsWith("YPSCR06"), mark).Substring(70, 7));
            Click("btn_REQ_FAULT");
            // The YPSCR04 body holds the crane number followed by B0000.
            Assert.Equal("DACR01B0000", fx.Yard.Wait(t => t.StartsWith("YPSCR04"), mark).Substring(70, 11));
            Click("btn_REQ_JOB");
            Assert.NotNull(fx.Yard.Wait(t => t.StartsWith("YPSCR03") && t.Substring(70, 6) == "DACR01", mark));
        }

        [Fact]
        public void CarStopButtonSendsItsCar()
        {
            int mark = fx.Yard.Count;
            Click("btnNO2_BGY_STOP");
            // The car button sends the crane number followed by that button's car, DATR02.
            Assert.Equal("DACR01DATR02", fx.Yard.Wait(t => t.StartsWith("YPSCR09"), mark).Substring(70, 12));
        }

        [Fact]
        public void OtherCranesJobsFillTwoSlots()
        {
            fx.Yard.Send(Sample("other_jobs.txt"));
            // Both slots are filled from the same telegram.
            Assert.True(Until(() => Text("lbl_OTHER_JOB_NO2") == "03"));
            Assert.Equal("02", Text("lbl_OTHER_JOB_NO"));
            Assert.Equal("DA0305", Text("lbl_OTHER_JOB_UP"));
            Assert.Equal("DA0601", Text("lbl_OTHER_JOB_DOWN2"));
        }

        [Fact]
        public void HeightResetSendsTheResetFrameAfterConfirming()
        {
            // The reset is offered while the height link is up.
            Assert.True(Until(() => Back("btnDZLASER_INFO") == Color.LawnGreen));
            // Frames already recorded on the height port are skipped.
            int mark = fx.Dz.Count;
            ClickAndConfirm("btnDZLASER_INFO");
            Assert.NotNull(fx.Dz.Wait(f => f.Contains("0100030"), mark));
        }

        [Fact]
        public void TestBoxMovesTheCraneAndJumpsToTheTarget()
        {
            PickUpOrder();
            // Stopping the feeds keeps new readings from overwriting the keyed moves.
            fx.Dx.Push = fx.Dy.Push = null;
            Thread.Sleep(300);
            int x = Common.intDX, y = Common.intDY;
            MethodInfo key = typeof(HmiScreen).GetMethod("textBox1_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            // The private key handler is called directly with a null sender. NumPad6 adds 500 to
            // DX and NumPad2 subtracts 500 from DY.
            Ui(() => key.Invoke(S, new object[] { null, new KeyEventArgs(Keys.NumPad6) }));
            Ui(() => key.Invoke(S, new object[] { null, new KeyEventArgs(Keys.NumPad2) }));
            Assert.Equal(x + 500, Common.intDX);
            Assert.Equal(y - 500, Common.intDY);
            // "3" with button1 jumps to the order's targets, DX 12000 and DZ 3000.
            Ui(() => { C("textBox1").Text = "3"; ((Button)C("button1")).PerformClick(); return 0; });
            Assert.Equal(12000, Common.intDX);
            Assert.Equal(3000, Common.intDZ);
            // Move restarts the feeds at the target, so later tests start from there.
            Move(12000, 12000);
        }

        [Fact]
        public void ExitClosesTheLinks()
        {
            Port[] ports = { fx.Yard, fx.Dx, fx.Dy, fx.Dz, fx.Plc, fx.Cd };
            // Closed may already be set by earlier reconnects, so it is reset before the exit.
            foreach (Port p in ports) p.Closed.Reset();
            Click("button2");
            // Click returns after the handler has run on the UI thread, and by then the form is
            // disposed.
            Assert.True(S.IsDisposed);
            // Every listener must see its link end within 5 s.
            foreach (Port p in ports) Assert.True(p.Closed.WaitOne(5000));
        }
    }
}
