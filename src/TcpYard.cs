/*
 * Keeps a TCP client link to a yard server alive and exchanges variable-length telegrams with it.
 * Start runs SocketConn on a background thread, which retries until connected, sets
 * Common.bTcpStat and starts SocketRecv for that connection. SocketRecv logs each chunk and feeds
 * RcvMsgEdit, which frames each telegram from a 30-byte header that carries a length, keeps only
 * telegrams for Common.strCraneNo, and raises them through EventTrans. Text raised on
 * EventTrans.transHmiTcp is written by SocketSend. Failures on either path go through Reconnect.
 * Connect results and exception texts are also raised to the HMI as plain status messages.
 */
namespace CLTS
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    public class TcpYard : IChatPeer
    {
        /// <summary>
        /// Pause in milliseconds between the close and the new connect loop in Reconnect.
        /// </summary>
        private const int CONSTRECONNWAIT = 100;
        /// <summary>
        /// RcvMsgEdit starts a telegram at whichever of these two headers comes first in the
        /// buffer.
        /// </summary>
        private const string HEADER1 = "YPSCS";
        private const string HEADER2 = "YPSCR";
        /// <summary>
        /// Byte count for the next Read. It is 30 for a new header, and RcvMsgEdit lowers it to the
        /// number of bytes still missing.
        /// </summary>
        private int intRcvSize;
        private int m_Connecting;
        /// <summary>
        /// Set by Start and cleared by Stop and SocketClose; while it is set, Start returns false.
        /// </summary>
        private bool m_isRunning;
        private TcpClient m_Tcpc;
        private NetworkStream m_Stream;
        private string m_ServerIP;
        private int m_ServerPort;
        private Thread m_Th = null;
        private IPEndPoint iep;
        private LogManage log = new LogManage();
        private string strLogMsg;
        /// <summary>
        /// Receive text carried across reads until a whole telegram is present; null at start,
        /// which string concatenation treats as empty.
        /// </summary>
        private string strRcvBuf;
        private const string TASK = "TCP";

        public TcpYard()
        {
            this.intRcvSize = 30;
            this.strLogMsg = "";
            this.strRcvBuf = null;
            // Every message raised on transHmiTcp for the life of this instance is passed to
            // SocketSend.
            EventTrans.transHmiTcp += new TransEventHandler(this.HmiRecv);
        }

        ~TcpYard()
        {
            this.Stop();
        }

        /// <summary>
        /// Runs on the thread that raised the event. The bool from SocketSend is discarded, and on
        /// a write failure this thread waits inside Reconnect.
        /// </summary>
        public void HmiRecv(TransEventArgs args)
        {
            this.SocketSend(args.TransMsg);
        }

        /// <summary>
        /// Overload used for framed telegrams, carrying both the text and its bytes.
        /// </summary>
        public void HmiSend(string strMsg, byte[] bytMsg)
        {
            EventTrans.OnTransTcpHmi(new TransEventArgs { TransMsg = strMsg, TransByte = bytMsg });
        }

        /// <summary>
        /// Overload used for status text such as connect results and exception messages, so HMI
        /// listeners receive both kinds of message on the same event.
        /// </summary>
        public void HmiSend(string strMsg)
        {
            EventTrans.OnTransTcpHmi(new TransEventArgs { TransMsg = strMsg });
        }

        public void LogSend(string strMsg)
        {
            EventTrans.OnTransTcpLog(new TransEventArgs { TransMsg = strMsg });
        }

        /// <summary>
        /// Closes the client and then the stream, nulls both, reports to the HMI and clears
        /// bTcpStat and m_Connecting. It also clears m_isRunning, so Start is accepted again after
        /// a close. The method returns true even when the close throws.
        /// </summary>
        public bool SocketClose()
        {
            try
            {
                if (this.m_Tcpc != null)
                {
                    this.m_Tcpc.Close();
                    this.m_Tcpc = null;
                }
                if (this.m_Stream != null)
                {
                    this.m_Stream.Close();
                    this.m_Stream = null;
                }
                this.strLogMsg = "TCP 소켓 종료!!";
                this.log.LogWrite(TASK, this.strLogMsg);
                this.HmiSend(this.strLogMsg);
                Common.bTcpStat = false;
                this.m_Connecting = 0;
                this.m_isRunning = false;
                this.log.AlarmMsg("2005");
            }
            catch (Exception exception)
            {
                this.strLogMsg = "TCP 통신 Socket 종료 Exception Message[" + exception.Message + "] StackTrace[" + exception.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
                this.HmiSend(this.strLogMsg);
            }
            return true;
        }

        public bool SocketConn(int intFlag)
        {
            return false;
        }

        /// <summary>
        /// Blocks until a connection succeeds, retrying once a second, and then starts a background
        /// receive thread. The m_Connecting flag, taken atomically, turns away a second caller while
        /// a loop is already running, so the send and receive paths cannot both start one.
        /// </summary>
        public void SocketConn()
        {
            if (Interlocked.CompareExchange(ref this.m_Connecting, 1, 0) == 0)
            {
                while (true)
                {
                    try
                    {
                        this.m_Tcpc = new TcpClient();
                        // An address text that IPAddress.Parse rejects throws inside the try and
                        // is retried once a second like a refused connection.
                        this.iep = new IPEndPoint(IPAddress.Parse(this.m_ServerIP), this.m_ServerPort);
                        this.m_Tcpc.Connect(this.iep);
                        // A Write that stalls over 5000 ms fails and goes to the reconnect path in SocketSend.
                        this.m_Tcpc.SendTimeout = 5000;
                        this.m_Stream = this.m_Tcpc.GetStream();
                        this.strLogMsg = "IP[" + this.m_ServerIP + "] PORT[" + this.m_ServerPort + "] 서버 접속 성공";
                        this.log.LogWrite(TASK, this.strLogMsg);
                        this.log.AlarmMsg("2016");
                        // The HMI is told of the connect before bTcpStat is set, so a send
                        // triggered by this message returns false.
                        this.HmiSend(this.strLogMsg);
                        Common.bTcpStat = true;
                        Thread thread = new Thread(new ThreadStart(this.SocketRecv));
                        thread.IsBackground = true;
                        thread.Start();
                    }
                    catch (Exception e)
                    {
                        this.strLogMsg = "IP[" + this.m_ServerIP + "] PORT[" + this.m_ServerPort + "] 서버 접속 실패 Message[" + e.Message + "]";
                        this.log.LogErrorWrite(TASK, this.strLogMsg);
                        this.HmiSend(this.strLogMsg);
                        Common.bTcpStat = false;
                        this.m_Tcpc?.Close();
                        // 1000 ms between connect attempts.
                        Thread.Sleep(1000);
                        continue;
                    }
                    break;
                }
                // Freed only after a successful connect, since the retry loop has no other exit.
                this.m_Connecting = 0;
            }
        }

        /// <summary>
        /// Closes the link whose stream failed and connects again, unless that link was already
        /// closed or replaced; the lock lets only one of the send and receive paths do it.
        /// </summary>
        private void Reconnect(NetworkStream stream)
        {
            lock (this)
            {
                if (stream != this.m_Stream)
                {
                    return;
                }
                this.SocketClose();
            }
            Thread.Sleep(CONSTRECONNWAIT);
            this.SocketConn();
        }

        /// <summary>
        /// Returns false without writing when bTcpStat is clear or no stream exists. The logged
        /// SIZE is the byte count under Encoding.Default, padded to 3 digits.
        /// </summary>
        public bool SocketSend(string sndMsg)
        {
            byte[] buffer = new byte[sndMsg.Length];
            if (!Common.bTcpStat)
            {
                return false;
            }
            buffer.Initialize();
            // Local copy, so Reconnect compares against the stream this write used even if another
            // thread swaps m_Stream meanwhile.
            NetworkStream stream = this.m_Stream;
            if (stream == null)
            {
                return false;
            }
            try
            {
                buffer = Encoding.Default.GetBytes(sndMsg);
                stream.Write(buffer, 0, buffer.Length);
                // Labelled only after Write returns, so the shared flags that TcpSendLog sets
                // change only for telegrams actually written.
                string strMsgType = this.TcpSendLog(buffer.Length, sndMsg);
                this.strLogMsg = strMsgType + " SIZE[" + buffer.Length.ToString().PadLeft(3) + "] [" + sndMsg + "]";
                // YPSCR07 telegrams go to a separate interface log instead of the general log.
                if (!sndMsg.StartsWith("YPSCR07"))
                {
                    this.log.LogWrite(TASK, this.strLogMsg);
                }
                else
                {
                    this.log.LogTcpIFWrite(TASK, this.strLogMsg);
                }
                this.LogSend(this.strLogMsg);
            }
            catch (Exception e)
            {
                this.strLogMsg = "TCP송신 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
                this.HmiSend(this.strLogMsg);
                // Reconnect runs the connect loop on this thread, so the caller blocks until a
                // link is made again, unless another thread's loop is already running.
                this.Reconnect(stream);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Receive loop run on its own thread for each connection. A read of 0 bytes means the peer
        /// closed, so the socket is closed and reconnected from this thread and the loop exits; a
        /// new thread takes over from the new connection. Socket and IO errors do the same, while
        /// any other exception ends the thread with no reconnect. A connection that Stop, SocketClose
        /// or the send path already closed is not reconnected.
        /// </summary>
        public void SocketRecv()
        {
            // The captured stream belongs to this connection, so a replacement made by Reconnect
            // does not change what this thread reads.
            NetworkStream stream = this.m_Stream;
            try
            {
                while (this.m_Stream != null)
                {
                    // Sized from intRcvSize. For example, after 12 bytes of a 30-byte header, this
                    // asks for 18.
                    byte[] buffer = new byte[this.intRcvSize];
                    int intReadLen = stream.Read(buffer, 0, buffer.Length);
                    if (intReadLen <= 0)
                    {
                        this.strLogMsg = "BYTE[" + intReadLen + "]";
                        this.log.LogTcpIFWrite(TASK, this.strLogMsg);
                        // Called only for its side effects; with size 0 the seven spaces match no
                        // header, so no flag changes.
                        this.TcpRecvLog(intReadLen, "".PadRight(7));
                        this.Reconnect(stream);
                        return;
                    }
                    int i = 0;
                    int intBufLen = buffer.Length;
                    while (i < intBufLen)
                    {
                        if (buffer[i] == 0)
                        {
                            buffer[i] = 0x20;
                        }
                        i++;
                    }
                    string readData = Encoding.Default.GetString(buffer, 0, intReadLen);
                    string strMsgType = this.TcpRecvLog(intReadLen, readData);
                    this.strLogMsg = strMsgType + " SIZE[" + intReadLen.ToString().PadLeft(3) + "] [" + readData + "]";
                    // Every raw chunk goes to the interface log and to the log event before
                    // framing; framed telegrams for this crane are also written to the general
                    // log.
                    this.log.LogTcpIFWrite(TASK, this.strLogMsg);
                    this.LogSend(this.strLogMsg);
                    this.RcvMsgEdit(intReadLen, readData);
                }
            }
            catch (SocketException exception)
            {
                this.strLogMsg = "TCP수신 SocketException Message[" + exception.Message + "] StackTrace[" + exception.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
                this.HmiSend(this.strLogMsg);
                this.Reconnect(stream);
            }
            catch (IOException e)
            {
                this.strLogMsg = "TCP수신 IOException Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
                this.HmiSend(this.strLogMsg);
                this.Reconnect(stream);
            }
            catch (Exception e)
            {
                this.strLogMsg = "TCP수신 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
                this.HmiSend(this.strLogMsg);
            }
        }

        /// <summary>
        /// Stores the address and starts the connect loop on a background thread, returning before
        /// any connection exists. It returns false when m_isRunning is already set or the thread
        /// fails to start.
        /// </summary>
        public bool Start(string IPAddr, int PortNo)
        {
            bool bStarted;
            try
            {
                if (this.m_isRunning)
                {
                    bStarted = false;
                }
                else
                {
                    this.m_ServerIP = IPAddr;
                    this.m_ServerPort = PortNo;
                    this.m_Th = new Thread(new ThreadStart(this.SocketConn));
                    this.m_Th.IsBackground = true;
                    this.m_Th.Start();
                    this.m_isRunning = true;
                    bStarted = true;
                }
            }
            catch (Exception e)
            {
                this.strLogMsg = "TCP 통신 스레드 시작 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
                this.HmiSend(this.strLogMsg);
                bStarted = false;
            }
            return bStarted;
        }

        /// <summary>
        /// Closes the stream and client and aborts the connect thread. Receive threads are not
        /// aborted here and end, without reconnecting, when their read fails. The return value is
        /// the running flag as it stood, not whether the stop succeeded; it is cleared, so Start
        /// can be called again.
        /// </summary>
        public bool Stop()
        {
            lock (this)
            {
                if (this.m_Stream != null)
                {
                    this.m_Stream.Close();
                    this.m_Stream = null;
                }
                if (this.m_Tcpc != null)
                {
                    this.m_Tcpc.Close();
                    this.m_Tcpc = null;
                }
            }
            if (this.m_Th != null)
            {
                this.m_Th.Abort();
                this.m_Th = null;
            }
            if (!this.m_isRunning)
            {
                return false;
            }
            this.m_isRunning = false;
            return true;
        }

        /// <summary>
        /// Labels received text by its first seven characters and pads the label to 20 characters.
        /// Below size 7, the whole text is compared. It runs both on raw chunks and on framed
        /// headers, so a YPSCS01 at the start of either clears bPickPutUsed.
        /// </summary>
        public string TcpRecvLog(int intSize, string strMsg)
        {
            string strMsgType = "수신 ";
            string strHeader = "";
            try
            {
                if (intSize >= 7)
                {
                    strHeader = strMsg.Substring(0, 7);
                }
                else
                {
                    strHeader = strMsg;
                }
                switch (strHeader)
                {
                    case "YPSCS01":
                        strMsgType = strMsgType + "Crane 작업지시";
                        // Together with TcpSendLog, this makes bPickPutUsed false after a YPSCS01
                        // arrives and true after a YPSCR01 or YPSCR02 is written.
                        Common.bPickPutUsed = false;
                        break;
                    case "YPSCS02":
                        strMsgType = strMsgType + "Crane 초기정보";
                        break;
                    case "YPSCS03":
                        strMsgType = strMsgType + "Crane 응답정보";
                        break;
                    case "YPSCS04":
                        strMsgType = strMsgType + "파일러 Interlock 응답";
                        break;
                    case "YPSCS05":
                        strMsgType = strMsgType + "디파일러 Interlock 응답";
                        break;
                    default:
                        strMsgType = strMsgType + "기타로그";
                        break;
                }
            }
            catch (Exception e)
            {
                this.strLogMsg = "수신 로그 기록 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
            }
            // Fixed width keeps the SIZE column aligned in the logs.
            return strMsgType.PadRight(20);
        }

        /// <summary>
        /// Send-side label. Some headers set shared flags as a side effect: YPSCR01 sets
        /// bSystemOnOff, and the pick-up and put-down results YPSCR01 and YPSCR02 set bPickPutUsed.
        /// </summary>
        public string TcpSendLog(int intSize, string strMsg)
        {
            string strMsgType = "송신 ";
            string strHeader = "";
            try
            {
                // The caller's intSize is trusted; text shorter than seven characters with an
                // intSize of 7 or more throws in Substring, and the bare prefix is returned.
                if (intSize >= 7)
                {
                    strHeader = strMsg.Substring(0, 7);
                }
                else
                {
                    strHeader = strMsg;
                }
                switch (strHeader)
                {
                    case "YPSCR01":
                        strMsgType = strMsgType + "Crane 권상실적";
                        Common.bSystemOnOff = true;
                        Common.bPickPutUsed = true;
                        break;
                    case "YPSCR02":
                        strMsgType = strMsgType + "Crane 권하실적";
                        Common.bPickPutUsed = true;
                        break;
                    case "YPSCR03":
                        strMsgType = strMsgType + "Crane 작업지시요구";
                        break;
                    case "YPSCR04":
                        strMsgType = strMsgType + "설비 고장복구실적";
                        break;
                    case "YPSCR06":
                        strMsgType = strMsgType + "Crane 운전모드 변경";
                        break;
                    case "YPSCR07":
                        strMsgType = strMsgType + "Crane 위치정보";
                        break;
                    case "YPSCR08":
                        strMsgType = strMsgType + "파일러 Interlock 요구/해제";
                        break;
                    case "YPSCR09":
                        strMsgType = strMsgType + "디파일러 Interlock 요구/해제";
                        break;
                    case "YPSCR10":
                        strMsgType = strMsgType + "픽업 Interlock 상태";
                        break;
                    default:
                        strMsgType = strMsgType + "기타로그";
                        break;
                }
            }
            catch (Exception e)
            {
                this.strLogMsg = "송신 로그 기록 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
            }
            return strMsgType.PadRight(20);
        }

        public void SndMsg_Edit(string sndMsg)
        {
        }

        /// <summary>
        /// Frames telegrams out of strRcvBuf. A read shorter than the size requested is kept, and
        /// the next read asks for the rest of that size.
        /// </summary>
        public void RcvMsgEdit(int intReadSize, string strRcvMsg)
        {
            int intRemain = 0;
            int intDataLen = 0;
            int intMsgLen = 0;
            int intStart = 0;
            string strHeader = "";
            try
            {
                if (intReadSize < this.intRcvSize)
                {
                    this.strRcvBuf = this.strRcvBuf + strRcvMsg;
                    // Example: 30 requested and 12 read, so 12 are kept and the next read asks for
                    // 18.
                    this.intRcvSize = this.intRcvSize - intReadSize;
                }
                else
                {
                    this.strRcvBuf = this.strRcvBuf + strRcvMsg;
                    byte[] bytes = new byte[intReadSize];
                    // Lengths below are taken from the byte form of the whole buffer, while the
                    // header positions come from string indexes.
                    bytes = Encoding.Default.GetBytes(this.strRcvBuf);
                    int intIdx1 = this.strRcvBuf.IndexOf(HEADER1, 0);
                    int intIdx2 = this.strRcvBuf.IndexOf(HEADER2, 0);
                    // The earlier header is taken; any text in front of it is skipped because the
                    // telegram is decoded from intStart.
                    if ((intIdx1 >= 0) && (intIdx2 >= 0))
                    {
                        if (intIdx1 < intIdx2)
                        {
                            intStart = intIdx1;
                        }
                        else
                        {
                            intStart = intIdx2;
                        }
                    }
                    else if ((intIdx1 >= 0) && (intIdx2 < 0))
                    {
                        intStart = intIdx1;
                    }
                    else if ((intIdx1 < 0) && (intIdx2 >= 0))
                    {
                        intStart = intIdx2;
                    }
                    else
                    {
                        // With no header in the buffer, everything is discarded and the next read
                        // asks for a fresh 30 bytes.
                        this.strRcvBuf = "";
                        this.intRcvSize = 30;
                        return;
                    }
                    intRemain = bytes.Length - intStart;
                    if (intRemain < 30)
                    {
                        // The header is not yet whole: keep it and read the rest of it.
                        this.intRcvSize = 30 - intRemain;
                    }
                    else
                    {
                        strHeader = this.strRcvBuf.Substring(intStart, 30);
                        // Characters 26 to 29 of the header hold the body length as decimal
                        // digits, and the whole telegram is that plus 70. For example, 0015 gives
                        // 85 bytes. Text that is not a number throws FormatException, and the
                        // catch drops the buffer.
                        intDataLen = Convert.ToInt32(strHeader.Substring(26, 4));
                        intMsgLen = intDataLen + 70;
                        if (intRemain >= intMsgLen)
                        {
                            string strMsg = "";
                            byte[] bytMsg = new byte[intMsgLen];
                            strMsg = Encoding.Default.GetString(bytes, intStart, intMsgLen);
                            bytMsg = Encoding.Default.GetBytes(strMsg);
                            // Characters 70 to 75 must equal Common.strCraneNo; other telegrams
                            // are consumed without being logged or raised. A telegram shorter than
                            // 76 characters throws here, and the catch drops the buffer.
                            if (strMsg.Substring(70, 6).Equals(Common.strCraneNo))
                            {
                                this.strLogMsg = this.TcpRecvLog(7, strMsg.Substring(0, 7)) + " SIZE[" + bytMsg.Length.ToString().PadLeft(3) + "] [" + strMsg + "]";
                                this.log.LogWrite(TASK, this.strLogMsg);
                                this.HmiSend(strMsg, bytMsg);
                            }
                            // Only one telegram is taken per call. Example: with 100 bytes from
                            // intStart and an 85-byte telegram, 15 bytes are kept and the next
                            // read asks for 15.
                            if (intRemain > intMsgLen)
                            {
                                // Bytes left after one telegram stay in the buffer, and the next
                                // read asks only for that many. When the telegram is not yet
                                // complete, the else below asks for just the missing count.
                                this.strRcvBuf = Encoding.Default.GetString(bytes, intStart + intMsgLen, bytes.Length - intStart - intMsgLen);
                                this.intRcvSize = (bytes.Length - intStart) - intMsgLen;
                            }
                            else
                            {
                                this.strRcvBuf = "";
                                this.intRcvSize = 30;
                            }
                        }
                        else
                        {
                            // Example: an 85-byte telegram with 40 bytes present asks for 45 more,
                            // and the buffer is kept.
                            this.intRcvSize = intMsgLen - intRemain;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any parse or substring error drops the buffered text, but intRcvSize keeps its
                // last value for the next read.
                this.strRcvBuf = "";
                this.strLogMsg = "TCP수신편집 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
            }
        }
    }
}
