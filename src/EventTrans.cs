namespace CLTS
{
    /// <summary>
    /// Static events that join the links, the screen and the log. Hmi-X events carry what the
    /// screen sends to link X, X-Hmi events what link X passes to the screen. A raiser with no
    /// subscriber does nothing.
    /// </summary>
    public class EventTrans
    {
        public static event TransEventHandler transHmiTcp;
        public static event TransEventHandler transTcpHmi;
        public static event TransEventHandler transTcpLog;
        public static event TransEventHandler transPlcCDHmi;
        public static event TransEventHandler transHmiPlcCD;
        public static event TransEventHandler transPlcCDLog;
        public static event TransEventHandler transDxHmi;
        public static event TransEventHandler transHmiDz;
        public static event TransEventHandler transPlcHmi;
        public static event TransEventHandler transHmiPlc;

        public static void OnTransHmiTcp(TransEventArgs args) { Raise(transHmiTcp, args); }
        public static void OnTransTcpHmi(TransEventArgs args) { Raise(transTcpHmi, args); }
        public static void OnTransTcpLog(TransEventArgs args) { Raise(transTcpLog, args); }
        public static void OnTransPlcCDHmi(TransEventArgs args) { Raise(transPlcCDHmi, args); }
        public static void OnTransHmiPlcCD(TransEventArgs args) { Raise(transHmiPlcCD, args); }
        public static void OnTransPlcCDLog(TransEventArgs args) { Raise(transPlcCDLog, args); }
        public static void OnTransDxHmi(TransEventArgs args) { Raise(transDxHmi, args); }
        public static void OnTransHmiDz(TransEventArgs args) { Raise(transHmiDz, args); }
        public static void OnTransPlcHmi(TransEventArgs args) { Raise(transPlcHmi, args); }
        public static void OnTransHmiPlc(TransEventArgs args) { Raise(transHmiPlc, args); }

        private static void Raise(TransEventHandler handler, TransEventArgs args)
        {
            if (handler != null)
            {
                handler(args);
            }
        }
    }
}
