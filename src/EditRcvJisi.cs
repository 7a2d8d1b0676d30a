/*
 * Turns one received work-instruction telegram, a TcRcvJisi whose fields are byte arrays, into
 * typed public fields that callers read afterwards. TcEdit decodes text fields as they stand,
 * while numeric fields are trimmed, zero-padded and parsed, and thickness and width values are
 * scaled down from thousandths and tenths. All of that work sits inside one try block. A bad field
 * therefore stops TcEdit part way, and the only record of the failure is a log entry under the HMI
 * task tag. TcClear resets the same fields, and the object keeps its values between calls, so
 * clearing before each TcEdit keeps two telegrams from mixing.
 */
using System;
using System.Text;

namespace CLTS
{
    /// <summary>
    /// 타입변환하는 곳에서 에러가 발생시 반드시 에러를 CATCH해서 로그로 t인
    /// 7.8(tue)
    /// </summary>
    public class EditRcvJisi
    {
        /// <summary>
        /// Task tag passed as the first argument to LogManage.LogErrorWrite whenever TcEdit fails.
        /// </summary>
        private string TASK = "HMI";
        /// <summary>
        /// Rebuilt inside TcEdit's catch block from the exception's message and stack trace just
        /// before it is logged, so it holds the text of the most recent failure.
        /// </summary>
        private string strLogMsg = "";
        /// <summary>
        /// One LogManage per instance, used only by TcEdit's error path.
        /// </summary>
        private LogManage log = new LogManage();

        /// <summary>
        /// The string fields hold the telegram bytes decoded without Trim, so any space padding in
        /// a field stays in the value that callers read.
        /// </summary>
        public string strHeader;    //  HEADER
        public string strRiseDate; //상승일
        public string strRiseTime; //상승시간

        public string strSystem;    //시스템
        /// <summary>
        /// Parsed from a blank-tolerant field: an all-space length gives 0 rather than an
        /// exception.
        /// </summary>
        public int intLen;          //전송길이
        public string strFiller;    //예비

        public string strEQP_CD;  // 설비코드
        public string strOP_TP;   // 조업 형태
        public string strSCHE_CD; // 작업스케줄코드
        public string strSCHE_NAME; // 작업 스케줄명
        public string strCR_OP_INDI_ID; // CR 조업지시ID
        public int    intCR_INDI_T_SHT;  // CR 지시 T/SHT
        public int    intCR_INDI_T_WGT;  // CR 지시 T/WGT
        public double dblCR_INDI_T_THK;  // CR 지시 T/THK
        public double dblCR_MAX_WTH;     // CR MAX WTH
        public int    intCR_MAX_LEN;     // CR MAX LEN
        public int    intSCH_RMD_CNT;    // 스케줄 잔수
        public string strUP_LOAD_LOC;    // 위원인 장입위치
        public string strUP_DAN;         // 위원인 단수
        public int    intUP_CVRING_ALW;  // 위원인 표면성상
        public int    intUP_CVRING_ALW_MAX;// 위원인 표면성상 편차 MAX
        public int    intUP_CVRING_ALW_MIN;// 위원인 표면성상 편차 MIN
        public int    intUP_CSW_ALW;     // 위원인 C/SAW
        public int    intUP_CSW_ALW_MAX;   // 위원인 CSW-RIGHT
        public int    intUP_CSW_ALW_MIN;
        public int    intUP_HEIT;        //위원인 H/TE
        public int    intUP_HEIT_ALW_MAX; //위원인 H/TE 편차 MAX
        public int    intUP_HEIT_ALW_MIN;

        public string strDOWN_LOAD_LOC;    // 아래위원인 장입위치
        public string strDOWN_DAN;         // 아래위원인 단수
        public int    intDOWN_CVRING_ALW;  // 아래위원인 표면성상
        public int    intDOWN_CVRING_ALW_MAX;// 아래위원인 표면성상 편차 MAX
        public int    intDOWN_CVRING_ALW_MIN;// 아래위원인 표면성상 편차 MIN
        public int    intDOWN_CSW_ALW;     // 아래위원인 C/SAW
        public int    intDOWN_CSW_ALW_MAX;   // 아래위원인 CSW-RIGHT
        public int    intDOWN_CSW_ALW_MIN;
        public int    intDOWN_HEIT;        //아래위원인 H/TE
        public int    intDOWN_HEIT_ALW_MAX; //아래위원인 H/TE 편차 MAX
        public int    intDOWN_HEIT_ALW_MIN;

