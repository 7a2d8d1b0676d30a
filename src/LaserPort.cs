namespace CLTS
{
    using System.Globalization;
    using System.Net.Sockets;
    using System.Text;

    /// <summary>
    /// Link to one axis of the laser gateway. A reading is 12 bytes: the axis (DX, DY, DZ), "-",
    /// six digits of millimetres and three spaces, e.g. "DX-012000   ". Each reading sets Common
    /// (SetValue) and goes to the screen on transDxHmi; one of another axis or with anything but
    /// digits in the value is dropped.
    /// </summary>
    public abstract class LaserPort : DevicePort
    {
        protected abstract void SetValue(int intValue);

        protected override bool RecvFrame(NetworkStream stream)
        {
            byte[] bytMsg = ReadFull(stream, 12);
            if (bytMsg == null)
            {
                return false;
            }
            string strMsg = Encoding.Default.GetString(bytMsg);
            int intValue;
            if (!strMsg.StartsWith(TASK) || !int.TryParse(strMsg.Substring(3, 6), NumberStyles.None, CultureInfo.InvariantCulture, out intValue))
            {
                this.log.LogErrorWrite(TASK, TASK + " 수신 데이터 이상 [" + strMsg + "]");
                return true;
            }
            this.SetValue(intValue);
            EventTrans.OnTransDxHmi(new TransEventArgs { TransMsg = strMsg, TransByte = bytMsg });
            return true;
        }
    }

    public class DxPort : LaserPort
    {
        public DxPort()
        {
            TASK = "DX";
        }

        protected override void SetValue(int intValue)
        {
            Common.intRecvDX = intValue;
            Common.intDX = Common.strLaserXDir == "+" ? intValue + Common.intLaserXRevision : Common.intLaserXRevision - intValue;
            Common.intDxRcvCnt = 0;
        }
    }

    public class DyPort : LaserPort
    {
        public DyPort()
        {
            TASK = "DY";
        }

        protected override void SetValue(int intValue)
        {
            Common.intRecvDY = intValue;
            Common.intDY = Common.strLaserYDir == "+" ? intValue + Common.intLaserYRevision : Common.intLaserYRevision - intValue;
            Common.intDyRcvCnt = 0;
        }
    }

    /// <summary>
    /// The height axis answers each poll the screen sends on transHmiDz with one reading.
    /// </summary>
    public class DzPort : LaserPort
    {
        public DzPort()
        {
            TASK = "DZ";
            EventTrans.transHmiDz += new TransEventHandler(this.HmiRecv);
        }

        /// <summary>
        /// The screen starts the height link only when the crane has a height unit.
        /// </summary>
        public override bool Start(string IPAddr, int PortNo)
        {
            Common.bDzOnOff = true;
            return base.Start(IPAddr, PortNo);
        }

        protected override void SetValue(int intValue)
        {
            Common.intDZ = System.Convert.ToInt32(intValue * Common.dblDZcal) + Common.intLaserZRevision;
            Common.intDzRcvCnt = 0;
        }
    }
}
