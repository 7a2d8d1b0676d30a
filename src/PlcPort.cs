namespace CLTS
{
    using System;
    using System.Net.Sockets;
    using System.Text;

    /// <summary>
    /// Link to the hoist PLC (MC protocol, 3E frame in ASCII). Sends the requests the screen
    /// raises on transHmiPlc and passes each reply whole on transPlcHmi: the 18-byte head
    /// ("D00000FF03FF00" and four hex digits) gives the count of the bytes that follow it.
    /// Common.bSbPlcStat is true while connected.
    /// </summary>
    public class PlcPort : DevicePort
    {
        public PlcPort()
        {
            TASK = "PLC";
            EventTrans.transHmiPlc += new TransEventHandler(this.HmiRecv);
        }

        protected override void SetStat(bool bStat)
        {
            Common.bSbPlcStat = bStat;
        }

        protected override bool RecvFrame(NetworkStream stream)
        {
            byte[] bytHead = ReadFull(stream, 18);
            if (bytHead == null)
            {
                return false;
            }
            byte[] bytData = ReadFull(stream, Convert.ToInt32(Encoding.Default.GetString(bytHead, 14, 4), 16));
            if (bytData == null)
            {
                return false;
            }
            byte[] bytMsg = new byte[bytHead.Length + bytData.Length];
            bytHead.CopyTo(bytMsg, 0);
            bytData.CopyTo(bytMsg, bytHead.Length);
            string strMsg = Encoding.Default.GetString(bytMsg);
            this.strLogMsg = "수신 SIZE[" + bytMsg.Length.ToString().PadLeft(3) + "] [" + strMsg + "]";
            this.log.LogTcpIFWrite(TASK, this.strLogMsg);
            EventTrans.OnTransPlcHmi(new TransEventArgs { TransMsg = strMsg, TransByte = bytMsg });
            return true;
        }
    }
}
