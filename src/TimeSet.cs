namespace CLTS
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Win32 SYSTEMTIME layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SystemTime
    {
        public ushort year;
        public ushort month;
        public ushort dayOfWeek;
        public ushort day;
        public ushort hour;
        public ushort minute;
        public ushort second;
        public ushort milliseconds;
    }

    /// <summary>
    /// Sets the PC clock, given in UTC. Written "kernel32" (the same DLL on Windows) so that Mono,
    /// whose own config captures "kernel32.dll", finds libkernel32.so.
    /// </summary>
    public class TimeSet
    {
        [DllImport("kernel32")]
        private static extern bool SetSystemTime(ref SystemTime st);

        public void SetTime(SystemTime st)
        {
            SetSystemTime(ref st);
        }
    }
}
