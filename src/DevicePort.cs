namespace CLTS
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// Client link to one device (a laser axis of the gateway, the hoist PLC), with the connect,
    /// receive and reconnect pattern of TcpYard: a connect thread retries once a second, then a
    /// receive thread reads one frame after another (RecvFrame); a lost link closes the socket and
    /// reconnects from the receive thread. SocketClose ends the link for good until the next Start.
    /// </summary>
    public abstract class DevicePort : IChatPeer
    {
        private bool m_Connecting;
        private bool m_isRunning;
        private TcpClient m_Tcpc;
        private NetworkStream m_Stream;
        private string m_ServerIP;
        private int m_ServerPort;
        protected LogManage log = new LogManage();
        protected string strLogMsg = "";
        protected string TASK;

        /// <summary>
        /// Reads and handles one frame; false when the peer closed the link.
        /// </summary>
        protected abstract bool RecvFrame(NetworkStream stream);

        /// <summary>
        /// Follows the connection (PlcPort sets Common.bSbPlcStat).
        /// </summary>
        protected virtual void SetStat(bool bStat)
        {
        }

        public void HmiRecv(TransEventArgs args)
        {
            this.SocketSend(args.TransMsg);
        }

        public bool SocketClose()
        {
            this.m_isRunning = false;
            this.Drop();
            this.strLogMsg = TASK + " 소켓 종료!!";
            this.log.LogWrite(TASK, this.strLogMsg);
            return true;
        }

        private void Drop()
        {
            try
            {
                this.SetStat(false);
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
            }
            catch (Exception exception)
            {
                this.strLogMsg = TASK + " 통신 Socket 종료 Exception Message[" + exception.Message + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
            }
        }

        public bool SocketConn(int intFlag)
        {
            return false;
        }

        /// <summary>
        /// Retries once a second while the link is running, then starts the receive thread.
        /// </summary>
        public void SocketConn()
        {
            if (this.m_Connecting)
            {
                return;
            }
            this.m_Connecting = true;
            while (this.m_isRunning)
            {
                try
                {
                    TcpClient tcpc = new TcpClient();
                    tcpc.Connect(new IPEndPoint(IPAddress.Parse(this.m_ServerIP), this.m_ServerPort));
                    tcpc.SendTimeout = 5000;
                    this.m_Tcpc = tcpc;
                    this.m_Stream = tcpc.GetStream();
                    this.strLogMsg = "IP[" + this.m_ServerIP + "] PORT[" + this.m_ServerPort + "] " + TASK + " 접속 성공";
                    this.log.LogWrite(TASK, this.strLogMsg);
                    this.SetStat(true);
                    Thread thread = new Thread(new ParameterizedThreadStart(this.SocketRecv));
                    thread.IsBackground = true;
                    thread.Start(this.m_Stream);
                    break;
                }
                catch (Exception e)
                {
                    this.strLogMsg = "IP[" + this.m_ServerIP + "] PORT[" + this.m_ServerPort + "] " + TASK + " 접속 실패 Message[" + e.Message + "]";
                    this.log.LogErrorWrite(TASK, this.strLogMsg);
                    this.SetStat(false);
                    Thread.Sleep(1000);
                }
            }
            this.m_Connecting = false;
        }

        /// <summary>
        /// A failed write closes the socket; the receive thread then reconnects.
        /// </summary>
        public bool SocketSend(string sndMsg)
        {
            NetworkStream stream = this.m_Stream;
            if (stream == null)
            {
                return false;
            }
            try
            {
                byte[] buffer = Encoding.Default.GetBytes(sndMsg);
                stream.Write(buffer, 0, buffer.Length);
                this.strLogMsg = "송신 SIZE[" + buffer.Length.ToString().PadLeft(3) + "] [" + sndMsg + "]";
                this.log.LogTcpIFWrite(TASK, this.strLogMsg);
            }
            catch (Exception exception)
            {
                this.strLogMsg = TASK + " 송신 Exception Message[" + exception.Message + "]";
                this.log.LogErrorWrite(TASK, this.strLogMsg);
                stream.Close();
                return false;
            }
            return true;
        }

        private void SocketRecv(object stream)
        {
            string why = "BYTE[0]";
            try
            {
                while (RecvFrame((NetworkStream)stream))
                {
                }
            }
            catch (Exception exception)
            {
                why = "Exception Message[" + exception.Message + "]";
            }
            // A link closed by SocketClose, or already replaced, is not reconnected.
            if (this.m_isRunning && stream == this.m_Stream)
            {
                this.log.LogErrorWrite(TASK, TASK + " 수신 " + why);
                this.Drop();
                Thread.Sleep(100);
                this.SocketConn();
            }
        }

        /// <summary>
        /// Reads exactly intSize bytes; null when the peer closed the link.
        /// </summary>
        protected static byte[] ReadFull(NetworkStream stream, int intSize)
        {
            byte[] buffer = new byte[intSize];
            int n = 0;
            while (n < intSize)
            {
                int intReadLen = stream.Read(buffer, n, intSize - n);
                if (intReadLen <= 0)
                {
                    return null;
                }
                n += intReadLen;
            }
            return buffer;
        }

        /// <summary>
        /// Starts the connect thread; false while the link is already running.
        /// </summary>
        public virtual bool Start(string IPAddr, int PortNo)
        {
            if (this.m_isRunning)
            {
                return false;
            }
            this.m_ServerIP = IPAddr;
            this.m_ServerPort = PortNo;
            this.m_isRunning = true;
            Thread thread = new Thread(new ThreadStart(this.SocketConn));
            thread.IsBackground = true;
            thread.Start();
            return true;
        }

        public bool Stop()
        {
            bool isRunning = this.m_isRunning;
            this.SocketClose();
            return isRunning;
        }
    }
}
