using System;
using System.Windows.Forms;


namespace CLTS
{
    //status/rcv 정보
    public class TcSndStatRcv
    {
        public string strHeader = "";
        public string strRiseDate = "";
        public string strRiseTime = "";
        public string strSystem = "";
        public string strLen = "";
        public string strFiller = "";

        public string strEQP_CD = "";
        public string strIL_EQP_CD = "";
        public string strLOCK_CODE = "";
        public string strIL_SIDE = "";

        //텔레그램 편집하기
        public string TcEdit()
        {
            // TcEdit builds a 70-character header (7+10+8+1+4+40) followed by the body. Unlike
            // TcSndPlc, the length field here is derived from the actual body.
            string sCommonData = "";
            string sSendData = "";

            sCommonData = "";

            // The body is 6+6+1+1 = 14 characters when each value fits. PadRight never cuts a
            // longer value, so the body can grow, and the length field follows it.
            sCommonData += strEQP_CD.PadRight(6);
            sCommonData += strIL_EQP_CD.PadRight(6);
            sCommonData += strLOCK_CODE.PadRight(1);
            sCommonData += strIL_SIDE.PadRight(1);
            
            sSendData = "";

            sSendData += strHeader.PadRight(7);
            sSendData += strRiseDate.PadRight(10);
            sSendData += strRiseTime.PadRight(8);
            sSendData += strSystem.PadRight(1);

            // strLen is overwritten on every call, so a value set by the caller is ignored. A
            // 14-character body gives "0014".
            strLen = sCommonData.Length.ToString();

            sSendData += strLen.PadLeft(4, '0');
            // The filler is right-aligned, so spaces come before any filler text.
            sSendData += strFiller.PadLeft(40);

            return sSendData + sCommonData;
        }

        //텔레그램 clear
        public void TcClear()
        {
            strHeader = "";
            strRiseDate = "";
            strRiseTime = "";
            strSystem = "";
            strLen = "";
            strFiller = "";
            strEQP_CD = "";
            strIL_EQP_CD = "";
            strLOCK_CODE = "";
            strIL_SIDE = "";
        }
    }

    //PLC 수신 관련
    public class TcSndPlc
    {
        public string SubHeader = "5000";   //전송의 선두를 나타냅니다. [고정값:50][고정값:00h]
        public string NetworkNo = "00";     //상대국을 지정합니다.상대국의 네트워크 번호 00H ~ EFH
        public string PcNo = "FF";          //상대국을 지정합니다.상대국의 PC 번호 FFH
        public string IoNo = "03FF";        //요구처 멀티드롭국의 I/O 번호를 지정합니다.상위 4 자리는 0 3FF 고정
        public string StationNo = "00";     //요구처 멀티드롭국의 국번을 지정합니다.00H ~ 64H(0 ~ 100)
        public string ReDataLength = "0040";//요구 타겟 데이터의 길이單位을 바이트로 지정 【빅엔디안】
        public string CpuTimer = "0010";    //CPU의 감시타이머 시간
        public string Command= "1401";      //실행 명령 【빅엔디안】
        public string SubCommand = "0000";   //명령의 상세 지정 [리틀엔디안]
        public string Type = "D*";           //디바이스의 조작 단위·차례 지정
        public string WriteMemory = "000350";// 디바이스 선두 번호
                                             //앞뒤 6바이트로 지정 【리틀】
                                             //0000 301200####
                                             //0001 302000 0370
        public string NumDevPoint = "000A";  //판독 또는 기입하는 디바이스 점수 지정
        public string sheet = "0002";        //sheet DATA
        public string slab_width = "0100";   //SLAB WIDTH
        public string slab_thk = "0200";     //SLAB 두께
        public string no1_thk = "0100";      //OUTPUT TABLE 위치 1
        public string no2_thk = "0100";      //OUTPUT TABLE 위치 2
        public string no3_thk = "0000";      //OUTPUT TABLE 위치 3
        public string no4_thk = "0000";      //OUTPUT TABLE 위치 4
        public string no5_thk = "0000";      //OUTPUT TABLE 위치 5
        public string sb_hit_offset = "0000";//SLAB OPERATION MODE
        public string op_mode = "0002";      //SHEET BREAKDOWN

