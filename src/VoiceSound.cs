/*
 * Plays one of fourteen WAV files from the snd folder under the start-up directory, chosen by an
 * integer code, through the winmm PlaySound function imported by P/Invoke. Each call passes the
 * same flags, so it returns without waiting for playback. Codes outside 1 to 14 play nothing.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CLTS
{
	public class VoiceSound
	{

		#region dll 정의
		/// <summary>
		/// hmod is passed as 0 because sounds are named by file path; VoiceOutPut ignores the
		/// returned value.
		/// </summary>
		[DllImport("winmm.dll", EntryPoint = "PlaySound", CharSet = CharSet.Auto)]
		static extern int PlaySound(string pszSound, int hmod, int falgs);


		/// <summary>
		/// Bit flags combined with |; VoiceOutPut uses only SND_ASYNC, SND_NOWAIT and SND_FILENAME.
		/// </summary>
		public enum SND : int
		{
			SND_SYNC = 0, // play synchronously (default) 
			SND_ASYNC = 1, // play asynchronously 
			SND_NODEFAULT = 2, // silence (!default) if sound not found 
			SND_MEMORY = 4, // pszSound points to a memory file 
			SND_LOOP = 8, // loop the sound until next sndPlaySound 
			SND_NOSTOP = 16, // don't stop any currently playing sound 
			SND_NOWAIT = 8192, // don't wait if the driver is busy 
			SND_ALIAS = 65536, // name is a registry alias 
			SND_ALIAS_ID = 1114112, // alias is a predefined ID 
			SND_FILENAME = 131072, // name is file name 
			SND_RESOURCE = 262148,// name is resource name or atom 
			SND_PURGE = 64,        // purge non-static events for task 
			SND_APPLICATION = 128, // look for application specific association 
		}
		#endregion

		#region 전역변수 선언

		/// <summary>
		/// Full paths are fixed when the instance is created; the files are only opened when a code
		/// is played.
		/// </summary>
		string strNewJob = Application.StartupPath + "\\snd\\NEWJOB.wav";
		string strUpOk = Application.StartupPath + "\\snd\\UPOK.wav";
		string strDownOk = Application.StartupPath + "\\snd\\DOWNOK.wav";
		string strCancle = Application.StartupPath + "\\snd\\CLEAR_JOB.wav";
		string strChange = Application.StartupPath + "\\snd\\CHANGE_JOB.wav";
		string strNotjob = Application.StartupPath + "\\snd\\NOTJOB.wav";
		string strImpact = Application.StartupPath + "\\snd\\EQP_IMPACT.wav";
		string strPilLoc = Application.StartupPath + "\\snd\\PILER_LOCKOK.wav";
		string strPilUnL = Application.StartupPath + "\\snd\\PILER_UNLOCKOK.wav";
		string strDePLoc = Application.StartupPath + "\\snd\\DEPILER_LOCKOK.wav";
		string strDePUnL = Application.StartupPath + "\\snd\\DEPILER_UNLOCKOK.wav";
		string strAlram = Application.StartupPath + "\\snd\\IMPACT.wav";

        /// <summary>
        /// Played by codes 13 and 14.
        /// </summary>
        string sample2 = Application.StartupPath + "\\snd\\sample2.wav";
        string sample3 = Application.StartupPath + "\\snd\\sample3.wav";

		#endregion

		#region 클래스 생성자

		public VoiceSound()
		{  }
		#endregion

		#region 음성 함수

		/// <summary>
		/// Codes map in order to NEWJOB, UPOK, DOWNOK, CLEAR_JOB, CHANGE_JOB, NOTJOB, EQP_IMPACT,
		/// PILER_LOCKOK, PILER_UNLOCKOK, DEPILER_LOCKOK, DEPILER_UNLOCKOK, IMPACT, sample2 and
		/// sample3.
		/// </summary>
		public void VoiceOutPut(int intWork)
		{
			switch(intWork)
			{
				#region 신규작업음성

				case 1:
					// The flags sum to 1 + 8192 + 131072 = 139265: play in the background, do not
					// wait on a busy driver, and treat the string as a file name.
					VoiceSound.PlaySound(strNewJob,0,(int)(VoiceSound.SND.SND_ASYNC | VoiceSound.SND.SND_NOWAIT | VoiceSound.SND.SND_FILENAME ));
					break;

				#endregion

				#region 권상작업음성

				case 2:
					VoiceSound.PlaySound(strUpOk,0,(int)(VoiceSound.SND.SND_ASYNC | VoiceSound.SND.SND_NOWAIT | VoiceSound.SND.SND_FILENAME ));
					break;

				#endregion

				#region 권하작업음성

				case 3:
					VoiceSound.PlaySound(strDownOk,0,(int)(VoiceSound.SND.SND_ASYNC | VoiceSound.SND.SND_NOWAIT | VoiceSound.SND.SND_FILENAME ));
					break;

				#endregion

				#region 작업취소음성

				case 4:
					VoiceSound.PlaySound(strCancle,0,(int)(VoiceSound.SND.SND_ASYNC | VoiceSound.SND.SND_NOWAIT | VoiceSound.SND.SND_FILENAME ));
					break;

				#endregion

				#region 작업변경음성

				case 5:
					VoiceSound.PlaySound(strChange,0,(int)(VoiceSound.SND.SND_ASYNC | VoiceSound.SND.SND_NOWAIT | VoiceSound.SND.SND_FILENAME ));
					break;

				#endregion

				#region 지시없어음성

				case 6:
					VoiceSound.PlaySound(strNotjob,0,(int)(VoiceSound.SND.SND_ASYNC | VoiceSound.SND.SND_NOWAIT | VoiceSound.SND.SND_FILENAME ));
					break;

				#endregion

				#region 충돌체감음성

				case 7:
					// Code 7 plays EQP_IMPACT.wav, while code 12 below plays IMPACT.wav.
					VoiceSound.PlaySound(strImpact,0,(int)(VoiceSound.SND.SND_ASYNC | VoiceSound.SND.SND_NOWAIT | VoiceSound.SND.SND_FILENAME ));
					break;

				#endregion

				#region 파일러 로크 완료

				case 8:
					VoiceSound.PlaySound(strPilLoc,0,(int)(VoiceSound.SND.SND_ASYNC | VoiceSound.SND.SND_NOWAIT | VoiceSound.SND.SND_FILENAME ));
					break;

				#endregion

				#region 파일러 언로크 완료

				case 9:
					VoiceSound.PlaySound(strPilUnL,0,(int)(VoiceSound.SND.SND_ASYNC | VoiceSound.SND.SND_NOWAIT | VoiceSound.SND.SND_FILENAME ));
					break;

				#endregion

				#region 디파일러 로크 완료

				case 10:
					VoiceSound.PlaySound(strDePLoc,0,(int)(VoiceSound.SND.SND_ASYNC | VoiceSound.SND.SND_NOWAIT | VoiceSound.SND.SND_FILENAME ));
					break;

				#endregion

				#region 디파일러 언로크 완료

				case 11:
					VoiceSound.PlaySound(strDePUnL,0,(int)(VoiceSound.SND.SND_ASYNC | VoiceSound.SND.SND_NOWAIT | VoiceSound.SND.SND_FILENAME ));
					break;

				#endregion

                #region 경보음

                // Same flags as every other case.
                case 12:
                    VoiceSound.PlaySound(strAlram, 0, (int)(VoiceSound.SND.SND_ASYNC | VoiceSound.SND.SND_NOWAIT | VoiceSound.SND.SND_FILENAME));
                    break;

                #endregion

                #region 운전실 권상보고(2차인수 인계)
                // Codes 13 and 14 use the sample files declared apart from the others.
                case 13:
                    VoiceSound.PlaySound(sample2, 0, (int)(VoiceSound.SND.SND_ASYNC | VoiceSound.SND.SND_NOWAIT | VoiceSound.SND.SND_FILENAME));
                    break;
                #endregion

                #region 운전실 권하보고(2차인수 인계)
                case 14:
                    VoiceSound.PlaySound(sample3, 0, (int)(VoiceSound.SND.SND_ASYNC | VoiceSound.SND.SND_NOWAIT | VoiceSound.SND.SND_FILENAME));
                    break;
                #endregion
            }
		}
		#endregion
	}
}
