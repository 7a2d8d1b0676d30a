/*
 * Process-wide state kept as public static fields with starting values, read and written by the
 * connect, send and receive threads without any lock. The communication classes use a few of them.
 * The connect loops set bCDPlcStat and bTcpStat, and each SocketSend checks its flag before
 * writing. The send and receive label methods set bSystemOnOff and bPickPutUsed as a side effect.
 */
namespace CLTS
{
    public class Common
    {
        /// <summary>
        /// True from a successful PlcCollisionDetection connect until its SocketClose or a failed
        /// connect attempt; while it is false, that class's SocketSend returns false without
        /// writing anything.
        /// </summary>
        public static bool bCDPlcStat = false;
        public static bool bDxClose = false;
        public static bool bDxStat = false;
        public static bool bDyClose = false;
        public static bool bDyStat = false;
        public static bool bDzOnOff = false;
        public static bool bDzStat = false;
        public static bool bJisiBeep = false;
        public static bool bKeyStat = false;
        public static bool bLoadCellUsed = false;
        public static bool bLoadStat = false;
        /// <summary>
        /// Set true by TcpYard.TcpSendLog after a YPSCR01 or YPSCR02 write succeeds, and set false
        /// by TcpYard.TcpRecvLog when received text begins with YPSCS01.
        /// </summary>
        public static bool bPickPutUsed = false;
        public static bool bRFUsed = false;
        public static bool bRfFlag = false;
        public static bool bRfStat = false;
        public static bool bSbPlcStat = false;
        /// <summary>
        /// Set true by a successful send whose text begins with YPSCD or YPSCR01; neither
        /// communication class sets it back to false.
        /// </summary>
        public static bool bSystemOnOff = false;
        /// <summary>
        /// Same role as bCDPlcStat, but for the TcpYard connection and its SocketSend.
        /// </summary>
        public static bool bTcpStat = false;
        public static bool m_bApproach = false;
        public static double dblDZcal = 1.0;
        public static double dblLoadCell = 0.0;
        public static double dblLoadTolMinus = 0.0;
        public static double dblLoadTolPlus = 0.0;
        public static int intBeforeDX = 0;
        public static int intBeforeDY = 0;
        public static int intDX = 0;
        public static int intDY = 0;
        public static int intDZ = 0;
        public static int intDxRcvCnt = 0;
        public static int intDyRcvCnt = 0;
        public static int intDzRcvCnt = 0;
        public static int intGapDx = 0;
        public static int intLaserXRevision = 0;
        public static int intLaserYRevision = 0;
        public static int intLaserZRevision = 0;
        public static int intLoadRcvCnt = 0;
        public static int intMaxDX = 34210;
        public static int intMaxDY = 3000;
        public static int intRecvDX = 0;
        public static int intRecvDY = 0;
        public static int intRecvDZ = 0;
        public static int intRf = 0;
        public static int intRfRcvCnt = 0;
        public static int intRfSeq = 0;
        public static int intRfSpan = 0;
        public static int intRfYul = 0;
        public static int intTong = 0;
        public static string AlarmMsg1 = "";
        public static string AlarmMsg2 = "";
        public static string AlarmMsg3 = "";
        public static string EventMsg1 = "";
        public static string EventMsg2 = "";
        public static string EventMsg3 = "";
        public static string strCabinDir = "+";
        public static string strCraneDir = "+";
        public static string strCraneName = "";
        /// <summary>
        /// TcpYard.RcvMsgEdit compares the six characters at offset 70 of each framed telegram with
        /// this value and passes on only the telegrams that match.
        /// </summary>
        public static string strCraneNo = "";
        public static string strDxtype = "600";
        public static string strDyType = "600";
        public static string strDySensorType = "A";
        public static string strFault = "B";
        public static string strJobState = "wait";
        public static string strLaserXDir = "+";
        public static string strLaserYDir = "+";
        public static string strMode = "1";
        public static string strPlcCD0 = "1";
        public static string strPlcCD1 = "1";
        public static string strPlcCD2 = "0";
        public static string strPlcCD3 = "0";
        public static string strPlcCD4 = "0";
        public static string strPlcCD5 = "0";
        public static string strPlcCD6 = "1";
        public static string strPlcCDLog = "";
        public static string strPlcCDPlace = "정상구간";
        /// <summary>
        /// Receive header values; TcpYard.TcpRecvLog matches the same text as literals rather than
        /// reading these fields.
        /// </summary>
        public static string strRcvHeader1 = "YPSCS01";
        public static string strRcvHeader2 = "YPSCS02";
        public static string strRcvHeader3 = "YPSCS03";
        public static string strRcvHeader4 = "YPSCS04";
        public static string strRfSeq = "";
        public static string strRfSpan = "";
        public static string strRfYul = "";
        /// <summary>
        /// Send header values, which TcpYard.TcpSendLog also matches as literals.
        /// </summary>
        public static string strSndHeader1 = "YPSCR01";
        public static string strSndHeader10 = "YPSCR10";
        public static string strSndHeader2 = "YPSCR02";
        public static string strSndHeader3 = "YPSCR03";
        public static string strSndHeader4 = "YPSCR04";
        public static string strSndHeader6 = "YPSCR06";
        public static string strSndHeader7 = "YPSCR07";
        public static string strSndHeader8 = "YPSCR08";
        public static string strSndHeader9 = "YPSCR09";
        public static string strTongKey = "2";
        public static string strTongMode = "0";
    }
}
