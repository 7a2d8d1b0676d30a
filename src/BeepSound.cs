namespace CLTS
{
    using System;
    using System.Threading;

    /// <summary>
    /// The job beep. BeepStart returns at once; the beep sounds on a background thread so the
    /// screen's timer is not held up.
    /// </summary>
    public class BeepSound
    {
        private LogManage log = new LogManage();

        public void BeepStart(int frequency, int ms)
        {
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    Console.Beep(frequency, ms);
                }
                catch (Exception e)
                {
                    this.log.LogErrorWrite("BEEP", "Beep Exception Message[" + e.Message + "]");
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
