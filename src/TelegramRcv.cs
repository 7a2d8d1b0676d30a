/*
 * Describe the byte layouts of received telegrams so that Marshal.PtrToStructure can copy a raw
 * buffer into a typed object. Sequential layout with ByValArray byte fields makes each field a
 * fixed run of bytes in declared order with no padding. Every yard telegram class derives from the
 * 70-byte TcRcvHead, so its body fields start at offset 70. TcRcvPlc stands alone and maps a hoist
 * PLC read reply from its first byte. Reordering, inserting or resizing a field shifts every later
 * offset and changes what Marshal.SizeOf reports for that class.
 */
using System.Runtime.InteropServices;

#pragma warning disable 0649 // Marshal.PtrToStructure 가 채운다

namespace CLTS
{
    // 수신 전문 공통 헤더 (70 bytes). 각 TcRcv 클래스는 헤더 뒤에 본문 필드를 이어 가진다.
    [StructLayout(LayoutKind.Sequential)]
    public class TcRcvHead
    {
        /// <summary>
        /// Offsets 0 to 6. The head adds up as 7+10+8+1+4+40 = 70 bytes, and a derived class
        /// marshals these fields before its own.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] bytHeader;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] bytRiseDate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public byte[] bytRiseTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] bytSystem;
        /// <summary>
        /// Offsets 26 to 29, four ASCII characters. The yard stub reads this same position as the
        /// body length of the telegrams it receives.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] bytLen;
        /// <summary>
        /// Offsets 30 to 69, which pad the head to 70 so that every body starts at the same place.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)] public byte[] bytFiller;
    }

    //작업지시 YPSCS01 (본문 638, 전문 708)
    [StructLayout(LayoutKind.Sequential)]
    public class TcRcvJisi : TcRcvHead
    {
        /// <summary>
        /// The body starts here at telegram offset 70, so EQP_CD occupies 70 to 75.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] EQP_CD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] OP_TP;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public byte[] SCHE_CD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public byte[] SCHE_NAME;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)] public byte[] CR_OP_INDI_ID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] CR_INDI_T_SHT;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] CR_INDI_T_WGT;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] CR_INDI_T_THK;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] CR_MAX_WTH;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] CR_MAX_LEN;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] SCH_RMD_CNT;
        /// <summary>
        /// The pick-up block runs from body offset 83 to 137: eleven fields totalling 55 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] UP_LOAD_LOC;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] UP_DAN;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] UP_CVRING_ALW;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] UP_CVRING_ALW_MAX;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] UP_CVRING_ALW_MIN;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] UP_CSW_ALW;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] UP_CSW_ALW_MAX;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] UP_CSW_ALW_MIN;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] UP_HEIT;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] UP_HEIT_ALW_MAX;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] UP_HEIT_ALW_MIN;
        /// <summary>
        /// The set-down block repeats the pick-up block's eleven widths in the same order and runs
        /// from body offset 138 to 192.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] DOWN_LOAD_LOC;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] DOWN_DAN;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] DOWN_CVRING_ALW;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] DOWN_CVRING_ALW_MAX;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] DOWN_CVRING_ALW_MIN;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] DOWN_CSW_ALW;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] DOWN_CSW_ALW_MAX;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] DOWN_CSW_ALW_MIN;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] DOWN_HEIT;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] DOWN_HEIT_ALW_MAX;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] DOWN_HEIT_ALW_MIN;
        /// <summary>
        /// The vehicle fields run from body offset 193 to 225, 33 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] TR_EQP_CD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] TR_STOP_LOC;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] CAR_WK_CLS;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] CAR_NO;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] TRN_EQP_CD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] CAR_ORD_SHT;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] CAR_REM_SHT;
        /// <summary>
        /// There are ten material slots of 33 bytes each (10+5+6+5+7) starting at body offset 226.
        /// Slot k starts at 226 + 33×(k−1), so slot 10 starts at 523 and ends at 556.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] MATL_NO;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WGT;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] MAT_THK;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WTH;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] MAT_LEN;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] MATL_NO2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WGT2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] MAT_THK2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WTH2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] MAT_LEN2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] MATL_NO3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WGT3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] MAT_THK3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WTH3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] MAT_LEN3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] MATL_NO4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WGT4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] MAT_THK4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WTH4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] MAT_LEN4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] MATL_NO5;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WGT5;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] MAT_THK5;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WTH5;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] MAT_LEN5;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] MATL_NO6;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WGT6;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] MAT_THK6;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WTH6;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] MAT_LEN6;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] MATL_NO7;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WGT7;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] MAT_THK7;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WTH7;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] MAT_LEN7;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] MATL_NO8;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WGT8;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] MAT_THK8;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WTH8;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] MAT_LEN8;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] MATL_NO9;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WGT9;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] MAT_THK9;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WTH9;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] MAT_LEN9;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] MATL_NO10;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WGT10;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] MAT_THK10;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] MAT_WTH10;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] MAT_LEN10;
        /// <summary>
        /// The next-job block starts at body offset 556, right after the tenth material slot.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public byte[] NEXT_SCHE_CD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public byte[] NEXT_SCHE_NAME;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] NEXT_UP_LOAD_LOC;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] NEXT_UP_DAN;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] NEXT_DOWN_LOAD_LOC;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] NEXT_DOWN_DAN;
        /// <summary>
        /// Filler3 takes body offsets 600 to 609 and keeps NEXT_INDI_T_SHT at 610.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] Filler3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] NEXT_INDI_T_SHT;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] NEXT_INDI_T_WGT;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] NEXT_INDI_T_THK;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] NEXT_MAX_WTH;
        /// <summary>
        /// The last field ends at body offset 638, so the whole telegram is 70 + 638 = 708 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] NEXT_MAX_LEN;
    }

