namespace CLTS
{
    using System;

    /// <summary>
    /// One message passed on an EventTrans event: the text and, where the link has them, its bytes.
    /// </summary>
    public class TransEventArgs : EventArgs
    {
        public string TransMsg;
        public byte[] TransByte;
    }
}
