/*
 * Contract for both TCP clients: start, stop, connect, send text and close.
 */
namespace CLTS
{
    public interface IChatPeer
    {
        bool SocketClose();
        bool SocketConn(int intFlag);
        void SocketConn();
        bool SocketSend(string message);
        bool Start(string IPAddr, int PortNo);
        bool Stop();
    }
}
