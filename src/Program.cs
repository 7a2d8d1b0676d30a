using System;
using System.Threading;
using System.Windows.Forms;

namespace CLTS
{
	static class Program
	{
		/// <summary>
		/// 프로그램 진입점
		/// </summary>
		[STAThread]
		static void Main(string[] Args)
		{
			// 실행 프로그램을 통해 기동된 경우에만 실행
			if (Args.Length <= 0 || !Args[0].Equals("AES"))
			{
				MessageBox.Show("FTP프로그램을 실행하세요");
				return;
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// 중복 실행 방지
			bool bCreatedNew;
			Mutex mutex = new Mutex(true, "CLTS", out bCreatedNew);

			// Whether this instance runs is decided by the named mutex already existing, not by
			// holding it, so ownership is released at once.
			if (bCreatedNew)
			{
				mutex.ReleaseMutex();
				Application.Run(new HmiScreen());
				// The mutex is kept alive while the screen runs, so no collection closes it.
				GC.KeepAlive(mutex);
				return;
			}

			MessageBox.Show("프로그램이 이미 실행 중 입니다!!", "CLTS", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}
}
