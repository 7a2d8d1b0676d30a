/*
 * Keeps one TCP link to the server given to Start: a background thread retries the connect every
 * second, and each success starts a receive thread. Incoming reads are joined into frames that
 * begin with one of two header marks and carry the body length in a 30-character header; frames
 * whose first six body characters equal Common.strCraneNo go to the HMI through EventTrans, as do
 * status texts. Outgoing text arrives on the transHmiTcp event and is written by SocketSend, which
 * refuses while Common.bTcpStat is false. Send and receive failures meet in Reconnect, where
 * lock(this) and the identity of m_Stream let only one path rebuild the link.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace CLTS
{
	public class SocketClient
    {
        #region 클래스 정의
        private LogManage log = new LogManage();
        #endregion

        #region 변수 선언
        /// <summary>
        /// Scratch text reused by every logging path here, on the connect, receive and calling
        /// threads alike.
        /// </summary>
        string strLogMsg = "";
		private Thread m_Th;
		
		private bool m_isRunning;
		/// <summary>
		/// 0 when idle, 1 while SocketConn is retrying; only SocketConn sets it to 1, through
		/// Interlocked.
		/// </summary>
		private int m_Connecting;

		/// <summary>
		/// Both are replaced on each successful connect; Reconnect compares a captured stream with
		/// m_Stream to tell an old link from the current one.
		/// </summary>
		private TcpClient m_Tcpc = null;
		private NetworkStream m_Stream = null;

		private string m_ServerIP;
		private int m_ServerPort;
		private string TASK = "TCP";
		/// <summary>
		/// Pause in milliseconds between closing a failed link and connecting again.
		/// </summary>
		private const int CONSTRECONNWAIT = 100;
        /// <summary>
        /// RcvMsgEdit starts a frame at whichever of these two marks appears first in the buffer.
        /// </summary>
        private const string HEADER1 = "CM1BP";
        private const string HEADER2 = "SSCRN";

		/// <summary>
		/// Receive assembly state: strRcvBuf holds text not yet dispatched, intRcvSize is the byte
		/// count the next read asks for; 30 is the header length.
		/// </summary>
		private string strRcvBuf = "";
		private int intRcvSize = 30;

        IPEndPoint iep = null;
		#endregion

		#region TCP 클라이언트 초기화
		public SocketClient()
		{
			// Each instance subscribes here, so every message raised on transHmiTcp is written to
			// the server by HmiRecv.
			EventTrans.transHmiTcp += new TransEventHandler(HmiRecv);
		}

		~SocketClient()
		{
			Stop();
		}

		public bool Start(string IPAddr, int PortNo)
		{
			try
			{
				// A second Start while running returns false and starts no thread.
				if (m_isRunning) return false; 
			
				m_ServerIP = IPAddr;
				m_ServerPort = PortNo;
				// Start returns true as soon as this thread is started, before any connection
				// exists; sends fail until SocketConn sets Common.bTcpStat.
				m_Th = new Thread(new ThreadStart(SocketConn)); m_Th.IsBackground = true;
				m_Th.Start();

				m_isRunning = true;
				return true;
			}
			catch (Exception e)
			{
				strLogMsg = "TCP 통신 스레드 시작 Exception Message["+e.Message+"] StackTrace["+e.StackTrace+"]";
				log.LogErrorWrite(TASK, strLogMsg);
				HmiSend(strLogMsg);
				return false;
			}
		}

		/// <summary>
		/// Closes the stream before the client and aborts the connect thread. The return value only
		/// reports whether Start had succeeded; the running flag is cleared, so Start works again.
		/// </summary>
		public bool Stop()
		{
			// Same lock as Reconnect: once m_Stream is null, a failing send or receive finds its
			// stream differs and does not reconnect.
			lock (this)
			{
				if (m_Stream != null) { m_Stream.Close(); m_Stream = null; }
				if (m_Tcpc != null) { m_Tcpc.Close(); m_Tcpc = null; }
			}
			if (m_Th != null) { m_Th.Abort(); m_Th = null; }

			if (!m_isRunning) return false;
			m_isRunning = false;

			return true;
		}
		#endregion

		#region 소켓 처리
		/// <summary>
		/// Closes the client before the stream, the reverse of Stop, and returns true even when
		/// closing throws.
		/// </summary>
		public bool SocketClose()
		{
			try
			{
				if (m_Tcpc != null) { m_Tcpc.Close(); m_Tcpc = null; }
				if (m_Stream != null) { m_Stream.Close(); m_Stream = null; }

				strLogMsg = "TCP 소켓 종료!!";

				log.LogWrite(TASK, strLogMsg);
				HmiSend(strLogMsg);
				// With this false, SocketSend returns false at once until SocketConn succeeds
				// again.
				Common.bTcpStat = false;
				// Cleared so the SocketConn that follows is not turned away by its guard.
				m_Connecting = 0;

                log.AlarmMsg("2005");
			}
			catch (Exception e)
			{
				strLogMsg = "TCP 통신 Socket 종료 Exception Message["+e.Message+"] StackTrace["+e.StackTrace+"]";
				log.LogErrorWrite(TASK, strLogMsg);
				HmiSend(strLogMsg);
			}
			return true;
		}

		/// <summary>
		/// Retries every 1000 ms until a connect succeeds, then starts a new receive thread and
		/// returns. The m_Connecting guard, taken atomically, makes overlapping calls return at once.
		/// Send and receive error paths call this too, so they block until the link is back.
		/// </summary>
		public void SocketConn()
		{
			if (Interlocked.CompareExchange(ref m_Connecting, 1, 0) != 0) return;

			while(true)
			{
				try
				{					
					// A new TcpClient per attempt; a failed one is closed in the catch before the
					// 1000 ms wait.
					m_Tcpc = new TcpClient();
					iep = new IPEndPoint(IPAddress.Parse(m_ServerIP), m_ServerPort);
					m_Tcpc.Connect(iep);
					
					// A Write stalled for 5000 ms throws, which sends SocketSend into Reconnect.
					m_Tcpc.SendTimeout = 5000;

					m_Stream = m_Tcpc.GetStream();

					strLogMsg = "IP["+m_ServerIP+"] PORT["+m_ServerPort+"] 서버 접속 성공";

					log.LogWrite(TASK, strLogMsg);
                    log.AlarmMsg("2016");
					HmiSend(strLogMsg);
					
					// Set before the receive thread starts, so callers may send as soon as the
					// link is up.
					Common.bTcpStat = true;

					Thread th = new Thread(new ThreadStart(SocketRecv)); th.IsBackground = true;
					th.Start();
					break;
				}
				catch(Exception e)
				{
					strLogMsg = "IP["+m_ServerIP+"] PORT["+m_ServerPort+"] 서버 접속 실패 Message["+e.Message+"]";

					log.LogErrorWrite(TASK,strLogMsg);
					HmiSend(strLogMsg);

					Common.bTcpStat = false;
					m_Tcpc?.Close();
					Thread.Sleep(1000);
				}
			}

			// Reached only after a successful connect, since the loop has no other exit.
			m_Connecting = 0;
		}

		/// <summary>
		/// Closes the link whose stream failed and connects again, unless that link was already
		/// closed or replaced; the lock lets only one of the send and receive paths do it.
		/// </summary>
		private void Reconnect(NetworkStream stream)
		{
			lock (this)
			{
				if (stream != m_Stream) return;
				// Runs inside the lock, so m_Stream is already null when a second failing caller
				// takes the lock and compares.
				SocketClose();
			}
			// The wait and reconnect run outside the lock, so Stop is not held up by retries.
			Thread.Sleep(CONSTRECONNWAIT);
			SocketConn();
		}
		
		/// <summary>
		/// This overload connects nothing and always returns false.
		/// </summary>
		public bool SocketConn(int intFlag)
		{
			return false;
		}


		public bool SocketSend(string sndMsg)
		{
			int len = sndMsg.Length;
			byte[] sndValue = new byte[len];

		
			if(!Common.bTcpStat)
			{
				return false;
			}

			sndValue.Initialize();

			// Local copy so the stream passed to Reconnect is the one that failed, even if
			// m_Stream has been replaced meanwhile.
			NetworkStream stream = m_Stream;
			if (stream != null) 
			{
				// Encoding.Default can yield more bytes than characters; the logged SIZE is the
				// byte count.
				sndValue = Encoding.Default.GetBytes(sndMsg);

				try  
				{
					stream.Write(sndValue, 0, sndValue.Length);

					// Besides labelling the log line, TcpSendLog sets Common flags for some
					// message types.
					string strMsgType = TcpSendLog(sndValue.Length, sndMsg);
					
					strLogMsg = strMsgType+" SIZE["+sndValue.Length.ToString().PadLeft(3)+"] ["+sndMsg+"]";
					
					// SRCRN01 messages go to the interface log, all others to the general log.
					if(sndMsg.StartsWith("SRCRN01"))
						log.LogTcpIFWrite(TASK, strLogMsg);
					else
						log.LogWrite(TASK, strLogMsg);
					LogSend(strLogMsg);

					return true;
				}
				catch(Exception e)
				{
					strLogMsg = "TCP송신 Exception Message["+e.Message+"] StackTrace["+e.StackTrace+"]";
					
					log.LogErrorWrite(TASK, strLogMsg);
					HmiSend(strLogMsg);

					Reconnect(stream);

					return false;
				}
			}		
			return false;
		}

		/// <summary>
		/// Each read asks for at most intRcvSize bytes. That starts at the 30-byte header size and
		/// is later set by RcvMsgEdit. A read of 0 means the peer closed; this thread then ends,
		/// and SocketConn starts a new one, unless Stop, SocketClose or the send path already
		/// closed this connection.
		/// </summary>
		public void SocketRecv()
		{
			// Captured once; the loop test reads the field, so SocketClose or Stop clearing
			// m_Stream ends the loop after the current read.
			NetworkStream stream = m_Stream;
			try
			{
				while (m_Stream != null) 
				{
					byte[] rcvMessage = new byte[intRcvSize];
					int intReadSize = stream.Read(rcvMessage, 0, rcvMessage.Length);

					if(intReadSize <= 0)
					{
                        strLogMsg = "BYTE["+intReadSize+"]";

                        log.LogTcpIFWrite(TASK, strLogMsg);

                        TcpRecvLog(intReadSize, "".PadRight(7));

						Reconnect(stream);

						return;
					}
					else
					{
						// NUL bytes become spaces (32) so the decoded text holds no NUL; the whole
						// buffer is scanned although only intReadSize bytes are decoded.
						for(int i=0; i<rcvMessage.Length;i++)
						{
							if(rcvMessage[i] == 0)
							{
								rcvMessage[i] = 32;
							}
						}

						string strRcvMsg = Encoding.Default.GetString(rcvMessage, 0, intReadSize);
                        // Classifies the raw chunk by its first 7 characters, which are a header
                        // only when the chunk starts on one.
                        string strMsgType = TcpRecvLog(intReadSize, strRcvMsg);
					
						strLogMsg = strMsgType+" SIZE["+intReadSize.ToString().PadLeft(3)+"] ["+strRcvMsg+"]";
						log.LogTcpIFWrite(TASK, strLogMsg);
						LogSend(strLogMsg);
						RcvMsgEdit(intReadSize, strRcvMsg);
					}					
				}		
			}
			catch(SocketException e)
			{
				strLogMsg = "TCP수신 SocketException Message["+e.Message+"] StackTrace["+e.StackTrace+"]";
				log.LogErrorWrite(TASK,strLogMsg);
				HmiSend(strLogMsg);
				Reconnect(stream);
			}
			catch(System.IO.IOException e)
			{
				strLogMsg = "TCP수신 IOException Message["+e.Message+"] StackTrace["+e.StackTrace+"]";
				log.LogErrorWrite(TASK,strLogMsg);
				HmiSend(strLogMsg);
				Reconnect(stream);
			}
			catch(Exception e)
			{
				// Other exceptions end this thread without calling Reconnect.
				strLogMsg = "TCP수신 Exception Message["+e.Message+"] StackTrace["+e.StackTrace+"]";
				log.LogErrorWrite(TASK,strLogMsg);
				HmiSend(strLogMsg);
			}
			
		}
		#endregion

		#region 메세지 송신
		public void SndMsg_Edit(string sndMsg)
		{
		}
        #endregion

        #region 메세지 수신
        /// <summary>
        /// Example: intRcvSize 30, a 30-byte read holds a header whose characters 26–29 are "0050",
        /// so the message is 80 long; intRemain 30 is short, so intRcvSize becomes 50, and the next
        /// 50-byte read completes the 80 and dispatches it.
        /// </summary>
        public void RcvMsgEdit(int intReadSize, string strRcvMsg)
		{
			int intMsgLen = 0, intBodyLen = 0, intRemain = 0;
			
			string strHeader = "";

			try
			{
				// A read shorter than requested is kept, and the next read asks for the rest.
				if(intReadSize < intRcvSize)
				{
					strRcvBuf += strRcvMsg;
					intRcvSize -= intReadSize;
					return;
				}

				strRcvBuf += strRcvMsg;
                byte[] rcvByte = new byte[intReadSize];
				// Lengths below count bytes of this encoding while header positions are character
				// indices; the two agree when each character is one byte.
				rcvByte = Encoding.Default.GetBytes(strRcvBuf);

                int intHeadStart1 = strRcvBuf.IndexOf(HEADER1, 0);
                int intHeadStart2 = strRcvBuf.IndexOf(HEADER2, 0);
                int intHeadStart = 0;

                if (intHeadStart1 >= 0 && intHeadStart2 >= 0)
                {
                    if (intHeadStart1 < intHeadStart2)
                        intHeadStart = intHeadStart1;
                    else
                        intHeadStart = intHeadStart2;
                }
                else if (intHeadStart1 >= 0 && intHeadStart2 < 0)
                    intHeadStart = intHeadStart1;
                else if (intHeadStart1 < 0 && intHeadStart2 >= 0)
                    intHeadStart = intHeadStart2;
                else
                {
                    // Neither mark found: everything buffered is dropped and reading restarts at
                    // header size.
                    strRcvBuf = "";
                    intRcvSize = 30;
                    return;
                }

				intRemain = rcvByte.Length-intHeadStart;

                if (intRemain < 30)
                {
                    // The header is not yet whole: keep it and read the rest of it.
                    intRcvSize = 30 - intRemain;
                    return;
                }

				strHeader = strRcvBuf.Substring(intHeadStart, 30);
                // A non-numeric length throws; the catch then clears the buffer but leaves
                // intRcvSize as it was.
                intBodyLen = System.Convert.ToInt32(strHeader.Substring(26, 4));
				intMsgLen = intBodyLen+30;

				if(intRemain >= intMsgLen)
				{
					string strSndMsg = "";
					byte[] rcvBuf = new byte[intMsgLen];

					strSndMsg = Encoding.Default.GetString(rcvByte, intHeadStart, intMsgLen);
					rcvBuf = Encoding.Default.GetBytes(strSndMsg);

					// Frames for another crane number are consumed below but not forwarded.
					if (strSndMsg.Substring(30,6).Equals(Common.strCraneNo))
					{
                        // Every frame except SSCRN02 is logged here.
                        if (!strSndMsg.Substring(0, 7).Equals("SSCRN02"))
                        {
                            string strMsgType = TcpRecvLog(7, strSndMsg.Substring(0, 7));

                            strLogMsg = strMsgType + " SIZE[" + rcvBuf.Length.ToString().PadLeft(3) + "] [" + strSndMsg + "]";
                            log.LogWrite(TASK, strLogMsg);
                        }

						HmiSend(strSndMsg, rcvBuf);
					}

					if(intRemain > intMsgLen)
					{
						// Surplus after the message is kept and the next read asks for exactly
						// that many bytes, e.g. 100 buffered with an 80-byte message keeps 20 and
						// reads 20.
						strRcvBuf = Encoding.Default.GetString(rcvByte, intHeadStart+intMsgLen, rcvByte.Length - intHeadStart - intMsgLen);
						intRcvSize = rcvByte.Length - intHeadStart - intMsgLen;
					}
					else
					{
						strRcvBuf = "";
						intRcvSize = 30;
					}
				}
				else
				{
					// The message is still incomplete, so the next read asks only for the missing
					// count.
					intRcvSize = intMsgLen-intRemain;
				}
			}
			catch(Exception e)
			{
				strRcvBuf = "";
				
				strLogMsg = "TCP수신편집 Exception Message["+e.Message+"] StackTrace["+e.StackTrace+"]";
				log.LogErrorWrite(TASK,strLogMsg);
			}	
		}
		#endregion

		#region 전송 이벤트 관련
		/// <summary>
		/// Handler for transHmiTcp; the result of SocketSend is discarded, so a refused send is not
		/// reported back.
		/// </summary>
		public void HmiRecv(TransEventArgs args)
		{
			SocketSend(args.TransMsg);
		}

		/// <summary>
		/// Received frames carry both text and raw bytes; the overload below carries text only and
		/// is used for status and error messages.
		/// </summary>
		public void HmiSend(string strMsg, byte[] bytMsg) 
		{
			EventTrans.OnTransTcpHmi(new TransEventArgs() { TransMsg = strMsg, TransByte = bytMsg });
		}

		public void HmiSend(string strMsg) 
		{
			EventTrans.OnTransTcpHmi(new TransEventArgs() { TransMsg = strMsg });
		}

		public void LogSend(string strMsg) 
		{
			EventTrans.OnTransTcpLog(new TransEventArgs() { TransMsg = strMsg });
		}

		#endregion

        #region 로그함수
        /// <summary>
        /// Labels a sent message by its first 7 characters and pads the label to 10; CM1PB01 also
        /// sets Common.bSystemOnOff, and CM1PB05 to CM1PB07 set Common.bPickPutUsed.
        /// </summary>
        public string TcpSendLog(int intSize, string strMsg)
        {
            string strLogMsg = "송신 ";
            string strHeadLog = "";
            try
            {
                // A message shorter than 7 is used whole as the key, so it falls to the default
                // label.
                if (intSize >= 7)
                    strHeadLog = strMsg.Substring(0, 7);
                else
                    strHeadLog = strMsg;

                switch (strHeadLog)
                {
                    case "CM1PB01":
                        strLogMsg += "시작정보";
                        Common.bSystemOnOff = true;
                        break;

                    case "CM1PB02":
                        strLogMsg += "지시요구";
                        break;

                    case "CM1PB03":
                        strLogMsg += "운전모드";
                        break;

                    case "CM1PB04":
                        strLogMsg += "고장모드";
                        break;

                    case "CM1PB05":
                        strLogMsg += "권상실적";
                        Common.bPickPutUsed = true;   // 2005.09.13 작업순서관리 대책
                        break;

                    case "CM1PB06":
                        strLogMsg += "권하실적";
                        Common.bPickPutUsed = true;   // 2005.09.13 작업순서관리 대책
                        break;

                    case "CM1PB07":
                        strLogMsg += "권하이상";
                        Common.bPickPutUsed = true;   // 2005.09.13 작업순서관리 대책
                        break;


                    case "SRCRN01":
                        strLogMsg += "위치정보";
                        break;

                    case "HMI1S03":
                        strLogMsg += "대차정지";
                        break;

                    case "CM1PB12":
                        strLogMsg += "수동이적";
                        break;

                    default:
                        strLogMsg += "기타로그";
                        break;
                }
            }
            catch (Exception e)
            {
                strLogMsg = "송신 로그 기록 Exception Message["+e.Message+"] StackTrace["+e.StackTrace+"]";

                log.LogErrorWrite(TASK, strLogMsg);
            }

            return strLogMsg.PadRight(10);
        }

        /// <summary>
        /// Called both for each raw read and for each assembled frame; CM1BP01 clears
        /// Common.bPickPutUsed, which the send side sets.
        /// </summary>
        public string TcpRecvLog(int intSize, string strMsg)
        {
            string strLogMsg = "수신 ";
            string strHeadLog = "";

            try
            {
                if (intSize >= 7)
                    strHeadLog = strMsg.Substring(0, 7);
                else
                    strHeadLog = strMsg;

                switch (strHeadLog)
                {
                    case "CM1BP01":
                        strLogMsg += "작업지시";
                        Common.bPickPutUsed = false;     // 2005.09.13 작업순서관리 대책
                        break;

                    case "SSCRN02":
                        strLogMsg += "설비상태";
                        break;

                    case "SSCRN03":
                        strLogMsg += "초기설정";
                        break;

                    default:
                        strLogMsg += "기타로그";
                        break;
                }
            }
            catch (Exception e)
            {
                strLogMsg = "수신 로그 기록 Exception Message["+e.Message+"] StackTrace["+e.StackTrace+"]";

                log.LogErrorWrite(TASK, strLogMsg);
            }
            
            return strLogMsg.PadRight(10);
        }
        #endregion
    }
}
