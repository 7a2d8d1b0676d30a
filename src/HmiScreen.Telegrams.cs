/*
 * Turns the crane HMI's button presses into outbound telegrams for the host, the PLC and the
 * anti-collision link. KeyEdit checks the link and job state, then runs one of the builders. Each
 * builder fills a shared record (pick, put, mode, fault, request, onoff, crposi, tcstop or Plc)
 * from the current instruction in jisi, the start-up data in initIn and the position and mode in
 * CLTS.Common. The record's TcEdit() turns it into a string, which TcpSend, PlcSend, DzSend or
 * PlcCDSend hands on by raising an EventTrans event. ControlCreate wires the buttons so that each
 * click reaches KeyEdit with the button's index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Net.Sockets;
using System.Drawing.Printing;
using System.Data.OracleClient;


namespace CLTS
{
    public partial class HmiScreen : Form
    {
        /// <summary>
        /// 이벤트 처리
        /// </summary>
        private void KeyEdit(string strNo, bool bAutoFlag)
        {
            // strNo must be a decimal number or Convert.ToInt32 throws. The Tag strings that
            // ControlCreate gives the buttons are "0" to "11", the same strings the switch below
            // matches.
            int btnNum = Convert.ToInt32(strNo);
            string strGW_DATA;

            // While the host socket flag is false, buttons 0, 1, 3, 4 and 5 raise alarm 2015 and
            // stop. Button 2 (initial information request) and buttons 6 to 11 still go ahead.
            if(!CLTS.Common.bTcpStat) // 인터UI소켓연결 start
            {
                if(btnNum >= 0 && btnNum < 6 && btnNum != 2)
                {
                    log.AlarmMsg("2015");
                    msgSet(CLTS.Common.AlarmMsg1, "L");
                    return;
                }
            } // 인터UI소켓연결 End
            // The switch compares the original string, not btnNum, so a value such as "07" passes
            // the link check as 7 but matches no case and does nothing.
            switch (strNo)
            {
                case "0": // 권상
                    // A pick-up report is allowed only in "up" job state and only when
                    // PickPutCheck finds the crane inside the pick tolerance box. Otherwise alarm
                    // 2001 or 2003 is shown and nothing is sent.
                    if (CLTS.Common.strJobState.Equals("up")) // 권상모드임
                    {
                        if (!PickPutCheck()) // 권하권상 위치체크
                        {
                            log.AlarmMsg("2003");
                            msgSet(CLTS.Common.AlarmMsg1, "L");
                            return;
                        }
                        // The pick record is cleared before it is filled, so no field from an
                        // earlier report is carried into this one.
                        pick.TcClear();
                        PickUpTcEdit(bAutoFlag);
                        // TcEdit() serialises the filled record. The report is then sent inside
                        // the try, so a failure shows a box, writes the error log and returns
                        // before event 1005 and the location colour update.
                        string strPickSend = pick.TcEdit();
                        try
                        {
                            TcpSend(strPickSend);
                        }
                        catch (System.Exception error)
                        {
                            MessageBox.Show("권상실적에러");
                            strLogMsg = "권상실적()메서드 Exception Message[" + error.Message + "] ";
                            log.LogErrorWrite(TASK, strLogMsg);
                            return;
                        }
                        // Event 1005 and the logistics location recolouring happen only after the
                        // send returned without an exception.
                        log.EventMsg("1005");
                        msgSet(CLTS.Common.EventMsg1, "L");
                        Set_LogicAddress_Color();   // 물류위치 색갈 설정
                    }
                    else // 권상모드가 아님
                    {
                        log.AlarmMsg("2001");
                        msgSet(CLTS.Common.AlarmMsg1, "L");
                        return;
                    }
                    break;

                case "1": // 권하
                    // This mirrors case "0" with "down" state, the put tolerance box and alarms
                    // 2002/2004. The put record is cleared only after a successful send, not
                    // before filling.
                    if (CLTS.Common.strJobState.Equals("down")) // 권하모드임
                    {
                        if (!PickPutCheck()) // 권하권상 위치체크
                        {
                            log.AlarmMsg("2004");
                            msgSet(CLTS.Common.AlarmMsg1, "L");
                            return;
                        }
                        PutTcEdit(bAutoFlag);
                        // A failed set-down send is logged and ends here, as a failed pick-up send
                        // does, so the put record and the tong command stay as they were.
                        try
                        {
                            // Serialising is inside the try here, so an exception from
                            // put.TcEdit() is caught and logged like a send failure.
                            string strPutSend = put.TcEdit();
                            TcpSend(strPutSend);
                        }
                        catch (System.Exception error) 
                        {
                            MessageBox.Show("권하실적에러");
                            strLogMsg = "권하실적()메서드 Exception Message[" + error.Message + "] ";
                            log.LogErrorWrite(TASK, strLogMsg);
                            return;
                        }
                        Set_LogicAddress_Color();   // 물류위치 색갈 설정
                        log.EventMsg("1006");
                        put.TcClear();
                        msgSet(CLTS.Common.EventMsg1, "L");
                        // 99999 marks the crane tong command as reset after every set-down
                        // report sent.
                        intTongOnOffDz = 99999;     //크레인 TOG가지령전송 초기화

                    }
                    else // 권하모드가 아님
                    {
                        log.AlarmMsg("2002");
                        msgSet(CLTS.Common.AlarmMsg1, "L");
                        return;
                    }
                    break;
                case "2": // 초기정보요청
                    Req_Init_Info();
                    break;
                case "3": // 가동모드변경
                    // The record is cleared, filled and serialised, then sent. ModeTcEdit asks for
                    // the opposite of Common.strMode and does not change Common.strMode itself.
                    // This send has no try/catch, unlike cases "0" and "1".
                    mode.TcClear();
                    ModeTcEdit();
                    string strModeSend = mode.TcEdit();
                    TcpSend(strModeSend);
                    break;
                case "4": // 고장모드변경
                    // This follows the same order as case "3". FaultTcEdit requests the opposite
                    // of the current fault state in Common.strFault.
                    fault.TcClear();
                    FaultTcEdit();
                    string strFaultSend = fault.TcEdit();
                    TcpSend(strFaultSend);
                    break;
                case "5": // 윤전기정보요청(지시무시)
                    request.TcClear();
                    // Passing 5 (not 2) makes JisiTcEdit choose the work type from the job state:
                    // "1" for up, "3" for down, "W" otherwise.
                    JisiTcEdit(5);
                    string strMsgRequest = request.TcEdit();
                    TcpSend(strMsgRequest);
                    break;
                case "6": // 유압펌프 ON
                    // The pending PLC reply id is emptied first, so when the PLC link flag is
                    // false and the case returns, no id is left over from an earlier request.
                    m_Str_Old_Plc_Send_Id = "";
                    if (!CLTS.Common.bSbPlcStat) return;

                    string strTongModeCha = "YPSCT02".PadRight(60);              // PLC send header

                    // This fixed frame is the one sent. The frames for cases "6" and "7" differ
                    // only in their last character.
                    strTongModeCha = "500000FF03FF00001C001014010000D*00036000010002";
                    // The id is set before PlcSend, so the reply finds it. PlcSend itself may still
                    // drop the message when GW_HEIGHT_PLC is not "1".
                    m_Str_Old_Plc_Send_Id = "PLC_MODE_WREQ";
                    // The message is passed to PlcSend as one already-built string, so none of the
                    // Plc record fields filled by TcSndPlcTcEdit are used for this request.
                    PlcSend(strTongModeCha);
                    log.EventMsg("1019");
                    msgSet(CLTS.Common.EventMsg1, "L");

                    break;
                case "7": // 유압펌프 OFF
                    m_Str_Old_Plc_Send_Id = "";
                    // This follows the same id and link-check order as case "6".
                    if (!CLTS.Common.bSbPlcStat) return;

                    string strTongModeAuto = "YPSCT03".PadRight(60);              // PLC send header

                    strTongModeAuto = "500000FF03FF00001C001014010000D*00036000010001";
                    m_Str_Old_Plc_Send_Id = "PLC_MODE_WREQ";
                    PlcSend(strTongModeAuto);
                    log.EventMsg("1020");
                    msgSet(CLTS.Common.EventMsg1, "L");

                    break;
                case "8":   // 파일러 인터락
                    // The question asked depends on the label colour: DarkOrange asks to set,
                    // LawnGreen asks to release. Any other colour skips the dialog and goes
                    // straight to the request. The request actually sent is decided inside
                    // MakerPickUpCRIL from IL_STATUS, not from the colour.
                    if (lbl_IL_Pick.BackColor == Color.DarkOrange)
                    {
                        DialogResult dr = MessageBox.Show("파일러 인터락 설정하시겠습니까?", "파일러 I/L 설정",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr != DialogResult.Yes)
                            return;
                    }
                    else if (lbl_IL_Pick.BackColor == Color.LawnGreen)
                    {
                        DialogResult dr = MessageBox.Show("파일러 인터락 해제하시겠습니까?", "파일러 I/L 해제",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr != DialogResult.Yes)
                            return;
                    }
                    MakerPickUpCRIL();
                    break;
                case "9":   // 디파일러 인터락
                    // This is the same colour-driven confirmation as case "8", using the de-piler
                    // label and MakerBuggyIL.
                    if (lbl_IL_Car.BackColor == Color.DarkOrange)
                    {
                        DialogResult dr = MessageBox.Show("디파일러 인터락 설정하시겠습니까?", "디파일러 I/L 설정",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr != DialogResult.Yes)
                            return;
                    }
                    else if (lbl_IL_Car.BackColor == Color.LawnGreen)
                    {
                        DialogResult dr = MessageBox.Show("디파일러 인터락 해제하시겠습니까?", "디파일러 I/L 해제",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr != DialogResult.Yes)
                            return;
                    }
                    MakerBuggyIL();
                    break;
                case "10":   // 스카핑 인터락
                    // This is the same confirmation pattern with the button's own text in the
                    // question. MakerScarfingIL then decides set or release from the crane
                    // position.
                    if (lbl_IL_Sca.BackColor == Color.DarkOrange)
                    {
                        DialogResult dr = MessageBox.Show(btn_IL_Sca.Text + " 인터락 설정하시겠습니까?", "스카핑 I/L 설정",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr != DialogResult.Yes)
                            return;
                    }
                    else if (lbl_IL_Sca.BackColor == Color.LawnGreen)
                    {
                        DialogResult dr = MessageBox.Show(btn_IL_Sca.Text + " 인터락 해제하시겠습니까?", "스카핑 I/L 해제",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr != DialogResult.Yes)
                            return;
                    }
                    MakerScarfingIL();
                    break;
                case "11": // PLC충돌방지
                    // The anti-collision flag toggles: "0" becomes "1", and any other value,
                    // including "1", becomes "0". The change is logged to the PLC anti-collision
                    // log as well as shown.
                    if(CLTS.Common.strPlcCD0 == "0")
                    {
                        CLTS.Common.strPlcCD0 = "1";
                        msgSet("충돌방지 기능을 사용합니다", "L");
                        log.LogPlcCDIFWrite(TASK, "충돌방지 기능을 사용합니다");
                    }
                    else 
                    {
                        CLTS.Common.strPlcCD0 = "0";
                        msgSet("충돌방지 기능을 중지합니다", "L");
                        log.LogPlcCDIFWrite(TASK, "충돌방지 기능을 중지합니다");
                    }
                    // All seven anti-collision flags are joined in order CD0 to CD6, and only CD0
                    // is changed by this button. For example, if CD0 was "0" and CD1 to CD6 are
                    // each "0", the string sent is "1000000". PlcCDSend drops it when the
                    // anti-collision port is 0.
                    strGW_DATA = Common.strPlcCD0 + Common.strPlcCD1 + Common.strPlcCD2 + Common.strPlcCD3 + Common.strPlcCD4 + Common.strPlcCD5 + Common.strPlcCD6;
                    PlcCDSend(strGW_DATA);
                    break;
            }
        }

        /// <summary>
        /// Looks for the piler crane's interlock entry and asks for the opposite of its current
        /// state: "L" gets a release request and "R" gets a set request.
        /// </summary>
        private void MakerPickUpCRIL()
        {
            int iIndex = 0;
            // This is a linear search over the first m_nYardZoneCount interlock entries. Each code
            // must have at least six characters for Substring(0, 6), and the first match wins.
            for (; iIndex < m_nYardZoneCount; iIndex++)
            {
                if (initIn.IL_EQP_CD[iIndex].Substring(0, 6) == "DAPU02")
                    break;
            }
            // The loop running to the end means no entry matched, so only a message is shown and
            // no telegram is built.
            if (iIndex == m_nYardZoneCount)
            {
                log.EventMsg("초기정보에 파일러크레인 정보가 없습니다");
                msgSet(CLTS.Common.EventMsg1, "L");
                return;
            }

            // Only the statuses "L" and "R" lead to a request. Any other value, including an empty
            // one, shows the set/release error and sends nothing.
            if (initIn.IL_STATUS[iIndex] == "L")
            {
                onoff.LOCK_CODE = "R";
                OnOffTcEdit(iIndex, UNLOCK, PILER);
                log.EventMsg(initIn.IL_EQP_CD[iIndex] + " 파일러 인터락 해제 요청되었습니다");
                msgSet(CLTS.Common.EventMsg1, "L");
            }
            else if (initIn.IL_STATUS[iIndex] == "R")
            {
                onoff.LOCK_CODE = "L";
                OnOffTcEdit(iIndex, LOCK, PILER);
                log.EventMsg(initIn.IL_EQP_CD[iIndex] + " 파일러 인터락 설정 요청되었습니다");
                msgSet(CLTS.Common.EventMsg1, "L");
            }
            else
            {
                log.EventMsg("인터락 설정/해제구분 오류입니다");
                msgSet(CLTS.Common.EventMsg1, "L");
                return;
            }

        }

        /// <summary>
        /// This handles the de-piler crane's interlock, with the same status toggle and error
        /// handling as MakerPickUpCRIL.
        /// </summary>
        private void MakerBuggyIL()
        {
            int iIndex = 0;
            for (; iIndex < m_nYardZoneCount; iIndex++)
            {
                // This is the same prefix search as MakerPickUpCRIL, but it matches the de-piler
                // code and sends with pilChek 1.
                if (initIn.IL_EQP_CD[iIndex].Substring(0, 6) == "DAPU01")
                    break;
            }
            if (iIndex == m_nYardZoneCount)
            {
                log.EventMsg("초기정보에 디파일러크레인 정보가 없습니다");
                msgSet(CLTS.Common.EventMsg1, "L");
                return;
            }

            if (initIn.IL_STATUS[iIndex] == "L")
            {
                onoff.LOCK_CODE = "R";
                OnOffTcEdit(iIndex, UNLOCK, DEPILER);
                log.EventMsg(initIn.IL_EQP_CD[iIndex] + " 디파일러 인터락 해제 요청되었습니다");
                msgSet(CLTS.Common.EventMsg1, "L");
            }
            else if (initIn.IL_STATUS[iIndex] == "R")
            {
                onoff.LOCK_CODE = "L";
                OnOffTcEdit(iIndex, LOCK, DEPILER);
                log.EventMsg(initIn.IL_EQP_CD[iIndex] + " 디파일러 인터락 설정 요청되었습니다");
                msgSet(CLTS.Common.EventMsg1, "L");
            }
            else
            {
                log.EventMsg("인터락 설정/해제구분 오류입니다");
                msgSet(CLTS.Common.EventMsg1, "L");
                return;
            }

        }

        private void MakerScarfingIL()
        {
            // SeekMachineZone returning -1 is taken as the zone being absent from the start-up
            // data.
            int iIndex = SeekMachineZone("ABSB01");

            if (iIndex == -1)
            {
                log.EventMsg("초기정보에 핸드스카핑 인터락 구간이 없습니다");
                msgSet(CLTS.Common.EventMsg1, "L");
                return;
            }
            int intZone = 0;
            // The bounds are widened by the offset on both sides and compared strictly. For
            // example, with CROSS start 1000, end 2000 and offset 50, DX must be above 950 and
            // below 2050; DX equal to 950 counts as outside. Each initIn coordinate string must
            // parse as an integer, or Convert.ToInt32 throws.
            if (Common.intDX > Convert.ToInt32(initIn.CROSS_CRD_START[iIndex]) - Convert.ToInt32(initIn.CROSS_CRD_OFFSET[iIndex])
                && Common.intDX < Convert.ToInt32(initIn.CROSS_CRD_END[iIndex]) + Convert.ToInt32(initIn.CROSS_CRD_OFFSET[iIndex])
                && Common.intDY > Convert.ToInt32(initIn.FORWARD_CRD_START[iIndex]) - Convert.ToInt32(initIn.FORWARD_CRD_OFFSET[iIndex])
                && Common.intDY < Convert.ToInt32(initIn.FORWARD_CRD_END[iIndex]) + Convert.ToInt32(initIn.FORWARD_CRD_OFFSET[iIndex]))
                intZone = ZONE_IN;
            else
                intZone = ZONE_OUT;
 
            // Unlike the piler and de-piler buttons, this choice is made from the crane's current
            // position, not from IL_STATUS. Inside the zone sends a set request (1); outside sends
            // a release request (2).
            if (intZone == ZONE_IN)
            {
                // OnOffTcEdit picks the header by comparing 1 with PILER and DEPILER. If 1 equals
                // neither constant, it shows the header error, returns 0 and nothing is sent.
                OnOffTcEdit(iIndex, LOCK, 1);
                log.EventMsg(btn_IL_Sca.Text + " 핸드스카핑장 인터락 설정 요청되었습니다");
                msgSet(CLTS.Common.EventMsg1, "L");
            }
            else
            {
                OnOffTcEdit(iIndex, UNLOCK, 1);
                log.EventMsg(btn_IL_Sca.Text + " 핸드스카핑장 인터락 해제 요청되었습니다");
                msgSet(CLTS.Common.EventMsg1, "L");
            }
        }

        public void JisiButtonColor()
        {
        }


        public void ButtonColor(Button button, bool bClick)
        {
        }

        public Boolean PickPutCheck() // 권상 또는 권하를 시작하려고 하는 곳이 앞뒤자리 오차범위 내에서 있는지 확인한다.
        {
            string strMag = "";
            
            // Example: with intPickTolDxMinus 990, intPickTolDxPlus 1010 and the same Y bounds
            // around the current DY, a DX of 1010 passes and 1011 fails. A failing check writes
            // the instructed and actual positions to the log.
            if (Common.strJobState.Equals("up"))  // 권상인 경우
            {
                // 실적 시작위치가 지시위치와 앞뒤자리가 오차범위 내에 있으면 true 아니면 false반환
                if(Common.intDX <= intPickTolDxPlus && Common.intDX >= intPickTolDxMinus && Common.intDY <= intPickTolDyPlus && Common.intDY >= intPickTolDyMinus)
                    return true;
                else
                {
                    strMag = "권상실적 위치오류!! 지시위치[" + jisi.intUP_CVRING_ALW + " , " + jisi.intUP_CSW_ALW + "] ";
                    strMag = strMag + "실적위치[" + Common.intDX + " , " + Common.intDY + "] ";
                    log.LogWrite(TASK, strMag);
                }
            }
            if (Common.strJobState.Equals("down"))  // 권하인 경우
            {
                // 실적 시작위치가 지시위치와 앞뒤자리가 오차범위 내에 있으면 true 아니면 false반환
                if (Common.intDX <= intPutTolDxPlus && Common.intDX >= intPutTolDxMinus && Common.intDY <= intPutTolDyPlus && Common.intDY >= intPutTolDyMinus)
                    return true;
                else
                {
                    strMag = "권하실적 위치오류!! 지시위치[" + jisi.intDOWN_CVRING_ALW + " , " + jisi.intDOWN_CSW_ALW + "] ";
                    strMag = strMag + "실적위치[" + Common.intDX + " , " + Common.intDY + "] ";
                    log.LogWrite(TASK, strMag);
                }
            }
            // Reached after a logged miss or when the job state is neither "up" nor "down". In
            // that second case nothing is logged.
            return false;
        }

        /// <summary>
        /// Fills the pick record from the current instruction, the live position and the OHC timing
        /// fields. It does not clear or send; KeyEdit case "0" clears before calling it and sends
        /// afterwards.
        /// </summary>
        public void PickUpTcEdit(Boolean bAutoFlag)
        {
            /// 권상실적(PISIL010) 전문 [ 설비 -> Host ]
            pick.strHeader = Common.strSndHeader1;
            pick.strRiseDate = DateToString();
            pick.strRiseTime = TimeToString();
            pick.strSystem = "I";                          // Tele Type
            pick.EQP_CD = strCraneNo;             // Crane 코드
            pick.HNDL_MODE = Common.strMode;              // Mode 1:자동 2:수동 
            // OP_TP "2" marks a pick-up report; PutTcEdit uses "4" for set-down.
            pick.OP_TP = "2";                         // 작업구분		
            pick.SCHE_CD = jisi.strSCHE_CD;                   // 일정코드
            pick.CR_OP_INDI_ID = jisi.strCR_OP_INDI_ID;         // 크레인작업지시ID
            pick.UP_LOAD_LOC = jisi.strUP_LOAD_LOC;            // 권상야드물류위치
            pick.UP_DAN = jisi.strUP_DAN;                   // 권상단
            pick.UP_CVRING_ALW = Common.intDX.ToString();      // 권상 X위치
            pick.UP_CSW_ALW = Common.intDY.ToString();          // 권상 Y위치
            // The format pads the height to at least five digits, and Substring keeps the last
            // five. For example, DZ 123 gives "00123", and DZ 123456 gives "123456" cut to
            // "23456". A negative DZ such as -12 formats as "-00012" and keeps "00012", losing the
            // sign.
            pick.UP_HEIT = string.Format("{0:0000#}", Common.intDZ);        // 권상 높이
            pick.UP_HEIT = pick.UP_HEIT.Substring(pick.UP_HEIT.Length - 5, 5);

            pick.OHC_CR_INDI_DT = OHC_CR_INDI_DT;               // OHC적재연산작업지시일시	
            // These are the instructed X/Y held in intJisiDx/intJisiDy. The measured position goes
            // into UP_CVRING_ALW/UP_CSW_ALW above.
            pick.OHC_INDI_CVRING_ALW = intJisiDx.ToString();    // OHC권상작업위치 칸
            pick.OHC_INDI_CSW_ALW = intJisiDy.ToString();       // OHC권상작업위치 뱅크
            pick.OHC_UP_LOC_MOVE_ST_DT = OHC_UP_LOC_MOVE_ST_DT; // OHC권상운반시작일시
            pick.OHC_UP_LOC_MOVE_ED_DT = OHC_UP_LOC_MOVE_ED_DT; // OHC권상운반종료일시
            pick.OHC_UP_OP_DT = DateTimeToString();                  // OHC권상작업일시
        }                                             
        // 작동중인 호기의 권하 텔리그램형식을 만든다.
    public void PutTcEdit(Boolean bAutoFlag)
    {
            // Fills the put record in the same way as PickUpTcEdit, with the down location, level
            // and OHC down timings. The caller sends it and clears the record after a successful
            // send.
            put.strHeader = Common.strSndHeader2;
            put.strRiseDate = DateToString();
            put.strRiseTime = TimeToString();
            put.strSystem = "I";                          // Tele Type
            put.EQP_CD = strCraneNo;             // Crane 코드
            put.HNDL_MODE = Common.strMode;              // Mode 1:자동 2:수동 
            put.OP_TP = "4";							//작업구분 ;
            put.SCHE_CD = jisi.strSCHE_CD;                   // 일정코드
            put.CR_OP_INDI_ID = jisi.strCR_OP_INDI_ID;          // 크레인 작업지시ID
            put.DOWN_LOAD_LOC = jisi.strDOWN_LOAD_LOC;           // 권하 야드물류위치(타화물위치)
            put.DOWN_DAN = jisi.strDOWN_DAN;                  // 권하 단
            put.DOWN_CVRING_ALW = Common.intDX.ToString();     // 권하 x위치
            put.DOWN_CSW_ALW = Common.intDY.ToString();        // 권하 y위치
            put.DOWN_HEIT = string.Format("{0:0000#}", Common.intDZ);       // 권하 높이
            // This uses the same five-digit pad-then-trim as the pick height, so heights above
            // 99999 lose their leading digits.
            put.DOWN_HEIT = put.DOWN_HEIT.Substring(put.DOWN_HEIT.Length - 5, 5);

            put.OHC_DOWN_LOC_MOVE_ST_DT = OHC_DOWN_LOC_MOVE_ST_DT;  // OHC권하운반시작일시
            put.OHC_DOWN_LOC_MOVE_ED_DT = OHC_DOWN_LOC_MOVE_ED_DT;  // OHC권하운반종료일시
            put.OHC_DOWN_OP_DT = DateTimeToString();                // OHC권하작업일시
        }
        // 파일러 지시요구 텔리그램을 만든다. 응답 텔리그램을 통해 지시정보를 받으면 건/작업유형을 구분하게 된다.
        public void JisiTcEdit(int btnNum)
        {
            request.strHeader = Common.strSndHeader3;
            request.strRiseDate = DateToString();
            request.strRiseTime = TimeToString();
            request.strSystem = "I";                          // Tele Type
            request.EQP_CD = strCraneNo;                   // Crane 코드
            request.HNDL_MODE = Common.strMode;                    // Mode 1:자동 2:수동

            // Only the value 2 selects the initialise request "9" with event 1015. Every other
            // value, including KeyEdit's 5, uses the job state.
            if (btnNum == 2)    // 2167 EVENT
            {
                request.OP_TP = "9";                             // 작업구분 (9 : 초기화)
                log.EventMsg("1015");
            }
            else
            {
                if (Common.strJobState == "up")              // UP모드 일때 권상정보요청을 한다
                {   
                    request.OP_TP = "1";                        // 작업구분 (지시구분[TT1 : 1권상, 3권하 , W:대기])
                }
                else if (Common.strJobState == "down")       // DOWN모드 일때 권하정보요청을 한다
                {
                    request.OP_TP = "3";                        // 작업구분 (지시구분[TT1 : 1권상, 3권하 , W:대기])
                }
                else                                         // 모드가 정의되지 않았을 때 대기 정보요청을 한다
                {
                    request.OP_TP = "W";                        // 작업구분 (지시구분[TT1 : 1권상, 3권하 , W:대기])
                }
                log.EventMsg("1007");
            }

            // An empty schedule code or instruction ID is replaced by 8 or 18 spaces, so these
            // fields are never sent as empty strings.
            if (jisi.strSCHE_CD.Length != 0)
                request.SCHE_CD = jisi.strSCHE_CD;                  // 일정코드
            else
                request.SCHE_CD = "        ";
            if (jisi.strCR_OP_INDI_ID.Length != 0)
                request.CR_OP_INDI_ID = jisi.strCR_OP_INDI_ID;         // 크레인작업지시ID
            else
                request.CR_OP_INDI_ID = "                  ";
            // The current measured position is sent, not the instructed one.
            request.CUR_CROSS_CRD = Common.intDX.ToString();                   // 권상/하 X위치
            request.CUR_FORWARD_CRD = Common.intDY.ToString();                 // 권상/하 Y위치

            msgSet(CLTS.Common.EventMsg1, "L");
        }

        public void FaultTcEdit()   // 고장모드 변경내용의 텔리그램을 만든다
        {
            fault.strHeader = Common.strSndHeader4;
            fault.strRiseDate = DateToString();
            fault.strRiseTime = TimeToString();
            fault.strSystem = "I";                          // Tele Type
            fault.EQP_CD = strCraneNo;           // Crane 코드

            // Asks to clear the fault when Common.strFault is "R" and to raise one for any other
            // value. The local fault state is not changed here.
            if (Common.strFault.Equals("R"))               // 고장상태이면 해제요청
            {
                fault.PROB_STATUS = "B";                   // R발생 B해제
                log.EventMsg("1013");
            }
            else
            {
                fault.PROB_STATUS = "R";
                log.EventMsg("1014");
            }
            
            // The pause code is always "0000", and the recovery time is stamped at build time
            // whichever status is requested.
            fault.YD_EQP_PAUSE_CODE = "0000";                  // 설비중단코드
            fault.YD_EQP_TRBL_RCVR_DT = DateTimeToString();    // 설비트러블복구일시
            msgSet(CLTS.Common.EventMsg1, "L");
        }

        public void ModeTcEdit()    // 가동모드 변경내용의 텔리그램을 만든다
        {
            mode.strHeader = Common.strSndHeader6;
            mode.strRiseDate = DateToString();
            mode.strRiseTime = TimeToString();
            mode.strSystem = "I";                          // Tele Type
            mode.EQP_CD = strCraneNo;           // Crane 코드

            // Mode "1" requests "2", and any other mode requests "1", so an unset or unknown mode
            // is treated as manual and asks for automatic.
            if (Common.strMode.Equals("1"))               // 자동변경요청
            {
                mode.HNDL_MODE = "2";                      // 1:자동 2:수동
                log.EventMsg("1017");
            }
            else
            {
                mode.HNDL_MODE = "1";
                log.EventMsg("1016");
            }
            msgSet(CLTS.Common.EventMsg1, "L");
        }

        /// <summary>
        /// Fills only the header and the current X/Y position; CranePosiSend serialises and sends
        /// it.
        /// </summary>
        public void CraneXYTcEdit()  // 크레인의 X Y 위치 텔리그램을 만든다.
        {
            crposi.strHeader = Common.strSndHeader7;
            crposi.strRiseDate = DateToString();
            crposi.strRiseTime = TimeToString();
            crposi.strSystem = "I";                          // Tele Type
            crposi.EQP_CD = strCraneNo;           // Crane 코드
            
            crposi.CUR_CROSS_CRD = Common.intDX.ToString();      // X위치
            crposi.CUR_FORWARD_CRD = Common.intDY.ToString();    // Y위치

        }
        /// <summary>
        /// Unlike the KeyEdit cases, this clears the record after sending rather than before
        /// filling. The next build therefore starts from a cleared record, provided the previous
        /// call reached TcpSend without an exception.
        /// </summary>
        private void CranePosiSend() //x,y 위치 CRPOSI전문 전송
        {
                string LSstrSendMsg = "";

                CraneXYTcEdit();
                LSstrSendMsg = crposi.TcEdit();
                TcpSend(LSstrSendMsg);
                crposi.TcClear();

        }
        /// <summary>
        /// Returns 1 after the telegram is sent and 0 when pilChek is neither PILER nor DEPILER. In
        /// the 0 case only an error message is shown.
        /// </summary>
        public int OnOffTcEdit(int index, int req_gbn, int pilChek) // 인터락 해제,설정 텔리그램을 만든다
        {
            if (pilChek == PILER)
                onoff.strHeader = Common.strSndHeader8;
            else if (pilChek == DEPILER)
                onoff.strHeader = Common.strSndHeader9;
            else
            {
                msgSet("인터락 설정 헤더 오류입니다. [" + pilChek.ToString() + "]", "L");   // 라벨메시지창에 쓰기
                return 0;
            }
            onoff.strRiseDate = DateToString();
            onoff.strRiseTime = TimeToString();
            onoff.strSystem = "I";                          // Tele Type
            onoff.EQP_CD = strCraneNo;           // Crane 코드
            // index must be a valid position in initIn.IL_EQP_CD; callers pass the index they
            // found by search.
            onoff.IL_EQP_CD = initIn.IL_EQP_CD[index];
            // LOCK_CODE is set here from req_gbn on every call, whatever value the caller put in
            // onoff.LOCK_CODE beforehand.
            if (req_gbn == LOCK)
                onoff.LOCK_CODE = "L";
            else
                onoff.LOCK_CODE = "R";
            if (pilChek == PILER)
            {
                if (req_gbn == LOCK)
                    msgSet(initIn.IL_EQP_CD[index] + " 파일러 인터락설정 요청하였습니다", "L");  // 라벨메시지창에 쓰기
                else
                    msgSet(initIn.IL_EQP_CD[index] + " 파일러 인터락해제 요청하였습니다", "L");  // 라벨메시지창에 쓰기
            }
            else if (pilChek == DEPILER)
            {
                if (req_gbn == LOCK)
                    msgSet(initIn.IL_EQP_CD[index] + " 디파일러 인터락설정 요청하였습니다", "L");  // 라벨메시지창에 쓰기
                else
                    msgSet(initIn.IL_EQP_CD[index] + " 디파일러 인터락해제 요청하였습니다", "L");  // 라벨메시지창에 쓰기
            }
            else
            {
                msgSet("인터락 설비 구분이 없습니다", "L");   // 라벨메시지창에 쓰기
                return 0;
            }

            string strSndMsg = onoff.TcEdit();
            TcpSend(strSndMsg);
            return 1;
        }



        /// <summary>
        /// Fills the carrier arrival confirmation with the buggy number; it does not serialise or
        /// send. It uses strSndHeader9, the same header OnOffTcEdit uses for DEPILER.
        /// </summary>
        public void TcStopTcEdit(string bgy_no)   // 운반차 도착 확인 텔리그램
        {
            tcstop.strHeader = Common.strSndHeader9;
            tcstop.strRiseDate = DateToString();
            tcstop.strRiseTime = TimeToString();
            tcstop.strSystem = "I";
            tcstop.EQP_CD = strCraneNo;

            tcstop.TR_EQP_CD = bgy_no;
        }

        public void StatRcvTcEdit(string strMsg)
        {
        }

        /// <summary>
        /// Fills the PLC write-command record from the current instruction and the vision offset.
        /// The numbers are written as hexadecimal text with Convert.ToString(value, 16), which
        /// gives lowercase hex without padding.
        /// </summary>
        public void TcSndPlcTcEdit() // PLC에 지시전문 전송
        {
            Plc.SubHeader = "5000";
            Plc.NetworkNo = "00";
            Plc.PcNo = "FF";
            Plc.IoNo = "03FF";
            Plc.StationNo = "00";
            Plc.ReDataLength = "0040";      // 데이터길이 (WRITE쓰기에서는 무조건 40으로 입력함)
            Plc.CpuTimer = "0010";
            Plc.Command = "1401";           // 전문종류
            Plc.SubCommand = "0000";   
            Plc.Type = "D*";                // CPU Type
            Plc.WriteMemory = "000350";
            Plc.NumDevPoint = "000A";       // 데이터최대건수
            // For example, 250 becomes "fa" and 10 becomes "a". A negative value becomes its
            // 32-bit two's-complement form, so -1 becomes "ffffffff".
            Plc.sheet = Convert.ToString(jisi.intCR_INDI_T_SHT, 16);         // 두께
            // Convert.ToInt32 on a double rounds to the nearest whole number, with halves going to
            // the even neighbour, so 12.5 becomes 12 and 13.5 becomes 14.
            Plc.slab_width = Convert.ToString(Convert.ToInt32(jisi.dblCR_MAX_WTH), 16);       // 폭
            Plc.slab_thk = Convert.ToString(Convert.ToInt32(jisi.dblCR_INDI_T_THK), 16);     // 중량
            
            // jisi.dblMAT_THK needs at least five entries, or the index throws before op_mode is
            // set.
            Plc.no1_thk = Convert.ToString(Convert.ToInt32(jisi.dblMAT_THK[0]), 16);          // 소재1두께
            Plc.no2_thk = Convert.ToString(Convert.ToInt32(jisi.dblMAT_THK[1]), 16);          // 소재2두께
            Plc.no3_thk = Convert.ToString(Convert.ToInt32(jisi.dblMAT_THK[2]), 16);          // 소재3두께
            Plc.no4_thk = Convert.ToString(Convert.ToInt32(jisi.dblMAT_THK[3]), 16);          // 소재4두께
            Plc.no5_thk = Convert.ToString(Convert.ToInt32(jisi.dblMAT_THK[4]), 16);          // 소재5두께
            Plc.sb_hit_offset = Convert.ToString(intVision, 16);  // 비젼제어량


            // Only "S", "A" and "M" set op_mode. Any other tong mode leaves whatever op_mode the
            // record already held.
            if (Common.strTongMode == "S")          // 정지
                Plc.op_mode = "0002";
            else if (Common.strTongMode == "A")     // 자동
                Plc.op_mode = "0001";
            else if (Common.strTongMode == "M")     // 수동
                Plc.op_mode = "0000";
        } // 전송PLC 보내는 텔리그램

        public void PutTroubleTcEdit()
        {
        }

        public void AutoPickUpTcEdit()
        {
        }

        public void SystemOnOffTcEdit(bool bSystemOnOff)
        {
        }

        /// <summary>
        /// Keeps the last host message in strSendMsg, then raises the TCP event with it. Sending
        /// happens in the event's handlers, and this method applies no link check of its own.
        /// </summary>
        public void TcpSend(string strMsg)
        {
            strSendMsg = strMsg;
            EventTrans.OnTransHmiTcp(new TransEventArgs() { TransMsg = strMsg });
        }
        public void DzSend(string strMsg)
        {
            // A DZ port of 0 means the message is dropped silently, with no log or return value.
            if (intDzPort == 0)
            {
                return;
            }

            EventTrans.OnTransHmiDz(new TransEventArgs() { TransMsg = strMsg });
        }
        public void PlcSend(string strMsg)
        {
            // PLC messages go out only when the start-up gateway flag is "1". When blocked,
            // strSendMsgPLC keeps the previous message, because it is updated only after the
            // check.
            if (initIn.GW_HEIGHT_PLC != "1")
            {
                return;
            }
            strSendMsgPLC = strMsg;

            EventTrans.OnTransHmiPlc(new TransEventArgs() { TransMsg = strMsg });
        }
        public void PlcCDSend(string strMsg)
        {
            // As in DzSend, a port of 0 drops the anti-collision message silently.
            if (intPlcCDPort == 0)
            {
                return;
            }

            EventTrans.OnTransHmiPlcCD(new TransEventArgs() { TransMsg = strMsg });
        }


        /// <summary>
        /// Clears the display labels and fills the lblJisi and btnKey arrays by fixed index. Every
        /// button is hooked to Key_Click with its index as Tag. It should run once, because each
        /// call adds another Click handler to every button.
        /// </summary>
        public void ControlCreate()
        {
            lbl_CRANE_LOCATION_TARGET_DX.Text = "";
            lbl_CRANE_LOCATION_TARGET_DY.Text = "";
            lbl_CRANE_LOCATION_TARGET_DZ.Text = "";

            lbl_CRANE_LOCATION_NOW_DX.Text = "";
            lbl_CRANE_LOCATION_NOW_DY.Text = "";
            lbl_CRANE_LOCATION_NOW_DZ.Text = "";

            /// HMI에 보여지는 라벨 Array 메모리생성
            lblJisi[0] = lbl_NOW_JOB_UP;
            lblJisi[1] = lbl_NOW_JOB_DOWN;
            lblJisi[2] = lbl_NOW_JOB_NUM;
            lblJisi[3] = lbl_NOW_JOB_NAME;
            lblJisi[4] = lbl_NOW_JOB_THICK;
            // Slots 5 to 12 hold no label. The clearing loop below skips nulls, so any code that
            // indexes lblJisi must also expect null there. lblJisi must have room for at least 57
            // entries.
            lblJisi[5] = null;
            lblJisi[6] = null;
            lblJisi[7] = null;
            lblJisi[8] = null;
            lblJisi[9] = null;
            lblJisi[10] = null;
            lblJisi[11] = null;
            lblJisi[12] = null;

            lblJisi[13] = lbl_CARJOB_INFO_NUM;
            lblJisi[14] = lbl_CARJOB_JISI_DATA;
            lblJisi[15] = lbl_CARJOB_INFO_TERM;

            lblJisi[16] = lbl_SLAB_NO1;
            lblJisi[17] = lbl_SLAB_NO1_THICK;
            lblJisi[18] = lbl_SLAB_NO1_WIDTH;
            lblJisi[19] = lbl_SLAB_NO1_LENGTH;
            lblJisi[20] = lbl_SLAB_NO1_WEIGHT;

            lblJisi[21] = lbl_SLAB_NO2;
            lblJisi[22] = lbl_SLAB_NO2_THICK;
            lblJisi[23] = lbl_SLAB_NO2_WIDTH;
            lblJisi[24] = lbl_SLAB_NO2_LENGTH;
            lblJisi[25] = lbl_SLAB_NO2_WEIGHT;

            lblJisi[26] = lbl_SLAB_NO3;
            lblJisi[27] = lbl_SLAB_NO3_THICK;
            lblJisi[28] = lbl_SLAB_NO3_WIDTH;
            lblJisi[29] = lbl_SLAB_NO3_LENGTH;
            lblJisi[30] = lbl_SLAB_NO3_WEIGHT;

            lblJisi[31] = lbl_SLAB_NO4;
            lblJisi[32] = lbl_SLAB_NO4_THICK;
            lblJisi[33] = lbl_SLAB_NO4_WIDTH;
            lblJisi[34] = lbl_SLAB_NO4_LENGTH;
            lblJisi[35] = lbl_SLAB_NO4_WEIGHT;

            lblJisi[36] = lbl_SLAB_NO5;
            lblJisi[37] = lbl_SLAB_NO5_THICK;
            lblJisi[38] = lbl_SLAB_NO5_WIDTH;
            lblJisi[39] = lbl_SLAB_NO5_LENGTH;
            lblJisi[40] = lbl_SLAB_NO5_WEIGHT;

            lblJisi[41] = lbl_NEXT_JOB_NAME;
            lblJisi[42] = lbl_NEXT_JOB_NumWeight;
            lblJisi[43] = lbl_NEXT_JOB_UP;
            lblJisi[44] = lbl_NEXT_JOB_DOWN;

            lblJisi[45] = lbl_CRANE_LOCATION_TARGET_DX;
            lblJisi[46] = lbl_CRANE_LOCATION_TARGET_DY;
            lblJisi[47] = lbl_CRANE_LOCATION_TARGET_DZ;

            lblJisi[48] = lbl_CRANE_LOCATION_NOW_DX;
            lblJisi[49] = lbl_CRANE_LOCATION_NOW_DY;
            lblJisi[50] = lbl_CRANE_LOCATION_NOW_DZ;
            lblJisi[51] = lbl_CRANE_LOCATION_GAP_DX;
            lblJisi[52] = lbl_CRANE_LOCATION_GAP_DY;
            lblJisi[53] = lbl_CRANE_LOCATION_GAP_DZ;
            lblJisi[54] = lbl_CARJOB_INFO_GBN;

            lblJisi[55] = lbl_NOW_JOB_THK;      // 슬라브 두께
            lblJisi[56] = lbl_NOW_JOB_LEN;      // 슬라브 길이

            foreach (Label jLb in lblJisi)
            {
                if (jLb != null)
                    jLb.Text = "";
            }

            // The button order sets each button's Tag and so the KeyEdit case it runs. For
            // example, btn_TAKE_UP at 0 runs the pick-up report and btnModPLCCD at 11 toggles
            // anti-collision.
            btnKey[0] = btn_TAKE_UP;
            btnKey[1] = btn_TAKE_DOWN;
            btnKey[2] = btn_REQ_INIT;
            btnKey[3] = btn_REQ_ONOFFMODE;
            btnKey[4] = btn_REQ_FAULT;
            btnKey[5] = btn_REQ_JOB;
            btnKey[6] = btnModCha;
            btnKey[7] = btnModAuto;
            btnKey[8] = btn_IL_Pick;
            btnKey[9] = btn_IL_Car;
            btnKey[10] = btn_IL_Sca;
            btnKey[11] = btnModPLCCD;

            int iCnt = 0;
            // Every btnKey slot must hold a button here, since a null element would throw on the
            // Click hookup.
            foreach (Button jbt in btnKey)
            {

                jbt.Click += new System.EventHandler(this.Key_Click);
                jbt.Tag = iCnt.ToString();
                iCnt++;
            }
        }
    }
}
