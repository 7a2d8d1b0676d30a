/*
 * Turns received telegram structs into strings. Each class decodes the byte-array fields of one Tc
 * struct with Encoding.Default in TcEdit and resets them to empty strings in TcClear. Nothing is
 * trimmed or parsed, so any padding spaces or null bytes in a field stay in the string. Fields are
 * null on a new instance until TcEdit or TcClear runs, except in EditRcvOther, whose arrays start
 * with empty strings.
 */
using System.Text;

namespace CLTS
{
    // 수신 전문 편집: 문자열은 받은 그대로 둔다 (EditRcvJisi 와 같음)

    //크레인 초기화 YPSCS02
    public class EditRcvInit
    {
        public string strEQP_CD;

        /// <summary>
        /// GetString throws ArgumentNullException on a null array, so the struct's byte fields must
        /// be allocated before TcEdit is called.
        /// </summary>
        public void TcEdit(TcRcvInit tc)
        {
            strEQP_CD = Encoding.Default.GetString(tc.EQP_CD);
        }

        public void TcClear()
        {
            strEQP_CD = "";
        }
    }

    //실적 응답 YPSCS03
    public class EditRcvInfo
    {
        public string strRESULT_CLS;
        public string strRESULT_CD;

        public void TcEdit(TcRcvInfo tc)
        {
            strRESULT_CLS = Encoding.Default.GetString(tc.RESULT_CLS);
            strRESULT_CD = Encoding.Default.GetString(tc.RESULT_CD);
        }

        public void TcClear()
        {
            strRESULT_CLS = "";
            strRESULT_CD = "";
        }
    }

    //파일러 인터락 응답 YPSCS04
    public class EditRcvStat
    {
        public string strIL_EQP_CD;
        public string strLOCK_CODE;
        public string strIL_STATUS;

        public void TcEdit(TcRcvStat tc)
        {
            strIL_EQP_CD = Encoding.Default.GetString(tc.IL_EQP_CD);
            strLOCK_CODE = Encoding.Default.GetString(tc.LOCK_CODE);
            strIL_STATUS = Encoding.Default.GetString(tc.IL_STATUS);
        }

        public void TcClear()
        {
            strIL_EQP_CD = "";
            strLOCK_CODE = "";
            strIL_STATUS = "";
        }
    }

    //디파일러 인터락 응답 YPSCS05
    public class EditRcvStatDe : EditRcvStat { }

    //타 크레인 작업 YPSCS06: [0], [1] 두 건
    public class EditRcvOther
    {
        /// <summary>
        /// Each array holds two entries, [0] and [1]. TcEdit and TcClear write its elements in
        /// place and never replace the array, so a reference taken to it keeps seeing new values.
        /// </summary>
        public string[] strWORK_EQP_CD = { "", "" };
        public string[] strOP_TP = { "", "" };
        public string[] strUP_LOAD_LOC = { "", "" };
        public string[] strDOWN_LOAD_LOC = { "", "" };

        public void TcEdit(TcRcvOther tc)
        {
            strWORK_EQP_CD[0] = Encoding.Default.GetString(tc.WORK_EQP_CD);
            strOP_TP[0] = Encoding.Default.GetString(tc.OP_TP);
            strUP_LOAD_LOC[0] = Encoding.Default.GetString(tc.UP_LOAD_LOC);
            strDOWN_LOAD_LOC[0] = Encoding.Default.GetString(tc.DOWN_LOAD_LOC);
            // Index 1 takes the struct's second set of fields, the ones ending in 2.
            strWORK_EQP_CD[1] = Encoding.Default.GetString(tc.WORK_EQP_CD2);
            strOP_TP[1] = Encoding.Default.GetString(tc.OP_TP2);
            strUP_LOAD_LOC[1] = Encoding.Default.GetString(tc.UP_LOAD_LOC2);
            strDOWN_LOAD_LOC[1] = Encoding.Default.GetString(tc.DOWN_LOAD_LOC2);
        }

        public void TcClear()
        {
            // The bound 2 must match the array length set in the field initializers.
            for (int i = 0; i < 2; i++)
            {
                strWORK_EQP_CD[i] = "";
                strOP_TP[i] = "";
                strUP_LOAD_LOC[i] = "";
                strDOWN_LOAD_LOC[i] = "";
            }
        }
    }

    //Hoist PLC 읽기 응답: 각 워드는 16진 4자리 문자열
    public class EditRcvPlc
    {
        public string SubHeader;
        public string CompleteCode;
        /// <summary>
        /// To use a value as a number, parse it in base 16: Convert.ToInt32("00FF", 16) gives 255.
        /// </summary>
        public string sb_state;     //D300
        public string sb_updown;    //D301
        public string tong_key;     //D302
        public string motor_state;  //D303
        public string op_mode;      //D304
        public string sb_tergetHit; //D305
        public string sb_hit;       //D306

        public void TcEdit(TcRcvPlc tc)
        {
            SubHeader = Encoding.Default.GetString(tc.SubHeader);
            CompleteCode = Encoding.Default.GetString(tc.CompleteCode);
            sb_state = Encoding.Default.GetString(tc.sb_state);
            sb_updown = Encoding.Default.GetString(tc.sb_updown);
            tong_key = Encoding.Default.GetString(tc.tong_key);
            motor_state = Encoding.Default.GetString(tc.motor_state);
            op_mode = Encoding.Default.GetString(tc.op_mode);
            sb_tergetHit = Encoding.Default.GetString(tc.sb_tergetHit);
            sb_hit = Encoding.Default.GetString(tc.sb_hit);
        }

        public void TcClear()
        {
            SubHeader = "";
            CompleteCode = "";
            sb_state = "";
            sb_updown = "";
            tong_key = "";
            motor_state = "";
            op_mode = "";
            sb_tergetHit = "";
            sb_hit = "";
        }
    }
}