        public string strTR_EQP_CD;    // TRM 설비코드
        public string strTR_STOP_LOC;    // T/R 정지위치 (EPL로 입측시 적용)
        public string strCAR_WK_CLS;   // 차량작업구분
        public string strCAR_NO;       // 차량번호
        public string strTRN_EQP_CD;   // 반송 설비코드

        public int intCAR_ORD_SHT;     // 차량지시매수
        public int intCAR_REM_SHT;     // 차량잔여매수

        /// <summary>
        /// 소재번호(10) MM WEIGHT(5) / MM/TK(6) / MM/W(5) / MM/LTH(7)
        /// 2016.08.04
        /// </summary>
        public string[] strMATL_NO = new string[10];
        /// <summary>
        /// Each array has a fixed size of ten. Slot i holds the telegram's field with suffix i+1,
        /// and the unsuffixed field (MATL_NO, MAT_WGT and so on) goes to slot 0.
        /// </summary>
        public int[] intMAT_WGT = new int[10];
        /// <summary>
        /// Stored after scaling by 0.001 in TcEdit, unlike the weights and lengths, which stay
        /// unscaled integers.
        /// </summary>
        public double[] dblMAT_THK = new double[10];
        /// <summary>
        /// Stored after scaling by 0.1 in TcEdit.
        /// </summary>
        public double[] dblMAT_WTH = new double[10];
        public int[] intMAT_LEN = new int[10];

        public string strNEXT_SCHE_CD;      // 순차작업스케줄코드
        public string strNEXT_SCHE_NAME;    // 순차 작업스케줄명
        public string strNEXT_UP_LOAD_LOC;  // 순차위원인 장입위치
        public string strNEXT_UP_DAN;       // 순차위원인 단수
        public string strNEXT_DOWN_LOAD_LOC;// 순차아래위원인 장입위치
        public string strNEXT_DOWN_DAN;     // 순차아래위원인 단수
        public string strFiller3;           // 순차 예비

        public int    intNEXT_INDI_T_SHT;  // 순차 지시 T/SHT
        public int    intNEXT_INDI_T_WGT;  // 순차 지시 T/WGT
        public double dblNEXT_INDI_T_THK;  // 순차 지시 T/THK
        public double dblNEXT_MAX_WTH;     // 순차 MAX WTH
        public int    intNEXT_MAX_LEN;     // 순차 MAX LEN

        //int인경우 0을 보냄
        public void TcEdit(TcRcvJisi tc)
        {
            string _s = "";
            // One try covers every field, so the first failing conversion ends the method. Fields
            // set before it hold the new telegram's values, and fields after it keep whatever they
            // held before the call.
            try
            {
                // Encoding.Default is the process's default encoding, so how non-ASCII bytes in a
                // text field decode depends on the machine the program runs on.
                strHeader = System.Text.Encoding.Default.GetString(tc.bytHeader);
                strRiseDate = System.Text.Encoding.Default.GetString(tc.bytRiseDate);
                strRiseTime = System.Text.Encoding.Default.GetString(tc.bytRiseTime);
                strSystem = System.Text.Encoding.Default.GetString(tc.bytSystem);
                _s = System.Text.Encoding.Default.GetString(tc.bytLen);
                _s = _s.Trim().PadLeft(4, '0');
                // A field with letters or an inner space, such as "1 2" padded to "001 2", makes
                // Convert.ToInt32 throw FormatException, and control jumps to the catch block.
                intLen = Convert.ToInt32(_s);
                strFiller = System.Text.Encoding.Default.GetString(tc.bytFiller);
                strEQP_CD = System.Text.Encoding.Default.GetString(tc.EQP_CD);
                strOP_TP = System.Text.Encoding.Default.GetString(tc.OP_TP);
                strSCHE_CD = System.Text.Encoding.Default.GetString(tc.SCHE_CD);
                strSCHE_NAME = System.Text.Encoding.Default.GetString(tc.SCHE_NAME);
                strCR_OP_INDI_ID = System.Text.Encoding.Default.GetString(tc.CR_OP_INDI_ID);

                _s = System.Text.Encoding.Default.GetString(tc.CR_INDI_T_SHT);
                _s = _s.Trim().PadLeft(2, '0');
                // Sheet counts use a 2-wide minimum pad, and a blank count becomes 0.
                intCR_INDI_T_SHT = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.CR_INDI_T_WGT);
                _s = _s.Trim().PadLeft(7, '0');
                intCR_INDI_T_WGT = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.CR_INDI_T_THK);
                _s = _s.Trim().PadLeft(7, '0');
                // The field carries whole thousandths: "0001250" parses to 1250 and becomes 1.25
                // after multiplying by 0.001.
                dblCR_INDI_T_THK = Convert.ToDouble(_s) * 0.001;

