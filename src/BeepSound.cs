namespace CLTS
{
    using System;

    /// <summary>
    /// The job beep.
    /// </summary>
    public class BeepSound
    {
        public void BeepStart(int frequency, int ms)
        {
            Console.Beep(frequency, ms);
        }
    }
}
