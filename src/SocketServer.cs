using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text.RegularExpressions;


namespace CLTS
{
    /// <summary>
    /// Connects out as a TCP client. PortRecv runs on a background thread in a second instance
    /// built around the connected socket.
    /// </summary>
    public class SocketServer
    {
        #region 변수 선언
        private const string TASK = "DX";
        private const char STX = (char)0x02;
        private const char ETX = (char)0x03;
        private const char ACK = (char)0x06;
        private const char LF = (char)0x0A;
        private const char CR = (char)0x0D;
        private const char PLUS = (char)0x2B;
        private const char MINUS = (char)0x2D;

        private Socket socket;
        private Socket Clientsocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

        public string strRcvMsg;
        #endregion

        #region 데이터 메시지 전송 받기와 VIEW에 출력, 로그관리
        public SocketServer()
        {

        }
        /// <summary>
        /// What messages Acceptance and management of the processing and log transmission in the View
        /// 메세지 전송 받기와 VIEW에 출력, 로그관리
        /// </summary>
        /// <param name="socket">network socket / 네트워크 소켓 </param>
        public SocketServer(Socket socket)   
        {
            this.socket = socket;
        }

        ///<summary>
        /// Message Server Acceptance / 메세지 서버 수신 받기 
        ///</summary>
        public void PortRecv()
        {
            try
            {
                Byte[] message = new Byte[1024];  //수신 버퍼
                string buffer = null;

                int nReadSize = 0;
                nReadSize = 3;
                while (true)
                {
                    if (!socket.Connected || nReadSize == 0)
                    {
                        break;
                    }

                    // Receive returns whatever has arrived, up to 1024 bytes. Text is decoded as
                    // UTF-8 and raised to the HMI before any other handling.
                    nReadSize = socket.Receive(message, message.Length, 0);
                    buffer = Encoding.UTF8.GetString(message, 0, nReadSize);

                    strRcvMsg = buffer;

                    EventTrans.OnTransTcpHmi(new TransEventArgs() { TransMsg = buffer });

                    // Only a 12-char message is treated as a distance reading. Its digits are
                    // scaled by 0.001, so 000500 becomes 0.5.
                    if (buffer.Length == 12)
                    {
                        buffer = Regex.Replace(buffer, @"\D", ""); // 12자리 중 숫자만 추출(ex DX-02332   -> 002332 ,(143CHA) DX-0= -Stop,DX-001865 -001865) 
                        buffer = (Convert.ToDouble(buffer) * 0.001).ToString();  // DX값    6자리로 표현 
                        buffer = "DX=" + String.Format("{0:#,###.###}", Convert.ToDouble(buffer)) + "m";
                        Console.WriteLine(buffer);
                    }
                }
                // Leaving the loop raises an exception that the catch below writes to the console.
                // The thread then sleeps 500 ms and ends.
                throw new Exception("접속끊김");
            }
            catch(Exception e)
            {
                //check error message of the debugg window / 디버깅창 오류 메시지 확인
                Console.WriteLine(e.Message);
                System.Threading.Thread.Sleep(500);
            }
        }

        /// <summary>
        /// This is a method that sends a message .
        /// 메세지를 전송하는 method 입니다. 
        /// </summary>
        /// <param name="message">readable string type / 문자열 형식 읽기 </param>
        public void SendMessage(string message)
        {
            // Throws when not connected, and send errors are rethrown to the caller.
            Byte[] sndBytes = new Byte[1024];
            try
            {
                int byteCount = 0;

                //Message Transmission / 메세지 전송
                if (Clientsocket.Connected)
                {
                    //Messages Socket Transmission Reset / 메세지 소켓 전송 바이트 초기화
                    byteCount = Encoding.Default.GetByteCount(message);
                    sndBytes = Encoding.Default.GetBytes(message);

                    //Send the message to the Socket / 소켓에게 메세지 전송하기
                    Clientsocket.Send(sndBytes, byteCount, SocketFlags.None);
                }
                else
                {
                    //Socket connection errors or disconnections / 소켓 접속 오류 또는 끊겼을 때
                    throw new Exception("서버와의 접속이 끊어졌습니다.");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region Socket 서버&클라이언트 통신
        /// <summary>
        /// Start the server side of the network socket / 네트워크 소켓서버 
        /// </summary>
        /// <param name="svrip">The server's IP address / IP 주소의 서버</param>
        /// <param name="svrport">The server's Port address / 포트 주소 IP 서버</param>
        public void SocketStart(string svrip, int svrport)
        {
            //If the network of the server socket is already connected, it determines that it is already started / 이미 소켓의 서버에 네트워크에 연결되면 이미 시작되었다 판단
            if (Clientsocket.Connected)
            {
                return;
            }

            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            IPAddress addr = host.AddressList[0];

            while (true)
            {
                try
                {		
                 
                    Clientsocket.Connect(svrip, svrport);
                    new Thread(new ThreadStart(new SocketServer(Clientsocket).PortRecv)) { IsBackground = true, Name = "Server MSG" }.Start();
                    break;
                }
                catch
                {
                    MessageBox.Show("서버 소켓 접속 에러");
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        ///  Control the network socket server and client connections. Socket is also closed when the power off the client or server.
        ///  소켓 서버와 클라이언트 네트워크 연결을 제어합니다. 클라이언트 또는 서버의 권한을 끌때 소켓은 또한 닫힌.
        /// </summary>
        public void SocketClose()
        {
            //control the network socket server and client connections, the power off is to close the socket
            if (Clientsocket.Connected)
            {
                Clientsocket.Close();
                Clientsocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }

            strRcvMsg = "ㅇㅇ테스트";
        }
        #endregion
    }
}