    //크레인 초기화 YPSCS02
    [StructLayout(LayoutKind.Sequential)]
    public class TcRcvInit : TcRcvHead
    {
        /// <summary>
        /// The body is only this 6-byte field, so the telegram is 76 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] EQP_CD;
    }

    //실적 응답 YPSCS03
    [StructLayout(LayoutKind.Sequential)]
    public class TcRcvInfo : TcRcvHead
    {
        /// <summary>
        /// The body adds up as 6+1+4 = 11 bytes, so the telegram is 81 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] EQP_CD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RESULT_CLS;
        /// <summary>
        /// These four bytes sit at telegram offsets 77 to 80, the end of the telegram.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] RESULT_CD;
    }

    //파일러 인터락 응답 YPSCS04
    [StructLayout(LayoutKind.Sequential)]
    public class TcRcvStat : TcRcvHead
    {
        /// <summary>
        /// The body adds up as 6+6+1+1 = 14 bytes, so the telegram is 84 bytes. TcRcvStatDe adds no
        /// fields and marshals the same 84 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] EQP_CD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] IL_EQP_CD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] LOCK_CODE;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] IL_STATUS;
    }

    //디파일러 인터락 응답 YPSCS05 (YPSCS04 와 같은 배치)
    [StructLayout(LayoutKind.Sequential)]
    public class TcRcvStatDe : TcRcvStat { }

    //타 크레인 작업 YPSCS06 (2건)
    [StructLayout(LayoutKind.Sequential)]
    public class TcRcvOther : TcRcvHead
    {
        /// <summary>
        /// After EQP_CD come two work entries of 19 bytes each (6+1+6+6), at body offsets 6 and 25.
        /// The body is 44 bytes and the telegram 114.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] EQP_CD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] WORK_EQP_CD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] OP_TP;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] UP_LOAD_LOC;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] DOWN_LOAD_LOC;
        /// <summary>
        /// The second entry repeats the first entry's widths in the same order.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] WORK_EQP_CD2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] OP_TP2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] UP_LOAD_LOC2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] DOWN_LOAD_LOC2;
    }

    //Hoist PLC D300~D310 읽기 응답 (66 bytes)
    [StructLayout(LayoutKind.Sequential)]
    public class TcRcvPlc
    {
        /// <summary>
        /// The first 18 bytes match the head that PlcPort reads. The 4 hex digits of DataLength at
        /// offsets 14 to 17 count the bytes after the head: 66 − 18 = 48, which is "0030".
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] SubHeader;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] NetworkNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] PcNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] IoNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] StationNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] DataLength;
        /// <summary>
        /// Offsets 18 to 21. The plant stub always answers "0000" here.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] CompleteCode;
        /// <summary>
        /// The 44 bytes after CompleteCode are eleven words of 4 hex digits, one per register from
        /// D300 to D310 in order. That makes sb_state D300, sb_updown D301 and tong_key D302.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] sb_state;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] sb_updown;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] tong_key;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] motor_state;
        /// <summary>
        /// This is the fifth word, D304, so the stub command "plc D304 0001" makes it read "0001".
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] op_mode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] sb_tergetHit;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] sb_hit;
        /// <summary>
        /// These 16 bytes are the four words D307 to D310, which end the reply at byte 66.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] Spare;
    }
}