        //텔레그램 편집하기
        public string TcEdit()
        {
            string sCommonData = "";
            string sSendData = "";

            sSendData = SubHeader;
            sSendData += NetworkNo;
            sSendData += PcNo;
            sSendData += IoNo;
            sSendData += StationNo;
            // ReDataLength is fixed and never recomputed. The body built below is 4+4+4+2+6+4 = 24
            // characters of command fields plus ten 4-character values = 64 characters, which is
            // 0x40. Any change to a field width or to the field count must update this value.
            sSendData += ReDataLength;

            // The sections are appended in a fixed order, header then command fields then data.
            // The receiver reads them by position, so the order must not change.
            sCommonData = CpuTimer;
            sCommonData += Command;
            sCommonData += SubCommand;
            sCommonData += Type;
            sCommonData += WriteMemory;
            // NumDevPoint "000A" is 10, matching the ten data words appended after it. Keep the
            // two in step when adding or removing a value.
            sCommonData += NumDevPoint;
            // PadLeft only pads short values and never truncates. A value longer than 4 characters
            // would lengthen the message and throw off both ReDataLength and the word positions.
            sCommonData += sheet.PadLeft(4, '0');
            sCommonData += slab_width.PadLeft(4, '0');
            sCommonData += slab_thk.PadLeft(4, '0');
            sCommonData += no1_thk.PadLeft(4, '0');
            sCommonData += no2_thk.PadLeft(4, '0');
            sCommonData += no3_thk.PadLeft(4, '0');
            sCommonData += no4_thk.PadLeft(4, '0');
            sCommonData += no5_thk.PadLeft(4, '0');
            sCommonData += sb_hit_offset.PadLeft(4, '0');
            sCommonData += op_mode.PadLeft(4, '0');


            return sSendData + sCommonData;
        }

        //텔레그램 clear
        public void TcClear()
        {
            // Unlike TcSndStatRcv.TcClear, this resets every field to its default rather than to
            // empty. That way a cleared object still produces a complete message.
            SubHeader =  "5000";   //전송의 선두를 나타냅니다. [고정값:50][고정값:00h]
            NetworkNo =  "00";     //상대국을 지정합니다.상대국의 네트워크 번호 00H ~ EFH
            PcNo =  "FF";          //상대국을 지정합니다.상대국의 PC 번호 FFH
            IoNo =  "03FF";        //요구처 멀티드롭국의 I/O 번호를 지정합니다.상위 4 자리는 0 3FF 고정
            StationNo =  "00";     //요구처 멀티드롭국의 국번을 지정합니다.00H ~ 64H(0 ~ 100)
            ReDataLength =  "0040";//요구 타겟 데이터의 길이單位을 바이트로 지정 【빅엔디안】
            CpuTimer =  "0010";    //CPU의 감시타이머 시간
            Command =  "1401";      //실행 명령 【빅엔디안】
            SubCommand =  "0000";   //명령의 상세 지정 [리틀엔디안]
            Type =  "D*";           //디바이스의 조작 단위·차례 지정
            WriteMemory =  "000350";// 디바이스 선두 번호
                                             //앞뒤 6바이트로 지정 【리틀】
                                             //0000 301200####
                                             //0001 302000 0370
            NumDevPoint =  "000A";  //판독 또는 기입하는 디바이스 점수 지정
            sheet =  "0002";        //sheet DATA
            slab_width =  "0100";   //SLAB WIDTH
            slab_thk =  "0200";     //SLAB 두께
            no1_thk =  "0100";      //OUTPUT TABLE 위치 1
            no2_thk =  "0100";      //OUTPUT TABLE 위치 2
            no3_thk =  "0000";      //OUTPUT TABLE 위치 3
            no4_thk =  "0000";      //OUTPUT TABLE 위치 4
            no5_thk =  "0000";      //OUTPUT TABLE 위치 5
            sb_hit_offset =  "0000";//SLAB OPERATION MODE
            op_mode =  "0002";      //SHEET BREAKDOWN
        }
    }

    //송신 전문 공통 헤더: HEADER 7, RISE_DATE 10, RISE_TIME 8, SYSTEM 1, LEN 4 (본문 길이), FILLER 40
    public class TcSndHead
    {
        public string strHeader = "";
        public string strRiseDate = "";
        public string strRiseTime = "";
        public string strSystem = "";
        public string strLen = "";
        public string strFiller = "";

        //헤더 + 본문, TcSndStatRcv.TcEdit 와 같은 방식
        protected string Edit(string sCommonData)
        {
            strLen = sCommonData.Length.ToString();
            return strHeader.PadRight(7) + strRiseDate.PadRight(10) + strRiseTime.PadRight(8) + strSystem.PadRight(1)
                + strLen.PadLeft(4, '0') + strFiller.PadLeft(40) + sCommonData;
        }

        //텔레그램 clear: 헤더와 본문의 문자열 필드를 모두 비운다
        public void TcClear()
        {
            foreach (var f in GetType().GetFields())
                f.SetValue(this, "");
        }
    }

    //권상실적 YPSCR01
    public class TcSndPickUp : TcSndHead
    {
        public string EQP_CD = "", HNDL_MODE = "", OP_TP = "", SCHE_CD = "", CR_OP_INDI_ID = "";
        public string UP_LOAD_LOC = "", UP_DAN = "", UP_CVRING_ALW = "", UP_CSW_ALW = "", UP_HEIT = "";
        public string OHC_CR_INDI_DT = "", OHC_INDI_CVRING_ALW = "", OHC_INDI_CSW_ALW = "";
        public string OHC_UP_LOC_MOVE_ST_DT = "", OHC_UP_LOC_MOVE_ED_DT = "", OHC_UP_OP_DT = "";

