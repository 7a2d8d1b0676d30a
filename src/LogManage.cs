/*
 * Appends timestamped lines to one file per kind and local day in a Log folder beside the program,
 * and keeps the last three event and alarm texts in Common for the screen. EventMsg and AlarmMsg
 * turn a code into text through msgTable, rotate that text into Common, and then log it through
 * the same Write as the plain log methods. One static lock serializes appends and rotations across
 * all instances. LogDel prunes old files by their last write time.
 */
namespace CLTS
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Per-day log files in a Log folder beside the program (event, alarm, error, interface and
    /// anti-collision), and the event and alarm codes that become the screen's messages.
    /// </summary>
    public class LogManage
    {
        /// <summary>
        /// Static, so every LogManage instance shares it. Shift and Write take it one after the
        /// other, never nested.
        /// </summary>
        private static readonly object lockLog = new object();

        /// <summary>
        /// A code missing from this table is not an error, because Shift shows and logs the code
        /// string itself.
        /// </summary>
        private static readonly Dictionary<string, string> msgTable = new Dictionary<string, string>
        {
            { "1000", "권상 작업지시를 수신하였습니다" },
            { "1001", "권하 작업지시를 수신하였습니다" },
            { "1002", "초기정보를 수신하여 적용하였습니다" },
            { "1003", "응답정보를 수신하였습니다" },
            { "1004", "인터락 응답을 수신하였습니다" },
            { "1005", "권상실적을 송신하였습니다" },
            { "1006", "권하실적을 송신하였습니다" },
            { "1007", "작업지시를 요구하였습니다" },
            { "1012", "차량정지를 송신하였습니다" },
            { "1013", "고장등록을 요청하였습니다" },
            { "1014", "고장복구를 요청하였습니다" },
            { "1015", "작업지시 초기화를 요청하였습니다" },
            { "1016", "온라인 모드를 요청하였습니다" },
            { "1017", "오프라인 모드를 요청하였습니다" },
            { "1019", "집게모드 차상국을 요청하였습니다" },
            { "1020", "집게모드 AUTO를 요청하였습니다" },
            { "1021", "권하완료를 수신하였습니다" },
            { "1022", "대기상태 전환을 수신하였습니다" },
            { "1023", "정의되지 않은 작업형태입니다" },
            { "2001", "권상 상태가 아닙니다" },
            { "2002", "권하 상태가 아닙니다" },
            { "2003", "권상 위치가 목표 범위를 벗어났습니다" },
            { "2004", "권하 위치가 목표 범위를 벗어났습니다" },
            { "2005", "통신이 종료되었습니다" },
            { "2015", "서버와 연결되지 않았습니다" },
            { "2016", "서버와 연결되었습니다" },
        };

        private static string LogPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"); }
        }

        public void LogWrite(string task, string msg) { Write("Event", task, msg); }
        public void LogErrorWrite(string task, string msg) { Write("Error", task, msg); }
        public void LogTcpIFWrite(string task, string msg) { Write("TcpIF", task, msg); }
        public void LogPlcCDStatWrite(string task, string msg) { Write("PlcCD", task, msg); }
        public void LogPlcCDIFWrite(string task, string msg) { Write("PlcCDIF", task, msg); }

        public void EventMsg(string code)
        {
            Write("Event", "EVENT", Shift(ref Common.EventMsg1, ref Common.EventMsg2, ref Common.EventMsg3, code));
        }

        public void AlarmMsg(string code)
        {
            Write("Alarm", "ALARM", Shift(ref Common.AlarmMsg1, ref Common.AlarmMsg2, ref Common.AlarmMsg3, code));
        }

        // The code's text becomes message 1; the older ones move to 2 and 3.
        private static string Shift(ref string msg1, ref string msg2, ref string msg3, string code)
        {
            string text;
            // For example, code "9999" is not in the table, so "9999" itself becomes message 1 and
            // the logged text.
            if (!msgTable.TryGetValue(code, out text))
            {
                text = code;
            }
            // The lock makes the three moves a single step against another Shift, so two codes
            // arriving together are rotated one after the other.
            lock (lockLog)
            {
                msg3 = msg2;
                msg2 = msg1;
                msg1 = text;
            }
            return text;
        }

        /// <summary>
        /// The seven anti-collision flags in words, followed by the zone text that CheckImpactZone
        /// left in Common.strPlcCDLog.
        /// </summary>
        public string PlcCDMsgCode(string flags)
        {
            // Padding with spaces lets null or short flag strings through without an index error.
            // A padded position is never '1', and a padded seventh is not '0', so "11" gives "
            // [충돌방지 ON, 정상] " followed by the zone text. Characters past the seventh are ignored.
            string f = (flags ?? "").PadRight(7);
            string msg = " [충돌방지 " + (f[0] == '1' ? "ON" : "OFF");
            if (f[1] == '1') msg += ", 정상";
            if (f[2] == '1') msg += ", 오른쪽 감속";
            if (f[3] == '1') msg += ", 왼쪽 감속";
            if (f[4] == '1') msg += ", 오른쪽 정지";
            if (f[5] == '1') msg += ", 왼쪽 정지";
            // Unlike the other flags, this one is reported when it is '0'.
            if (f[6] == '0') msg += ", 제어OFF";
            return msg + "] " + Common.strPlcCDLog;
        }

        /// <summary>
        /// Deletes the log files last written before today plus days (the screen passes -30).
        /// </summary>
        public void LogDel(int days)
        {
            try
            {
                if (!Directory.Exists(LogPath))
                {
                    return;
                }
                // With days at -30, limit is midnight thirty days back, and any file last written
                // before then is deleted, whatever date its name carries.
                DateTime limit = DateTime.Today.AddDays(days);
                // Only .log files are matched. A failure on one file ends the loop there and is
                // logged to the error file.
                foreach (string file in Directory.GetFiles(LogPath, "*.log"))
                {
                    if (File.GetLastWriteTime(file) < limit)
                    {
                        File.Delete(file);
                    }
                }
            }
            catch (Exception e)
            {
                LogErrorWrite("LOG", "로그 삭제 Exception Message[" + e.Message + "]");
            }
        }

        private static void Write(string kind, string task, string msg)
        {
            // Any failure is swallowed, so logging never throws into its caller and the line is
            // simply lost.
            try
            {
                lock (lockLog)
                {
                    Directory.CreateDirectory(LogPath);
                    // One file per kind and local day: kind "Event" gives "Event_", the
                    // eight-digit yyyyMMdd date, and ".log".
                    string file = Path.Combine(LogPath, kind + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
                    File.AppendAllText(file, "[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "] [" + task + "] " + msg + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