                _s = System.Text.Encoding.Default.GetString(tc.CR_MAX_WTH);
                _s = _s.Trim().PadLeft(5, '0');
                // The field carries tenths: "12345" parses to 12345 and becomes 1234.5 after
                // multiplying by 0.1.
                dblCR_MAX_WTH = Convert.ToDouble(_s) * 0.1;

                _s = System.Text.Encoding.Default.GetString(tc.CR_MAX_LEN);
                _s = _s.Trim().PadLeft(7, '0');
                // Lengths are kept as parsed integers with no scaling.
                intCR_MAX_LEN = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.SCH_RMD_CNT);
                _s = _s.Trim().PadLeft(2, '0');
                intSCH_RMD_CNT = Convert.ToInt32(_s);

                strUP_LOAD_LOC = System.Text.Encoding.Default.GetString(tc.UP_LOAD_LOC);
                strUP_DAN = System.Text.Encoding.Default.GetString(tc.UP_DAN);

                _s = System.Text.Encoding.Default.GetString(tc.UP_CVRING_ALW);
                _s = _s.Trim().PadLeft(7, '0');
                // The first allowance value uses a 7-wide pad, and the others below use 5. Only
                // the minimum width differs, and the trim, pad and parse steps are the same.
                intUP_CVRING_ALW = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.UP_CVRING_ALW_MAX);
                _s = _s.Trim().PadLeft(5, '0');
                intUP_CVRING_ALW_MAX = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.UP_CVRING_ALW_MIN);
                _s = _s.Trim().PadLeft(5, '0');
                intUP_CVRING_ALW_MIN = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.UP_CSW_ALW);
                _s = _s.Trim().PadLeft(5, '0');
                intUP_CSW_ALW = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.UP_CSW_ALW_MAX);
                _s = _s.Trim().PadLeft(5, '0');
                intUP_CSW_ALW_MAX = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.UP_CSW_ALW_MIN);
                _s = _s.Trim().PadLeft(5, '0');
                intUP_CSW_ALW_MIN = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.UP_HEIT);
                _s = _s.Trim().PadLeft(5, '0');
                intUP_HEIT = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.UP_HEIT_ALW_MAX);
                _s = _s.Trim().PadLeft(5, '0');
                intUP_HEIT_ALW_MAX = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.UP_HEIT_ALW_MIN);
                _s = _s.Trim().PadLeft(5, '0');
                intUP_HEIT_ALW_MIN = Convert.ToInt32(_s);


                // The lower-side block mirrors the upper-side block field for field, including the
                // 7-wide pad on its first allowance value, so a change to one side's layout
                // usually needs the same change on the other.
                strDOWN_LOAD_LOC = System.Text.Encoding.Default.GetString(tc.DOWN_LOAD_LOC);
                strDOWN_DAN = System.Text.Encoding.Default.GetString(tc.DOWN_DAN);

                _s = System.Text.Encoding.Default.GetString(tc.DOWN_CVRING_ALW);
                _s = _s.Trim().PadLeft(7, '0');
                intDOWN_CVRING_ALW = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.DOWN_CVRING_ALW_MAX);
                _s = _s.Trim().PadLeft(5, '0');
                intDOWN_CVRING_ALW_MAX = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.DOWN_CVRING_ALW_MIN);
                _s = _s.Trim().PadLeft(5, '0');
                intDOWN_CVRING_ALW_MIN = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.DOWN_CSW_ALW);
                _s = _s.Trim().PadLeft(5, '0');
                intDOWN_CSW_ALW = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.DOWN_CSW_ALW_MAX);
                _s = _s.Trim().PadLeft(5, '0');
                intDOWN_CSW_ALW_MAX = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.DOWN_CSW_ALW_MIN);
                _s = _s.Trim().PadLeft(5, '0');
                intDOWN_CSW_ALW_MIN = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.DOWN_HEIT);
                _s = _s.Trim().PadLeft(5, '0');
                intDOWN_HEIT = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.DOWN_HEIT_ALW_MAX);
                _s = _s.Trim().PadLeft(5, '0');
                intDOWN_HEIT_ALW_MAX = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.DOWN_HEIT_ALW_MIN);
                _s = _s.Trim().PadLeft(5, '0');
                intDOWN_HEIT_ALW_MIN = Convert.ToInt32(_s);



                // Transport and vehicle codes are plain text, copied without trimming like the
                // other string fields.
                strTR_EQP_CD = System.Text.Encoding.Default.GetString(tc.TR_EQP_CD);
                strTR_STOP_LOC = System.Text.Encoding.Default.GetString(tc.TR_STOP_LOC);
                strCAR_WK_CLS = System.Text.Encoding.Default.GetString(tc.CAR_WK_CLS);
                strCAR_NO = System.Text.Encoding.Default.GetString(tc.CAR_NO);
                strTRN_EQP_CD = System.Text.Encoding.Default.GetString(tc.TRN_EQP_CD);

                // Vehicle order and remaining sheet counts share the 2-wide pad used for the other
                // sheet counts.
                _s = System.Text.Encoding.Default.GetString(tc.CAR_ORD_SHT);
                _s = _s.Trim().PadLeft(2, '0');
                intCAR_ORD_SHT = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.CAR_REM_SHT);
                _s = _s.Trim().PadLeft(2, '0');
                intCAR_REM_SHT = Convert.ToInt32(_s);

            
                // All ten slots are written on every call, so an unused material position still
                // gets whatever bytes the telegram carries for it, with any padding left in place.
                strMATL_NO[0] = System.Text.Encoding.Default.GetString(tc.MATL_NO);
                strMATL_NO[1] = System.Text.Encoding.Default.GetString(tc.MATL_NO2);
                strMATL_NO[2] = System.Text.Encoding.Default.GetString(tc.MATL_NO3);
                strMATL_NO[3] = System.Text.Encoding.Default.GetString(tc.MATL_NO4);
                strMATL_NO[4] = System.Text.Encoding.Default.GetString(tc.MATL_NO5);
                strMATL_NO[5] = System.Text.Encoding.Default.GetString(tc.MATL_NO6);
                strMATL_NO[6] = System.Text.Encoding.Default.GetString(tc.MATL_NO7);
                strMATL_NO[7] = System.Text.Encoding.Default.GetString(tc.MATL_NO8);
                strMATL_NO[8] = System.Text.Encoding.Default.GetString(tc.MATL_NO9);
                strMATL_NO[9] = System.Text.Encoding.Default.GetString(tc.MATL_NO10);

                // A blank weight parses as 0, so a 0 here cannot be told apart from an empty
                // material position.
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WGT);
                _s = _s.Trim().PadLeft(5, '0');
                intMAT_WGT[0] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WGT2);
                _s = _s.Trim().PadLeft(5, '0');
                intMAT_WGT[1] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WGT3);
                _s = _s.Trim().PadLeft(5, '0');
                intMAT_WGT[2] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WGT4);
                _s = _s.Trim().PadLeft(5, '0');
                intMAT_WGT[3] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WGT5);
                _s = _s.Trim().PadLeft(5, '0');
                intMAT_WGT[4] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WGT6);
                _s = _s.Trim().PadLeft(5, '0');
                intMAT_WGT[5] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WGT7);
                _s = _s.Trim().PadLeft(5, '0');
                intMAT_WGT[6] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WGT8);
                _s = _s.Trim().PadLeft(5, '0');
                intMAT_WGT[7] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WGT9);
                _s = _s.Trim().PadLeft(5, '0');
                intMAT_WGT[8] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WGT10);
                _s = _s.Trim().PadLeft(5, '0');
                intMAT_WGT[9] = Convert.ToInt32(_s);


                _s = System.Text.Encoding.Default.GetString(tc.MAT_THK);
                _s = _s.Trim().PadLeft(6, '0');
                // Thickness uses a 6-wide pad and thousandths: "001250" becomes 1250 and then
                // 1.25.
                dblMAT_THK[0] = Convert.ToDouble(_s) * 0.001;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_THK2);
                _s = _s.Trim().PadLeft(6, '0');
                dblMAT_THK[1] = Convert.ToDouble(_s) * 0.001;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_THK3);
                _s = _s.Trim().PadLeft(6, '0');
                dblMAT_THK[2] = Convert.ToDouble(_s) * 0.001;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_THK4);
                _s = _s.Trim().PadLeft(6, '0');
                dblMAT_THK[3] = Convert.ToDouble(_s) * 0.001;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_THK5);
                _s = _s.Trim().PadLeft(6, '0');
                dblMAT_THK[4] = Convert.ToDouble(_s) * 0.001;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_THK6);
                _s = _s.Trim().PadLeft(6, '0');
                dblMAT_THK[5] = Convert.ToDouble(_s) * 0.001;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_THK7);
                _s = _s.Trim().PadLeft(6, '0');
                dblMAT_THK[6] = Convert.ToDouble(_s) * 0.001;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_THK8);
                _s = _s.Trim().PadLeft(6, '0');
                dblMAT_THK[7] = Convert.ToDouble(_s) * 0.001;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_THK9);
                _s = _s.Trim().PadLeft(6, '0');
                dblMAT_THK[8] = Convert.ToDouble(_s) * 0.001;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_THK10);
                _s = _s.Trim().PadLeft(6, '0');
                dblMAT_THK[9] = Convert.ToDouble(_s) * 0.001;


                _s = System.Text.Encoding.Default.GetString(tc.MAT_WTH);
                _s = _s.Trim().PadLeft(5, '0');
                // Width is in tenths: "09875" becomes 9875 and then 987.5.
                dblMAT_WTH[0] = Convert.ToDouble(_s) * 0.1;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WTH2);
                _s = _s.Trim().PadLeft(5, '0');
                dblMAT_WTH[1] = Convert.ToDouble(_s) * 0.1;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WTH3);
                _s = _s.Trim().PadLeft(5, '0');
                dblMAT_WTH[2] = Convert.ToDouble(_s) * 0.1;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WTH4);
                _s = _s.Trim().PadLeft(5, '0');
                dblMAT_WTH[3] = Convert.ToDouble(_s) * 0.1;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WTH5);
                _s = _s.Trim().PadLeft(5, '0');
                dblMAT_WTH[4] = Convert.ToDouble(_s) * 0.1;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WTH6);
                _s = _s.Trim().PadLeft(5, '0');
                dblMAT_WTH[5] = Convert.ToDouble(_s) * 0.1;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WTH7);
                _s = _s.Trim().PadLeft(5, '0');
                dblMAT_WTH[6] = Convert.ToDouble(_s) * 0.1;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WTH8);
                _s = _s.Trim().PadLeft(5, '0');
                dblMAT_WTH[7] = Convert.ToDouble(_s) * 0.1;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WTH9);
                _s = _s.Trim().PadLeft(5, '0');
                dblMAT_WTH[8] = Convert.ToDouble(_s) * 0.1;
                _s = System.Text.Encoding.Default.GetString(tc.MAT_WTH10);
                _s = _s.Trim().PadLeft(5, '0');
                dblMAT_WTH[9] = Convert.ToDouble(_s) * 0.1;

                _s = System.Text.Encoding.Default.GetString(tc.MAT_LEN);
                _s = _s.Trim().PadLeft(7, '0');
                // Lengths use a 7-wide pad and are stored unscaled.
                intMAT_LEN[0] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_LEN2);
                _s = _s.Trim().PadLeft(7, '0');
                intMAT_LEN[1] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_LEN3);
                _s = _s.Trim().PadLeft(7, '0');
                intMAT_LEN[2] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_LEN4);
                _s = _s.Trim().PadLeft(7, '0');
                intMAT_LEN[3] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_LEN5);
                _s = _s.Trim().PadLeft(7, '0');
                intMAT_LEN[4] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_LEN6);
                _s = _s.Trim().PadLeft(7, '0');
                intMAT_LEN[5] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_LEN7);
                _s = _s.Trim().PadLeft(7, '0');
                intMAT_LEN[6] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_LEN8);
                _s = _s.Trim().PadLeft(7, '0');
                intMAT_LEN[7] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_LEN9);
                _s = _s.Trim().PadLeft(7, '0');
                intMAT_LEN[8] = Convert.ToInt32(_s);
                _s = System.Text.Encoding.Default.GetString(tc.MAT_LEN10);
                _s = _s.Trim().PadLeft(7, '0');
                intMAT_LEN[9] = Convert.ToInt32(_s);

     


                // The following-schedule block is decoded the same way as the current-schedule
                // fields above. Because it comes last, it is the part most often left unchanged
                // when an earlier field fails.
                strNEXT_SCHE_CD = System.Text.Encoding.Default.GetString(tc.NEXT_SCHE_CD);
                strNEXT_SCHE_NAME = System.Text.Encoding.Default.GetString(tc.NEXT_SCHE_NAME);
                strNEXT_UP_LOAD_LOC = System.Text.Encoding.Default.GetString(tc.NEXT_UP_LOAD_LOC);
                strNEXT_UP_DAN = System.Text.Encoding.Default.GetString(tc.NEXT_UP_DAN);
                strNEXT_DOWN_LOAD_LOC = System.Text.Encoding.Default.GetString(tc.NEXT_DOWN_LOAD_LOC);
                strNEXT_DOWN_DAN = System.Text.Encoding.Default.GetString(tc.NEXT_DOWN_DAN);
                strFiller3 = System.Text.Encoding.Default.GetString(tc.Filler3);

                _s = System.Text.Encoding.Default.GetString(tc.NEXT_INDI_T_SHT);
                _s = _s.Trim().PadLeft(2, '0');
                intNEXT_INDI_T_SHT = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.NEXT_INDI_T_WGT);
                _s = _s.Trim().PadLeft(7, '0');
                intNEXT_INDI_T_WGT = Convert.ToInt32(_s);

                _s = System.Text.Encoding.Default.GetString(tc.NEXT_INDI_T_THK);
                _s = _s.Trim().PadLeft(7, '0');
                // Uses the same thousandths and tenths scaling as dblCR_INDI_T_THK and
                // dblCR_MAX_WTH, so 0001250 becomes 1.25 and 12345 becomes 1234.5.
                dblNEXT_INDI_T_THK = Convert.ToDouble(_s) * 0.001;

                _s = System.Text.Encoding.Default.GetString(tc.NEXT_MAX_WTH);
                _s = _s.Trim().PadLeft(5, '0');
                dblNEXT_MAX_WTH =Convert.ToDouble(_s) * 0.1;

                _s = System.Text.Encoding.Default.GetString(tc.NEXT_MAX_LEN);
                _s = _s.Trim().PadLeft(7, '0');
                intNEXT_MAX_LEN = Convert.ToInt32(_s);
            }
            catch (Exception e)
            {
                // Any exception from this method lands here, including a null tc or a null
                // byte-array field. The method does not rethrow, so the caller gets no sign of the
                // failure beyond this log entry, and partly updated fields stay as they are.
                strLogMsg = "작업지시 편집 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                // Logs under the TASK tag. Nothing is reset here, so fields keep any values
                // assigned before the failure.
                log.LogErrorWrite(TASK, strLogMsg);
            }
        } //end  TcEdit



        /// <summary>
        /// Resets the scalar fields and the material arrays to "" or 0. Like TcEdit's
        /// blank handling, this makes a cleared numeric value look the same as a value received as
        /// 0.
        /// </summary>
        public void TcClear()
        {
            // Calling this before TcEdit means that fields TcEdit never reaches because of an
            // early failure read as empty or zero rather than as the previous telegram's values.
            strHeader = "";    //  HEADER
            strRiseDate = ""; //상승일
            strRiseTime = ""; //상승시간

            strSystem = "";    //시스템
            intLen = 0;          //전송길이
            strFiller = "";    //예비

            strEQP_CD = "";  // 설비코드
            strOP_TP = "";   // 조업 형태
            strSCHE_CD = ""; // 작업스케줄코드
            strSCHE_NAME = ""; // 작업 스케줄명
            strCR_OP_INDI_ID = ""; // CR 조업지시ID
            intCR_INDI_T_SHT = 0;  // CR 지시 T/SHT
            intCR_INDI_T_WGT = 0;  // CR 지시 T/WGT
            dblCR_INDI_T_THK = 0;  // CR 지시 T/THK
            dblCR_MAX_WTH = 0;     // CR MAX WTH
            intCR_MAX_LEN = 0;     // CR MAX LEN
            intSCH_RMD_CNT = 0;    // 스케줄 잔수
            strUP_LOAD_LOC = "";    // 위원인 장입위치
            strUP_DAN = "";         // 위원인 단수
            intUP_CVRING_ALW = 0;  // 위원인 표면성상
            intUP_CVRING_ALW_MAX = 0;// 위원인 표면성상 편차 MAX
            intUP_CVRING_ALW_MIN = 0;// 위원인 표면성상 편차 MIN
            intUP_CSW_ALW = 0;     // 위원인 C/SAW
            intUP_CSW_ALW_MAX = 0;   // 위원인 CSW-RIGHT
            intUP_CSW_ALW_MIN = 0;
            intUP_HEIT = 0;        //위원인 H/TE
            intUP_HEIT_ALW_MAX = 0; //위원인 H/TE 편차 MAX
            intUP_HEIT_ALW_MIN = 0;

            strDOWN_LOAD_LOC = "";    // 아래위원인 장입위치
            strDOWN_DAN = "";         // 아래위원인 단수
            intDOWN_CVRING_ALW = 0;  // 아래위원인 표면성상
            intDOWN_CVRING_ALW_MAX = 0;// 아래위원인 표면성상 편차 MAX
            intDOWN_CVRING_ALW_MIN = 0;// 아래위원인 표면성상 편차 MIN
            intDOWN_CSW_ALW = 0;     // 아래위원인 C/SAW
            intDOWN_CSW_ALW_MAX = 0;   // 아래위원인 CSW-RIGHT
            intDOWN_CSW_ALW_MIN = 0;
            intDOWN_HEIT = 0;        //아래위원인 H/TE
            intDOWN_HEIT_ALW_MAX = 0; //아래위원인 H/TE 편차 MAX
            intDOWN_HEIT_ALW_MIN = 0;

            strTR_EQP_CD = "";    // TRM 설비코드
            strTR_STOP_LOC = "";    // T/R 정지위치 (EPL로 입측시 적용)
            strCAR_WK_CLS = "";   // 차량작업구분
            strCAR_NO = "";       // 차량번호
            strTRN_EQP_CD = "";   // 반송 설비코드

            intCAR_ORD_SHT = 0;     // 차량지시매수
            intCAR_REM_SHT = 0;     // 차량잔여매수

            intMAT_WGT[0] = 0;

            // The bound of 10 matches the array sizes set where the arrays are created. Changing
            // one count without the other would either index past the end or leave slots
            // uncleared.
            for (int i = 0; i < 10; i++)
            {
                strMATL_NO[i] = "";
                intMAT_WGT[i] = 0;
                dblMAT_THK[i] = 0;
                dblMAT_WTH[i] = 0;
                intMAT_LEN[i] = 0;
            }
          


            strNEXT_SCHE_CD = "";      // 순차작업스케줄코드
            strNEXT_SCHE_NAME = "";    // 순차 작업스케줄명
            strNEXT_UP_LOAD_LOC = "";  // 순차위원인 장입위치
            strNEXT_UP_DAN = "";       // 순차위원인 단수
            strNEXT_DOWN_LOAD_LOC = "";// 순차아래위원인 장입위치
            strNEXT_DOWN_DAN = "";     // 순차아래위원인 단수
            strFiller3 = "";           // 순차 예비

            // Numeric following-schedule values go back to 0, which is the same value TcEdit
            // produces for a blank field.
            intNEXT_INDI_T_SHT = 0;  // 순차 지시 T/SHT
            intNEXT_INDI_T_WGT = 0;  // 순차 지시 T/WGT
            dblNEXT_INDI_T_THK = 0;  // 순차 지시 T/THK
            dblNEXT_MAX_WTH = 0;     // 순차 MAX WTH
            intNEXT_MAX_LEN = 0;     // 순차 MAX LEN
        } //end TcClear
    }
}
