/*
 * Keeps a TCP client link to a configured server alive and carries 24-byte telegrams in both
 * directions. Start runs SocketConn on a background thread, which retries until it connects, sets
 * Common.bCDPlcStat and starts SocketRecv on its own thread. SocketRecv reads chunks, logs them
 * and feeds RcvMsgEdit, which collects text in strRcvBuf and raises each framed telegram to
 * listeners through EventTrans. Messages raised on EventTrans.transHmiPlcCD are written to the
 * socket by SocketSend. A failed read or write goes through Reconnect, which closes the link under
 * a lock and then runs SocketConn again.
 */
namespace CLTS
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    public class PlcCollisionDetection : IChatPeer
    {
        /// <summary>
        /// Pause in milliseconds, taken in Reconnect after the close and before the new connect
        /// loop starts.
        /// </summary>
        private const int CONSTRECONNWAIT = 100;
        /// <summary>
        /// RcvMsgEdit starts a frame at whichever of HEADER1 and HEADER2 occurs first in the
        /// buffer.
        /// </summary>
        private const string HEADER1 = "YPRCD";
        private const string HEADER2 = "YPSCD";
        /// <summary>
        /// Byte count for the next Read. It is 24 for a new frame and smaller while a frame is
        /// partial; RcvMsgEdit sets it.
        /// </summary>
        private int intRcvSize;
        /// <summary>
        /// Holds 0 or 1 and is taken with CompareExchange in SocketConn. SocketClose puts it back
        /// to 0, so a later SocketConn can start a new loop.
        /// </summary>
        private int m_Connecting;
        /// <summary>
        /// Set by Start and cleared by Stop; while it is set, Start refuses to run a second time.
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
        /// Text carried between reads. It starts as null, and concatenating null in C# yields just
        /// the appended text.
        /// </summary>
        private string strRcvBuf;
        private const string TASK = "PLC CD";

        public PlcCollisionDetection()
        {
            this.intRcvSize = 24;
            this.strLogMsg = "";
            this.strRcvBuf = null;
            // The subscription lasts for the life of the instance, so each message raised on
            // transHmiPlcCD is written to this socket, or dropped while it is not connected.
            EventTrans.transHmiPlcCD += new TransEventHandler(this.HmiRecv);
        }

        ~PlcCollisionDetection()
        {
            this.Stop();
        }

        /// <summary>
        /// The bool from SocketSend is discarded, so a failed send shows up only in the error log.
        /// </summary>
        public void HmiRecv(TransEventArgs args)
        {
            this.SocketSend(args.TransMsg);
        }

        public void HmiSend(string strMsg, byte[] bytMsg)
        {
            EventTrans.OnTransPlcCDHmi(new TransEventArgs { TransMsg = strMsg, TransByte = bytMsg });
        }

        public void HmiSend(string strMsg)
        {
            EventTrans.OnTransPlcCDHmi(new TransEventArgs { TransMsg = strMsg });
        }

        public void LogSend(string strMsg)
        {
            EventTrans.OnTransPlcCDLog(new TransEventArgs { TransMsg = strMsg });
        }

        /// <summary>
        /// Closes the client and then the stream, nulls both, and clears bCDPlcStat, so SocketSend
        /// returns false until the next connect. It also frees m_Connecting. m_isRunning is left
        /// unchanged. The method returns true even when the close throws.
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
                this.strLogMsg = "PLC CD 소켓 종료!!";
                this.log.LogWrite(TASK, this.strLogMsg);
                Common.bCDPlcStat = false;
                this.m_Connecting = 0;
                this.log.AlarmMsg("2005");
            }
            catch (Exception exception)
            {
                this.strLogMsg = "PLC CD 통신 Socket 종료 Exception Message[" + exception.Message + "] StackTrace[" + exception.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
            }
            return true;
        }

        public bool SocketConn(int intFlag)
        {
            return false;
        }

        /// <summary>
        /// Only the caller that moves m_Connecting from 0 to 1 runs the loop; any other caller
        /// returns at once. Each pass builds a new TcpClient. On success it stores the stream, sets
        /// the status flag, starts SocketRecv and leaves. On failure it closes that client and
        /// tries again after 1000 ms, with no limit on the number of attempts.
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
                        // An address text that IPAddress.Parse rejects throws inside the try, so
                        // it is retried the same way as a refused connection.
                        this.iep = new IPEndPoint(IPAddress.Parse(this.m_ServerIP), this.m_ServerPort);
                        this.m_Tcpc.Connect(this.iep);
                        this.m_Tcpc.SendTimeout = 5000;
                        this.m_Stream = this.m_Tcpc.GetStream();
                        this.strLogMsg = "IP[" + this.m_ServerIP + "] PORT[" + this.m_ServerPort + "] 서버 접속 성공";
                        this.log.LogWrite(TASK, this.strLogMsg);
                        this.log.AlarmMsg("2016");
                        // The flag is set before the receive thread starts, so SocketSend can
                        // already write while the first Read is pending.
                        Common.bCDPlcStat = true;
                        Thread thread = new Thread(new ThreadStart(this.SocketRecv));
                        thread.IsBackground = true;
                        thread.Start();
                    }
                    catch (Exception e)
                    {
                        this.strLogMsg = "IP[" + this.m_ServerIP + "] PORT[" + this.m_ServerPort + "] 서버 접속 실패 Message[" + e.Message + "]";
                        this.log.LogErrorWrite(TASK, this.strLogMsg);
                        Common.bCDPlcStat = false;
                        this.m_Tcpc?.Close();
                        Thread.Sleep(1000);
                        continue;
                    }
                    break;
                }
                // Released only after the loop has connected, so every concurrent caller has
                // already returned.
                this.m_Connecting = 0;
            }
        }

        /// <summary>
        /// Closes the link whose stream failed and connects again, unless that link was already
        /// closed or replaced; the lock lets only one of the send and receive paths do it.
        /// </summary>
        private void Reconnect(NetworkStream stream)
        {
            // Stop takes the same lock while it nulls m_Stream, so a failure noticed afterwards
            // finds a different stream and does not reconnect.
            lock (this)
            {
                if (stream != this.m_Stream)
                {
                    return;
                }
                this.SocketClose();
            }
            // The sleep and the connect loop run outside the lock, so Stop is not blocked while
            // the link is retried.
            Thread.Sleep(CONSTRECONNWAIT);
            this.SocketConn();
        }

        /// <summary>
        /// Returns false without writing when the link is down or the stream is null. Text is
        /// encoded with Encoding.Default, so the logged SIZE is a byte count. On a write error it
        /// calls Reconnect and blocks the calling thread in the connect loop unless another thread
        /// is already running it.
        /// </summary>
        public bool SocketSend(string sndMsg)
        {
            byte[] buffer = new byte[sndMsg.Length];
            if (!Common.bCDPlcStat)
            {
                return false;
            }
            buffer.Initialize();
            // Local copy, so Reconnect compares against the stream this write actually used even
            // if another thread replaces m_Stream meanwhile.
            NetworkStream stream = this.m_Stream;
            if (stream == null)
            {
                return false;
            }
            try
            {
                buffer = Encoding.Default.GetBytes(sndMsg);
                stream.Write(buffer, 0, buffer.Length);
                string strMsgType = this.PlcSendLog(buffer.Length, sndMsg);
                this.strLogMsg = strMsgType + " SIZE[" + buffer.Length.ToString().PadLeft(2) + "] [" + sndMsg + "]";
                // The status log gets the line plus whatever PlcCDMsgCode returns for the whole
                // sent text.
                this.log.LogPlcCDStatWrite(TASK, this.strLogMsg + this.log.PlcCDMsgCode(sndMsg));
                this.LogSend(this.strLogMsg);
            }
            catch (Exception e)
            {
                this.strLogMsg = "PLC CD 송신 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
                this.Reconnect(stream);
                return false;
            }
            return true;
        }

        public void SocketRecv()
        {
            // Captures this connection's stream, so a replacement made by Reconnect does not
            // redirect this thread's reads.
            NetworkStream stream = this.m_Stream;
            try
            {
                // The condition reads the field, so a close that nulls m_Stream ends the loop; the
                // Read itself still uses the captured stream.
                while (this.m_Stream != null)
                {
                    // Sized from intRcvSize. For example, after 10 bytes of a frame starting at
                    // the buffer's start, RcvMsgEdit sets 14 and the next Read asks for 14.
                    byte[] buffer = new byte[this.intRcvSize];
                    int intReadLen = stream.Read(buffer, 0, buffer.Length);
                    // A read of 0 bytes means the peer closed the connection; this thread
                    // reconnects and then exits, and the new connection starts its own receive
                    // thread.
                    if (intReadLen <= 0)
                    {
                        this.strLogMsg = "BYTE[" + intReadLen + "]";
                        this.log.LogPlcCDStatWrite(TASK, this.strLogMsg);
                        this.PlcRecvLog(intReadLen, "".PadRight(7));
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
                    // NULs become spaces, so the text keeps intReadLen characters.
                    string readData = Encoding.Default.GetString(buffer, 0, intReadLen);
                    string strMsgType = this.PlcRecvLog(intReadLen, readData);
                    this.strLogMsg = strMsgType + " SIZE[" + intReadLen.ToString().PadLeft(3) + "] [" + readData + "]";
                    this.LogSend(this.strLogMsg);
                    // Each chunk is logged before framing, so the log shows raw reads and, from
                    // RcvMsgEdit, the framed telegrams.
                    this.RcvMsgEdit(intReadLen, readData);
                }
            }
            catch (SocketException exception)
            {
                this.strLogMsg = "PLC CD 수신 SocketException Message[" + exception.Message + "] StackTrace[" + exception.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
                this.Reconnect(stream);
            }
            catch (IOException e)
            {
                this.strLogMsg = "PLC CD 수신 IOException Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
                this.Reconnect(stream);
            }
            catch (Exception e)
            {
                this.strLogMsg = "PLC CD수신 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
            }
        }

        /// <summary>
        /// Returns false when Start has already run and Stop has not cleared m_isRunning. Otherwise
        /// it stores the address and starts the connect loop on a background thread, returning
        /// before any connection is made.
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
                this.strLogMsg = "PLC CD 통신 스레드 시작 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
                bStarted = false;
            }
            return bStarted;
        }

        /// <summary>
        /// Under the lock that Reconnect uses, closes and nulls the stream and client, so a read or
        /// write failure that follows does not reconnect. It then aborts the connect thread. The
        /// return value reports whether m_isRunning was set, and the flag is cleared so Start can
        /// run again.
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
        /// Builds the log label: the receive prefix plus one suffix when the first five characters
        /// equal HEADER1 and another otherwise, padded to 10 characters. Below 5, the whole text is
        /// compared. For example, the zero-byte read passes size 0 and seven spaces and gets the
        /// second suffix. If the text is shorter than intSize says, Substring throws and the bare
        /// prefix is returned.
        /// </summary>
        public string PlcRecvLog(int intSize, string strMsg)
        {
            string strMsgType = "수신 ";
            string strHeader = "";
            try
            {
                if (intSize >= 5)
                {
                    strHeader = strMsg.Substring(0, 5);
                }
                else
                {
                    strHeader = strMsg;
                }
                if ((strHeader != null) && strHeader.Equals("YPRCD"))
                {
                    strMsgType = strMsgType + "충돌방지";
                }
                else
                {
                    strMsgType = strMsgType + "기타로그";
                }
            }
            catch (Exception e)
            {
                this.strLogMsg = "충돌방지 수신 로그 기록 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
            }
            return strMsgType.PadRight(10);
        }

        /// <summary>
        /// Send-side label, padded to 10 characters. As a side effect, text beginning with YPSCD
        /// sets Common.bSystemOnOff. The caller computes it only after Write returns, so a failed
        /// write leaves the flag unchanged.
        /// </summary>
        public string PlcSendLog(int intSize, string strMsg)
        {
            string strMsgType = "송신 ";
            string strHeader = "";
            try
            {
                if (intSize >= 5)
                {
                    strHeader = strMsg.Substring(0, 5);
                }
                else
                {
                    strHeader = strMsg;
                }
                if ((strHeader != null) && strHeader.Equals("YPSCD"))
                {
                    strMsgType = strMsgType + "충돌방지";
                    Common.bSystemOnOff = true;
                }
                else
                {
                    strMsgType = strMsgType + "충돌방지";
                }
            }
            catch (Exception e)
            {
                this.strLogMsg = "송신 로그 기록 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
            }
            return strMsgType.PadRight(10);
        }

        public void SndMsg_Edit(string sndMsg)
        {
        }

        /// <summary>
        /// Keeps one telegram of 24 bytes from the first YPRCD or YPSCD found and passes its first
        /// 12 characters on, then clears the whole buffer, dropping any bytes that came after it.
        /// </summary>
        public void RcvMsgEdit(int intReadSize, string strRcvMsg)
        {
            int intRemain = 0;
            int intMsgLen = 0;
            int intStart = 0;
            try
            {
                // Each read is appended first, so a frame split over several reads is searched as
                // one string.
                this.strRcvBuf = this.strRcvBuf + strRcvMsg;
                byte[] bytes = new byte[intReadSize];
                bytes = Encoding.Default.GetBytes(this.strRcvBuf);
                int intIdx1 = this.strRcvBuf.IndexOf(HEADER1, 0);
                int intIdx2 = this.strRcvBuf.IndexOf(HEADER2, 0);
                // The earlier of the two headers wins; for a buffer such as xxYPSCD…, intIdx1 is
                // -1 and intIdx2 is 2, so the frame starts at 2.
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
                    // With no header anywhere in the buffer, all of it is dropped, including a
                    // header cut off at the end of a read, and the next Read asks for a fresh 24
                    // bytes.
                    this.strRcvBuf = "";
                    this.intRcvSize = 24;
                    return;
                }
                // Worked case: the frame starts at 2 in a 20-byte buffer, so 18 bytes remain and
                // the next Read asks for 6.
                intRemain = bytes.Length - intStart;
                if (intRemain < 24)
                {
                    // An incomplete frame is kept, and the next read asks for the rest of it.
                    this.intRcvSize = 24 - intRemain;
                    return;
                }
                intMsgLen = 24;
                if (bytes.Length >= intMsgLen)
                {
                    string strMsg = "";
                    byte[] bytMsg = new byte[intMsgLen];
                    strMsg = Encoding.Default.GetString(bytes, intStart, intMsgLen);
                    // Keeps the header and the seven flags.
                    strMsg = strMsg.Substring(0, 12);
                    bytMsg = Encoding.Default.GetBytes(strMsg);
                    this.strLogMsg = this.PlcRecvLog(bytMsg.Length, strMsg) + " SIZE[" + bytMsg.Length.ToString().PadLeft(2) + "] [" + strMsg + "]";
                    // PlcCDMsgCode gets characters 5 to 11, the part after the five-character
                    // header.
                    this.log.LogPlcCDStatWrite(TASK, this.strLogMsg + this.log.PlcCDMsgCode(strMsg.Substring(5, 7)));
                    // Listeners on the PlcCD HMI event receive the 12-character text together with
                    // its bytes.
                    this.HmiSend(strMsg, bytMsg);
                    this.strRcvBuf = "";
                    this.intRcvSize = 24;
                }
                else
                {
                    this.intRcvSize = intMsgLen - bytes.Length;
                }
            }
            catch (Exception e)
            {
                // On any error the buffer is dropped, but intRcvSize keeps its last value for the
                // next Read.
                this.strRcvBuf = "";
                this.strLogMsg = "PLC CD 수신편집 Exception Message[" + intReadSize + strRcvMsg + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
            }
        }
    }
}
