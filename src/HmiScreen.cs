/*
 * Holds the state of a Windows Forms screen: the MELSEC framing characters, integer codes for
 * modes, zones, flags and lock states, connection settings for a server, a gateway and two PLC
 * endpoints, tolerance and size limits, public message buffers, and the designer's control fields.
 * The only behaviour is the Dispose override, which releases the designer's component container
 * and then hands off to the base Form. Every field starts at zero, false, null or an empty string.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;
using System.Data.OracleClient;

namespace CLTS
{
	// - 연주PIT CRANE(M101,E101) 자동 지령

	public partial class HmiScreen : System.Windows.Forms.Form
	{
		// [Task 식별]-------------------
		private const string TASK = "HMI";					

		// -------------------------------
		// [MELSEC PROTOCOL CONST]---------
		private const char STX   = (char)0x02;		// Start of Text
		/// <summary>
		/// ETX, ACK, LF and CR are single control characters typed as char, so each can be appended
		/// to a string frame without conversion.
		/// </summary>
		private const char ETX   = (char)0x03;		// End of Text
		private const char ACK   = (char)0x06;		// Acknowledge
		private const char LF    = (char)0x0a;		// Line Feed
		private const char CR    = (char)0x0d;		// Carrige Return
		/// <summary>
		/// PLUS and MINUS are the printable sign characters, typed as char like the control
		/// characters above.
		/// </summary>
		private const char PLUS  = (char)0x2b;		// '+' ASCII
		private const char MINUS = (char)0x2d;		// '-' ASCII
		// -------------------------------
	   
		// [일반 상수]---------------------
		private const int PILER   = 0;             
		/// <summary>
		/// PILER/DEPILER and PICKUP/BUGGY both use the values 0 and 1, so the compiler cannot tell
		/// which group a plain int came from; comparing against the wrong group still compiles.
		/// </summary>
		private const int DEPILER = 1;
		private const int PICKUP  = 0;
		private const int BUGGY   = 1;
		/// <summary>
		/// SCARF is 2, which makes PICKUP, BUGGY and SCARF a contiguous 0..2 range.
		/// </summary>
		private const int SCARF   = 2;
		/// <summary>
		/// YARD_JOB is -1, outside the 0..2 range of PICKUP, BUGGY and SCARF, so it cannot clash
		/// with them.
		/// </summary>
		private const int YARD_JOB = -1;

		/// <summary>
		/// ZONE_IN is 1 and ZONE_OUT is 0, so an int field left at its default of 0 reads as
		/// ZONE_OUT.
		/// </summary>
		private const int ZONE_IN  = 1;     
		private const int ZONE_OUT = 0;

		/// <summary>
		/// FALSE and TRUE are int codes rather than bool; an int other than 0 or 1 matches neither
		/// constant.
		/// </summary>
		private const int FALSE = 0;	
		private const int TRUE  = 1;

		/// <summary>
		/// LOCK is 1 and UNLOCK is 2, so zero, the default of any int field, matches neither state.
		/// </summary>
		private const int LOCK   = 1;
		private const int UNLOCK = 2;

		private const int CONSTJISICNT = 57;	  //지시표출 최대개수
		private const int CONSTKEYCNT = 12;	   //CPU-Keyboard 문자비트
		/// <summary>
		/// CONSTILCNT is 2, while CONSTJISICNT is 57 and CONSTKEYCNT is 12; all three are
		/// compile-time constants.
		/// </summary>
		private const int CONSTILCNT = 2;		//interlock device 개수-2대CAR CYCLE등

		/// <summary>
		/// Upper bound for intLogDelCnt, which starts at 0; per the existing note, 7200 counts
		/// correspond to two hours.
		/// </summary>
		private const int intLogDelMax = 7200;		//Log Timer횟수 7200=2hr

		/// <summary>
		/// Starts at 0; nothing here resets it after the form is built.
		/// </summary>
		private int intLoadErrorCnt = 0;
		// -------------------------------
	
		// [ETC 변수]----------------------
		private bool bCraneInitFlag = false;
		/// <summary>
		/// intPosiCnt and intCheckCnt both start at 0.
		/// </summary>
		private int  intPosiCnt = 0;
		private int  intCheckCnt   = 0;           
		// -------------------------------

		// [Config 변수]-------------------
		private string strServerIP = "";
		/// <summary>
		/// Each endpoint is an IP string paired with an int port, and the port fields start at 0.
		/// </summary>
		private int    intServerPort = 0;
		/// <summary>
		/// One gateway address is paired with three separate ports, intDxPort, intDyPort and
		/// intDzPort.
		/// </summary>
		private string strGateWayIP = "";
		private int    intDxPort = 0;
		private int    intDyPort = 0;
		private int    intDzPort = 0;
		/// <summary>
		/// Two PLC endpoints are kept apart: strPlcIP/intPlcPort and strPlcCDIP/intPlcCDPort.
		/// </summary>
		private string strPlcIP = "";
		private int    intPlcPort = 0;
		private string strPlcCDIP = "";
		private int    intPlcCDPort = 0;
		// -------------------------------
		// [Timer 변수]---------------------
		private int intLogDelCnt = 0;			//Log 출력 Delay
		// -------------------------------
		
		// [Socket 변수]-------------------
		private int intResultDx = 0;
		/// <summary>
		/// intResultDx and intResultDy both start at 0; there is no matching Dz field.
		/// </summary>
		private int intResultDy = 0;		
		// -------------------------------

		// [Jisi 변수]---------------------
		private int intJisiCnt = 0;		//PINTER COUNT
		/// <summary>
		/// intJisiDx and intJisiDy start at 0, alongside intJisiCnt above.
		/// </summary>
		private int intJisiDx = 0;
		private int intJisiDy = 0;
		/// <summary>
		/// Both blink flags start false.
		/// </summary>
		private bool bPickBlink = false;
		private bool bPutBlink = false;
		/// <summary>
		/// Unlike the other counters this one is not const and starts at 20, so it can be changed
		/// while the form runs.
		/// </summary>
		private int intJisiBeepMax = 20;
		// -------------------------------

		// [class 변수]--------------------
		private ImpactCrane iCr1 = null;
		/// <summary>
		/// Both ImpactCrane references start null; dereferencing either before it is assigned
		/// throws NullReferenceException.
		/// </summary>
		private ImpactCrane iCr2 = null;
		/// <summary>
		/// crDisp and targetCr also start null and carry the same rule.
		/// </summary>
		private CraneDisp   crDisp = null;
		private LocationDisp targetCr = null;
		// -------------------------------

		// [정보읽기 변수]-----------------
		private int intPickTolDxPlus = 0;  
		/// <summary>
		/// Twelve tolerance fields: a Plus and a Minus for each of Dx, Dy and Dz, once for Pick and
		/// once for Put, all starting at 0.
		/// </summary>
		private int intPickTolDxMinus  = 0; 
		private int intPickTolDyPlus = 0;  
		private int intPickTolDyMinus  = 0; 
		private int intPickTolDzPlus = 0;  
		private int intPickTolDzMinus  = 0;  
		
		/// <summary>
		/// The Put set mirrors the Pick set field for field, so the two sets can hold different
		/// values.
		/// </summary>
		private int intPutTolDxPlus = 0;  
		private int intPutTolDxMinus  = 0; 
		private int intPutTolDyPlus = 0;  
		private int intPutTolDyMinus  = 0; 
		private int intPutTolDzPlus = 0;  
		private int intPutTolDzMinus  = 0; 

		/// <summary>
		/// This is public, unlike most fields here, so code outside the class can read and change
		/// it.
		/// </summary>
		public int intAlramCount = 0;

		private int m_nIR_gbn = 0;						// 택트 Interlock -훅업대기
		/// <summary>
		/// Starts at 0.
		/// </summary>
		private int m_nYardZoneCount = 0;

		/// <summary>
		/// intMaxwidth/intMinwidth and intMaxTong/intMinTong form two max/min pairs, all starting
		/// at 0.
		/// </summary>
		private int intMaxwidth = 0;
		private int intMinwidth = 0;
		private int intMaxTong = 0; 
		private int intMinTong = 0;
		/// <summary>
		/// intVision starts at 0.
		/// </summary>
		private int intVision = 0;





		/// <summary>
		/// mach_gbn starts at 0.
		/// </summary>
		private int mach_gbn = 0;
		// -------------------------------

		// ---- Client 통신 변수 -------------	
		public string strRcvMsg     = "";		// 송신, 수신 메시지를 저장한다.
		/// <summary>
		/// These buffers are public strings, so other classes can read and replace them directly;
		/// each starts empty.
		/// </summary>
		public string strSendMsg    = "";    
		/// <summary>
		/// strGxMsg, strGyMsg and strGzMsg are three buffers of the same form, one per Gx, Gy and
		/// Gz.
		/// </summary>
		public string strGxMsg      = "";
		public string strGyMsg      = "";
		public string strGzMsg      = "";
		public string strRcvMsgPLC  = "";		// PLC와 통신메니져 창에서 이용
		public string strSendMsgPLC = "";       // PLC와 통신메니져 창에서 이용
		// -------------------------------

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The control fields below are plain references to Windows Forms controls; they stay null
		/// until something creates and assigns them.
		/// </summary>
		private System.Windows.Forms.Panel backpanel4;
		private System.Windows.Forms.TextBox Local_Msg;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox Sever_Msg;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel backpanel3;
		private System.Windows.Forms.Button btn_FORCE_TAKE_DOWN;
		private System.Windows.Forms.Button btn_REQ_FAULT;
		private System.Windows.Forms.Button btn_REQ_ONOFFMODE;
		private System.Windows.Forms.Button btn_REQ_JOB;
		private System.Windows.Forms.Button btn_REQ_INIT;
		private System.Windows.Forms.Button btn_TAKE_DOWN;
		private System.Windows.Forms.Button btn_TAKE_UP;
		private System.Windows.Forms.Button btn_FORCE_TAKE_UP;
		private System.Windows.Forms.Panel backpanel1;
		private System.Windows.Forms.Button btnModAuto;
		private System.Windows.Forms.Button btnFAULT_INFO;
		private System.Windows.Forms.Button btnINIT_INFO;
		private System.Windows.Forms.Button btnDZLASER_INFO;
		private System.Windows.Forms.Button btnDYLASER_INFO;
		private System.Windows.Forms.Button btnDXLASER_INFO;
		private System.Windows.Forms.Button btnSERVER_INFO;
		private System.Windows.Forms.Button btnONOFLINE_INFO;
		private System.Windows.Forms.Panel backpanel2;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblTimer;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel pnlCrane;
		private System.Windows.Forms.Label lbl_NOW_JOB_UP;
		private System.Windows.Forms.Label lbl_NOW_JOB_NAME;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lbl_NOW_JOB_DOWN;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lbl_NOW_JOB_NUM;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lbl_CRANE_LOCATION_GAP_DZ;
		private System.Windows.Forms.Label lbl_CRANE_LOCATION_GAP_DX;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label lbl_CRANE_LOCATION_NOW_DX;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label lbl_CRANE_LOCATION_TARGET_DX;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label lbl_CRANE_LOCATION_GAP_DY;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label lbl_CRANE_LOCATION_NOW_DY;
		private System.Windows.Forms.Label lbl_CRANE_LOCATION_TARGET_DY;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label lbl_CRANE_LOCATION_NOW_DZ;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label lbl_CRANE_LOCATION_TARGET_DZ;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label lbl_IL_Sca;
		private System.Windows.Forms.Label lbl_IL_Car;
		private System.Windows.Forms.Label lbl_IL_Pick;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.Label label81;
		private System.Windows.Forms.Button btn_IL_Car;
		private System.Windows.Forms.Button btn_IL_Sca;
		private System.Windows.Forms.Button btn_IL_Pick;
		/// <summary>
		/// textBox1, button1 and button2 keep default-style names, so nothing in their names tells
		/// them apart beyond the number.
		/// </summary>
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button btnPLC;
		private System.Windows.Forms.Label lbl_Soft_LOCATION_NOW;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label lbl_Soft_LOCATION_TARGET;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label lbl_NOW_JOB_THICK;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lblSheave1;
		private System.Windows.Forms.Label lblSheave2;
		private System.Windows.Forms.Label lblTongKey;
		private System.Windows.Forms.Label lblTongMode;
		private System.Windows.Forms.Label lblTongMode_State;
		private System.Windows.Forms.Label lblMotor;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label lbl_CARJOB_JISI_DATA;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label lbl_CARJOB_INFO_NUM;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label lbl_CARJOB_INFO_TERM;
		private System.Windows.Forms.Label lbl_SLAB_NO5;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.Label lbl_SLAB_NO5_WEIGHT;
		private System.Windows.Forms.Label lbl_SLAB_NO5_WIDTH;
		private System.Windows.Forms.Label lbl_SLAB_NO5_LENGTH;
		private System.Windows.Forms.Label lbl_SLAB_NO5_THICK;
		private System.Windows.Forms.Label lbl_SLAB_NO4;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label lbl_SLAB_NO4_WEIGHT;
		private System.Windows.Forms.Label lbl_SLAB_NO3_WEIGHT;
		private System.Windows.Forms.Label lbl_SLAB_NO4_WIDTH;
		private System.Windows.Forms.Label lbl_SLAB_NO3_WIDTH;
		private System.Windows.Forms.Label lbl_SLAB_NO3;
		private System.Windows.Forms.Label lbl_SLAB_NO4_LENGTH;
		private System.Windows.Forms.Label lbl_SLAB_NO3_LENGTH;
		private System.Windows.Forms.Label lbl_SLAB_NO4_THICK;
		private System.Windows.Forms.Label lbl_SLAB_NO3_THICK;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label lbl_SLAB_NO2;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label lbl_SLAB_NO2_WEIGHT;
		private System.Windows.Forms.Label lbl_SLAB_NO1_WEIGHT;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label lbl_SLAB_NO2_WIDTH;
		private System.Windows.Forms.Label lbl_SLAB_NO1_WIDTH;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label lbl_SLAB_NO1;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label73;
		private System.Windows.Forms.Label lbl_SLAB_NO2_LENGTH;
		private System.Windows.Forms.Label lbl_SLAB_NO1_LENGTH;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label lbl_SLAB_NO2_THICK;
		private System.Windows.Forms.Label lbl_SLAB_NO1_THICK;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label lbl_COIL_INFO_WEIGHT;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label82;
		private System.Windows.Forms.Label lbl_NEXT_JOB_DOWN;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.Label lbl_NEXT_JOB_NumWeight;
		private System.Windows.Forms.Label label62;
		private System.Windows.Forms.Label lbl_NEXT_JOB_NAME;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.Label lbl_NEXT_JOB_UP;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnNO5_BGY_STOP;
		private System.Windows.Forms.Button btnNO4_BGY_STOP;
		private System.Windows.Forms.Button btnNO3_BGY_STOP;
		private System.Windows.Forms.Button btnNO2_BGY_STOP;
		private System.Windows.Forms.Button btnNO1_BGY_STOP;
		private System.Windows.Forms.Button btnModCha;
		/// <summary>
		/// timer1 to timer4 are System.Windows.Forms.Timer instances, which raise Tick on the UI
		/// thread, so their handlers can touch controls without marshalling.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Timer timer2;
		/// <summary>
		/// imageList2 is declared here like the other controls.
		/// </summary>
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Timer timer3;
		private System.Windows.Forms.Panel pnlPlc;
		private System.Windows.Forms.Button btnPLCCD;
		private System.Windows.Forms.Button btnModPLCCD;
		private System.Windows.Forms.Button btnPLCCDCommand;
		private System.Windows.Forms.Button btnPLCCDState;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lbl_OTHER_JOB_NO;
		private System.Windows.Forms.Label lbl_OTHER_JOB_UP;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label lbl_OTHER_JOB_DOWN;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label lbl_OTHER_JOB_NO2;
		private System.Windows.Forms.Label lbl_OTHER_JOB_UP2;
		private System.Windows.Forms.Label lbl_OTHER_JOB_DOWN2;
		private System.Windows.Forms.Label label5;

		private System.Windows.Forms.Label lbl_CARJOB_INFO_GBN;
		private System.Windows.Forms.Label lbl_NOW_JOB_LEN;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label lbl_NOW_JOB_THK;
		private System.Windows.Forms.Label label22;
		/// <summary>
		/// timer4 is declared apart from timer1 to timer3 but has the same type.
		/// </summary>
		private System.Windows.Forms.Timer timer4;


		#region  라벨1

		/// <summary>
		/// Standard Form dispose pattern: the bool tells whether managed resources may be released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{

			// disposing is true when reached through Dispose() and false when reached from a
			// finalizer; managed objects such as the container are only touched in the first case.
			if(disposing)
			{
				// components can be null if it was never created, so the check avoids a
				// NullReferenceException.
				if(components != null) 
				{
					// Disposing the container disposes every component that was added to it.
					components.Dispose();
				}
			}
			// Runs whether disposing is true or false, so the base Form always releases its own
			// handle and child controls; leaving it out would leak them.
			base.Dispose(disposing);
		}
		#endregion


	
  
	}
}