        public string TcEdit()
        {
            return Edit(EQP_CD.PadRight(6) + HNDL_MODE.PadRight(1) + OP_TP.PadRight(1) + SCHE_CD.PadRight(8)
                + CR_OP_INDI_ID.PadRight(18) + UP_LOAD_LOC.PadRight(6) + UP_DAN.PadRight(2)
                + UP_CVRING_ALW.PadLeft(7, '0') + UP_CSW_ALW.PadLeft(5, '0') + UP_HEIT.PadLeft(5, '0')
                + OHC_CR_INDI_DT.PadRight(14) + OHC_INDI_CVRING_ALW.PadLeft(7, '0') + OHC_INDI_CSW_ALW.PadLeft(5, '0')
                + OHC_UP_LOC_MOVE_ST_DT.PadRight(14) + OHC_UP_LOC_MOVE_ED_DT.PadRight(14) + OHC_UP_OP_DT.PadRight(14));
        }
    }

    //권하실적 YPSCR02
    public class TcSndPut : TcSndHead
    {
        public string EQP_CD = "", HNDL_MODE = "", OP_TP = "", SCHE_CD = "", CR_OP_INDI_ID = "";
        public string DOWN_LOAD_LOC = "", DOWN_DAN = "", DOWN_CVRING_ALW = "", DOWN_CSW_ALW = "", DOWN_HEIT = "";
        public string OHC_DOWN_LOC_MOVE_ST_DT = "", OHC_DOWN_LOC_MOVE_ED_DT = "", OHC_DOWN_OP_DT = "";

        public string TcEdit()
        {
            return Edit(EQP_CD.PadRight(6) + HNDL_MODE.PadRight(1) + OP_TP.PadRight(1) + SCHE_CD.PadRight(8)
                + CR_OP_INDI_ID.PadRight(18) + DOWN_LOAD_LOC.PadRight(6) + DOWN_DAN.PadRight(2)
                + DOWN_CVRING_ALW.PadLeft(7, '0') + DOWN_CSW_ALW.PadLeft(5, '0') + DOWN_HEIT.PadLeft(5, '0')
                + OHC_DOWN_LOC_MOVE_ST_DT.PadRight(14) + OHC_DOWN_LOC_MOVE_ED_DT.PadRight(14) + OHC_DOWN_OP_DT.PadRight(14));
        }
    }

    //작업지시 요구 YPSCR03
    public class TcSndJisi : TcSndHead
    {
        public string EQP_CD = "", HNDL_MODE = "", OP_TP = "", SCHE_CD = "", CR_OP_INDI_ID = "";
        public string CUR_CROSS_CRD = "", CUR_FORWARD_CRD = "";

        public string TcEdit()
        {
            return Edit(EQP_CD.PadRight(6) + HNDL_MODE.PadRight(1) + OP_TP.PadRight(1) + SCHE_CD.PadRight(8)
                + CR_OP_INDI_ID.PadRight(18) + CUR_CROSS_CRD.PadLeft(7, '0') + CUR_FORWARD_CRD.PadLeft(5, '0'));
        }
    }

    //고장 등록/복구 YPSCR04
    public class TcSndFault : TcSndHead
    {
        public string EQP_CD = "", PROB_STATUS = "", YD_EQP_PAUSE_CODE = "", YD_EQP_TRBL_RCVR_DT = "";

        public string TcEdit()
        {
            return Edit(EQP_CD.PadRight(6) + PROB_STATUS.PadRight(1) + YD_EQP_PAUSE_CODE.PadRight(4) + YD_EQP_TRBL_RCVR_DT.PadRight(14));
        }
    }

    //온/오프라인 모드 YPSCR06
    public class TcSndMode : TcSndHead
    {
        public string EQP_CD = "", HNDL_MODE = "";

        public string TcEdit()
        {
            return Edit(EQP_CD.PadRight(6) + HNDL_MODE.PadRight(1));
        }
    }

    //크레인 위치 YPSCR07
    public class TcSndCranePosi : TcSndHead
    {
        public string EQP_CD = "", CUR_CROSS_CRD = "", CUR_FORWARD_CRD = "";

        public string TcEdit()
        {
            return Edit(EQP_CD.PadRight(6) + CUR_CROSS_CRD.PadLeft(7, '0') + CUR_FORWARD_CRD.PadLeft(5, '0'));
        }
    }

    //인터락 설정/해제 YPSCR08, YPSCR09
    public class TcSndOnOff : TcSndHead
    {
        public string EQP_CD = "", IL_EQP_CD = "", LOCK_CODE = "";

        public string TcEdit()
        {
            return Edit(EQP_CD.PadRight(6) + IL_EQP_CD.PadRight(6) + LOCK_CODE.PadRight(1));
        }
    }

    //운반차 정지 YPSCR09
    public class TcSndTcStop : TcSndHead
    {
        public string EQP_CD = "", TR_EQP_CD = "";

        public string TcEdit()
        {
            return Edit(EQP_CD.PadRight(6) + TR_EQP_CD.PadRight(6));
        }
    }

    //화면은 clear 만 한다
    public class TcSndOnOffDe : TcSndHead { }
    public class TcSndAutoPickUp : TcSndHead { }
    public class TcSndPutTrouble : TcSndHead { }

}
