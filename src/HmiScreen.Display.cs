/*
 * Refreshes the crane operator screen from received data. CraneInfoSet checks the setup record in
 * initIn, copies its mode, direction, correction and yard values into Common, and prepares the
 * interlock labels and up to five stop buttons. JisiDisp shows a work order from jisi and derives
 * the pick and put tolerance windows. Set_TongStates shows the tong PLC words from SbPlc.
 * EqCrStatDisp and EqCrStatDispDe apply interlock replies by zone, writing into initIn.IL_STATUS
 * and the send counters that CraneInfoSet zeroes. The stop-button clicks read the equipment code
 * that CraneInfoSet placed at the start of each button's text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CLTS
{
    public partial class HmiScreen : Form
    {
        #region SET CRANE INFORMATION
        /// <summary>
        /// Validates the setup record field by field in a fixed order. The first check that fails
        /// posts an error through msgSet and returns. Common fields assigned by earlier checks stay
        /// changed, while later steps are left as they were: the interlock labels, the stop buttons
        /// and the job state. Only a record that passes every check reaches the interlock and
        /// stop-button setup and ends with the job state at "wait".
        /// </summary>
        public void CraneInfoSet()
        {
            try
            {
                string strMsg = "";
                //===============================================================
                if (initIn.EQP_CD != strCraneNo)
                {
                    strMsg = string.Format("초기정보 수신 -> CRANE 번호 에러 [" + initIn.EQP_CD + "]");
                    this.msgSet(strMsg, "S");
                    return;
                }
                //===============================================================
                if ("B" == initIn.PROB_STATUS)
                {
                    Common.strFault = "B";
                    strMsg = string.Format("초기정보 수신 -> 현재 고장 상태 입니다");
                    this.msgSet(strMsg, "S");
                    this.btnFAULT_INFO.BackColor = Color.DarkOrange;
                    this.btnFAULT_INFO.Text = "고장";
                }
                else if ("R" == initIn.PROB_STATUS)
                {
                    Common.strFault = "R";
                    this.btnFAULT_INFO.BackColor = Color.LawnGreen;
                    this.btnFAULT_INFO.Text = "정상";
                }
                else
                {
                    strMsg = string.Format("초기정보 수신 -> 고장 유무정보 에러 [" + initIn.PROB_STATUS + "]");
                    this.msgSet(strMsg, "S");
                    return;
                }
                //===============================================================
                if ("2" == initIn.HNDL_MODE)
                {
                    Common.strMode = "2";
                    this.btnONOFLINE_INFO.BackColor = Color.DarkOrange;
                    this.btnONOFLINE_INFO.Text = "OFF LINE";
                    lbl_IL_Sca.BackColor = Color.DarkOrange;
                    lbl_IL_Sca.Text = "OFF-LINE";
                }
                else
                {
                    Common.strMode = "1";
                    this.btnONOFLINE_INFO.BackColor = Color.LawnGreen;
                    this.btnONOFLINE_INFO.Text = "ON LINE";
                    lbl_IL_Sca.BackColor = Color.LawnGreen;
                    lbl_IL_Sca.Text = "ON-LINE";
                }
                //===============================================================
                if ("0" == initIn.CRN_CVRING_INDEC_TP)
                    Common.strLaserXDir = "+";
                else if ("1" == initIn.CRN_CVRING_INDEC_TP)
                    Common.strLaserXDir = "-";
                else
                {
                    strMsg = string.Format("초기정보 수신 -> 주행방향 에러 [" + initIn.CRN_CVRING_INDEC_TP + "]");
                    this.msgSet(strMsg, "S");
                    return;
                }
                //===============================================================
                if ("0" == initIn.CRN_CSW_INDEC_TP)
                    Common.strLaserYDir = "+";
                else if ("1" == initIn.CRN_CSW_INDEC_TP)
                    Common.strLaserYDir = "-";
                else
                {
                    strMsg = string.Format("초기정보 수신 -> 횡행방향 에러 [" + initIn.CRN_CSW_INDEC_TP + "]");
                    this.msgSet(strMsg, "S");
                    return;
                }

                // Both correction values go through Convert.ToInt32, so a non-numeric string
                // throws and ends the setup in the catch block.
                Common.intLaserXRevision = Convert.ToInt32(initIn.CVRING_REVISE);
                Common.intLaserYRevision = Convert.ToInt32(initIn.CSW_REVISE);
                //===============================================================
                if ("R" == initIn.CRN_OP_DIR)
                {
                    Common.strCraneDir = "-";
                    Common.strCabinDir = "-";
                }
                else if ("L" == initIn.CRN_OP_DIR)
                {
                    Common.strCraneDir = "+";
                    Common.strCabinDir = "+";
                }
                else
                {
                    strMsg = string.Format("초기정보 수신 -> 운전석 방향 에러 [" + initIn.CRN_OP_DIR + "]");
                    this.msgSet(strMsg, "S");
                    return;
                }

                Common.intMaxDX = Convert.ToInt32(initIn.MAX_CROSS_CRD);
                Common.intMaxDY = Convert.ToInt32(initIn.MAX_FORWARD_CRD);

                // Yard length and width must each be at least 10000; for example 9999 is rejected
                // and 10000 passes.
                if (Common.intMaxDX < 10000)
                {
                    strMsg = string.Format("초기 설정정보 수신->YARD 길이 이상 [" + initIn.MAX_CROSS_CRD + "]");
                    this.msgSet(strMsg, "S");
                    return;
                }

                if (Common.intMaxDY < 10000)
                {
                    strMsg = string.Format("초기 설정정보 수신->YARD 폭 이상 [" + initIn.MAX_FORWARD_CRD + "]");
                    this.msgSet(strMsg, "S");
                    return;
                }

                ///////////////////////////////////////////////////////////
                ///                         INTERLOCK SETTING                
                ////////////////////////////////////////////////////////////
                for (int il = 0; il <= 9; il++)
                {
                    if (null == initIn.IL_EQP_CD[il])
                        break;

                    intILSendIncount[il] = 0;
                    intILSendOutcount[il] = 0;

                    if ("DAPU02" == initIn.IL_EQP_CD[il].Substring(0, 6))
                    {
                        if (initIn.IL_STATUS[il] == "L")
                        {
                            lbl_IL_Pick.Text = "설정";
                            lbl_IL_Pick.BackColor = Color.LawnGreen;
                        }
                        else if (initIn.IL_STATUS[il] == "R")
                        {
                            lbl_IL_Pick.Text = "해제";
                            lbl_IL_Pick.BackColor = Color.DarkOrange;
                        }
                    }

                    if ("DAPU01" == initIn.IL_EQP_CD[il].Substring(0, 6))
                    {
                        if (initIn.IL_STATUS[il] == "L")
                        {
                            lbl_IL_Car.Text = "설정";
                            lbl_IL_Car.BackColor = Color.LawnGreen;
                        }
                        else if (initIn.IL_STATUS[il] == "R")
                        {
                            lbl_IL_Car.Text = "해제";
                            lbl_IL_Car.BackColor = Color.DarkOrange;
                        }
                    }
                }

                //////////////////////////////////////////////////////////
                //                     TONG STOP BUTTON
                /////////////////////////////////////////////////////////
                this.btnNO1_BGY_STOP.Visible = false;
                // All five stop buttons start hidden, the first one just above. Each loop below
                // shows button N only for the first of the ILCarNum transfer codes whose sixth
                // character is the digit N, and writes that code as the button's text. For
                // example, codes "XXXXX2AB" and "XXXXX1CD" show buttons 1 and 2, each with its own
                // code, and leave buttons 3 to 5 hidden.
                this.btnNO2_BGY_STOP.Visible = false;
                this.btnNO3_BGY_STOP.Visible = false;
                this.btnNO4_BGY_STOP.Visible = false;
                this.btnNO5_BGY_STOP.Visible = false;
                for (int i = 0; i < initIn.ILCarNum; i++)
                {                    
                    if (initIn.TR_EQP_CD[i].Substring(5, 1) == "1")
                    {
                        this.btnNO1_BGY_STOP.Text = initIn.TR_EQP_CD[i];
                        this.btnNO1_BGY_STOP.Visible = true;
                        break;
                    }
                }
                for (int i = 0; i < initIn.ILCarNum; i++)
                {
                    if (initIn.TR_EQP_CD[i].Substring(5, 1) == "2")
                    {
                        this.btnNO2_BGY_STOP.Text = initIn.TR_EQP_CD[i];
                        this.btnNO2_BGY_STOP.Visible = true;
                        break;
                    }
                }
                for (int i = 0; i < initIn.ILCarNum; i++)
                {
                    if (initIn.TR_EQP_CD[i].Substring(5, 1) == "3")
                    {
                        this.btnNO3_BGY_STOP.Text = initIn.TR_EQP_CD[i];
                        this.btnNO3_BGY_STOP.Visible = true;
                        break;
                    }
                }
                for (int i = 0; i < initIn.ILCarNum; i++)
                {
                    if (initIn.TR_EQP_CD[i].Substring(5, 1) == "4")
                    {
                        this.btnNO4_BGY_STOP.Text = initIn.TR_EQP_CD[i];
                        this.btnNO4_BGY_STOP.Visible = true;
                        break;
                    }
                }
                for (int i = 0; i < initIn.ILCarNum; i++)
                {
                    if (initIn.TR_EQP_CD[i].Substring(5, 1) == "5")
                    {
                        // Button 5 gets a suffix after the code; its click handler still works
                        // because it reads only the first six characters.
                        this.btnNO5_BGY_STOP.Text = initIn.TR_EQP_CD[i]+" 비상정지";
                        this.btnNO5_BGY_STOP.Visible = true;
                        break;
                    }
                }

                // Reaching this point means the whole record was accepted: the job state goes to
                // "wait", event 1002 is posted and ClearVarList is called.
                Common.strJobState = "wait";
                this.log.EventMsg("1002");
                this.msgSet(Common.EventMsg1, "S");
                this.ClearVarList();
                //============================================================
                // 24.11.02 정지중에 운전반을 CRANE에 설치할 경우 인터락 발생
                intJisiDx = Common.intDX; 
            }
            catch (Exception e)
            {
                // Any exception, such as a failed number conversion or a short code, is logged
                // with its stack trace. UI and Common changes made before it are not undone.
                strLogMsg = "초기정보설정 표시 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, strLogMsg);
            }
        }
        #endregion
        #region Jisi Display
        /// <summary>
        /// Shows the work order in jisi. Operation type "1" is a pick order using the UP_ targets,
        /// and "2" and "3" are put orders using the DOWN_ targets. "4" and "C" only set the job
        /// state to "wait" and post a message, and any other type only posts event 1023. Only types
        /// 1 to 3 go on to fill the order labels, tolerance windows, reference position, timestamps
        /// and voice cue.
        /// </summary>
        public void JisiDisp()
        {
            try
            {
                #region UP_JOB
                if (jisi.strOP_TP == "1")
                {
                    Common.strJobState = "up";
                    this.log.EventMsg("1000");
                    this.msgSet(Common.EventMsg1, "S");
                    // Targets arrive in thousandths and are shown divided by 1000 with two
                    // decimals, so 12340 is shown as 12.34.
                    lbl_CRANE_LOCATION_TARGET_DX.Text = string.Format("{0:#0.#0}", (Convert.ToDouble(jisi.intUP_CVRING_ALW) / 1000.0));
                    lbl_CRANE_LOCATION_TARGET_DY.Text = string.Format("{0:#0.#0}", (Convert.ToDouble(jisi.intUP_CSW_ALW) / 1000.0));
                    lbl_CRANE_LOCATION_TARGET_DZ.Text = string.Format("{0:#0.#0}", (Convert.ToDouble(jisi.intUP_HEIT) / 1000.0));
                }
                #endregion UP_JOB

                #region DOWN_JOB
                else if (jisi.strOP_TP == "2"|| jisi.strOP_TP == "3")
                {
                    Common.strJobState = "down";
                    this.log.EventMsg("1001");
                    this.msgSet(Common.EventMsg1, "S");
                    lbl_CRANE_LOCATION_TARGET_DX.Text = string.Format("{0:#0.#0}", (Convert.ToDouble(jisi.intDOWN_CVRING_ALW) / 1000.0));
                    lbl_CRANE_LOCATION_TARGET_DY.Text = string.Format("{0:#0.#0}", (Convert.ToDouble(jisi.intDOWN_CSW_ALW) / 1000.0));
                    lbl_CRANE_LOCATION_TARGET_DZ.Text = string.Format("{0:#0.#0}", (Convert.ToDouble(jisi.intDOWN_HEIT) / 1000.0));
                }
                #endregion DOWN_JOB                

                #region ACK GO JOB
                else if (jisi.strOP_TP == "4")
                {
                    Common.strJobState = "wait";
                    this.log.EventMsg("1021");
                    this.msgSet(Common.EventMsg1, "S");
                    return;
                }
                #endregion ACK GO JOB
                #region ACK READY JOB
                else if (jisi.strOP_TP == "C")
                {
                    Common.strJobState = "wait";
                    this.log.EventMsg("1022");
                    this.msgSet(Common.EventMsg1, "S");
                    return;
                }
                #endregion ACK READY JOB
                else
                {
                    this.log.EventMsg("1023");
                    this.msgSet(Common.EventMsg1, "S");
                    return;
                }
                ////////////////////////////////////////////////////////////////
                lbl_NOW_JOB_NAME.Text = jisi.strSCHE_NAME.Trim();
                // From here on the type is 1, 2 or 3, since every other branch has returned.
                lbl_NEXT_JOB_NAME.Text = jisi.strNEXT_SCHE_NAME.Trim();

				//===========================================================
                // 예약일시 추가 2010.10.13
                lbl_NOW_JOB_UP.Text = jisi.strUP_LOAD_LOC;
                lbl_NOW_JOB_DOWN.Text = jisi.strDOWN_LOAD_LOC;
                // An eight-character location string is split four-two-two with dashes, so
                // "ABCDEFGH" is shown as "ABCD-EF-GH"; other lengths are shown as received.
                if (lbl_NOW_JOB_UP.Text.Length == 8)
                {
                    lbl_NOW_JOB_UP.Text = lbl_NOW_JOB_UP.Text.Substring(0, 4) + "-" +
                                          lbl_NOW_JOB_UP.Text.Substring(4, 2) + "-" +
                                          lbl_NOW_JOB_UP.Text.Substring(6, 2);
                }
                
                if (lbl_NOW_JOB_DOWN.Text.Length == 8)
                {
                    lbl_NOW_JOB_DOWN.Text = lbl_NOW_JOB_DOWN.Text.Substring(0, 4) + "-" +
                                            lbl_NOW_JOB_DOWN.Text.Substring(4, 2) + "-" +
                                            lbl_NOW_JOB_DOWN.Text.Substring(6, 2);
                }
                //============================================================
                lbl_NEXT_JOB_UP.Text = jisi.strNEXT_UP_LOAD_LOC;
                lbl_NEXT_JOB_DOWN.Text = jisi.strNEXT_DOWN_LOAD_LOC;

                lbl_NOW_JOB_NUM.Text = jisi.intCR_INDI_T_SHT.ToString();
                lbl_NOW_JOB_THICK.Text = string.Format("{0:###}", jisi.dblCR_INDI_T_THK);
                lbl_NEXT_JOB_NumWeight.Text = jisi.intNEXT_INDI_T_SHT.ToString() + " / " + jisi.intNEXT_INDI_T_WGT.ToString();


                // Sheet rows use lblJisi in groups of five starting at index 16: sheet i fills
                // indices 16+5i to 20+5i with number, thickness, width, length and weight. At most
                // five sheets are shown, so only indices 16 to 40 are written. Rows beyond the
                // count keep their earlier text unless DataClear has run.
                for (int i = 0; i < jisi.intCR_INDI_T_SHT; i++)
                {
                    if (i == 5)
                        break;
                    lblJisi[16 + (5 * i)].Text = jisi.strMATL_NO[i];
                    lblJisi[17 + (5 * i)].Text = string.Format("{0:#,###.##0}", jisi.dblMAT_THK[i]);
                    lblJisi[18 + (5 * i)].Text = string.Format("{0:#,###.0}", jisi.dblMAT_WTH[i]);
                    lblJisi[19 + (5 * i)].Text = string.Format("{0:##}", jisi.intMAT_LEN[i]);
                    lblJisi[20 + (5 * i)].Text = string.Format("{0:##}", jisi.intMAT_WGT[i]);
                }

                //===========================================================
                // 작업지시내 적용 플레이트 두께 추가 2010.10.13
                //===========================================================
                double tempThk = 0.0;
                // The thicknesses of the sheets of the order are summed, stopping early at an entry
                // that reads " ".
                int nSHT = jisi.intCR_INDI_T_SHT;
                for (int i = 0; i < nSHT; i++)
                {
                    if (jisi.strMATL_NO[i].Substring(0) == " ")
                        break;

                    tempThk = tempThk + jisi.dblMAT_THK[i];
                }
                
                // Half the thickness of the entry at index count minus one is then subtracted,
                // whether or not the loop above stopped early. For example, sheets 20, 30 and 40
                // thick give 90 - 20 = 70. A count of zero makes the index -1, which throws and is
                // handled in the catch block.
                tempThk = tempThk - jisi.dblMAT_THK[nSHT - 1]/2.0;
                lbl_NOW_JOB_THK.Text = string.Format("{0:###.##0}", tempThk);
                
                //===========================================================


                lbl_NOW_JOB_LEN.Text = jisi.intCR_MAX_LEN.ToString();
                //===========================================================
                
               if (jisi.strCAR_WK_CLS == "L")
                    lbl_CARJOB_INFO_GBN.Text = "구내운송차량";
               else if (jisi.strCAR_WK_CLS == "G")
                    lbl_CARJOB_INFO_GBN.Text = "제품출하차량";
               else
                   lbl_CARJOB_INFO_GBN.Text = "";
                
                // For internal transport ("L") the number label shows the transport equipment
                // code; for every other class it shows the vehicle number.
                if (jisi.strCAR_WK_CLS == "L")
                    lbl_CARJOB_INFO_NUM.Text = jisi.strTRN_EQP_CD;
                else
                    lbl_CARJOB_INFO_NUM.Text = jisi.strCAR_NO;

                lbl_CARJOB_JISI_DATA.Text = jisi.intCAR_ORD_SHT.ToString();
                lbl_CARJOB_INFO_TERM.Text = jisi.intCAR_REM_SHT.ToString();
                //============================================================
				// 픽업

				intPickTolDxPlus = jisi.intUP_CVRING_ALW + jisi.intUP_CVRING_ALW_MAX;
                // Each tolerance window runs from the target minus the MIN allowance to the target
                // plus the MAX allowance. For example, a pick travel target of 12000 with
                // allowances 200 (MAX) and 150 (MIN) gives 12200 and 11850. The put window below
                // is built the same way from the DOWN_ fields.
                intPickTolDxMinus = jisi.intUP_CVRING_ALW - jisi.intUP_CVRING_ALW_MIN;

                intPickTolDyPlus = jisi.intUP_CSW_ALW + jisi.intUP_CSW_ALW_MAX;
                intPickTolDyMinus = jisi.intUP_CSW_ALW - jisi.intUP_CSW_ALW_MIN;

                intPickTolDzPlus = jisi.intUP_HEIT + jisi.intUP_HEIT_ALW_MAX;
                intPickTolDzMinus = jisi.intUP_HEIT - jisi.intUP_HEIT_ALW_MIN;
                //============================================================
                intPutTolDxPlus = jisi.intDOWN_CVRING_ALW + jisi.intDOWN_CVRING_ALW_MAX;
				intPutTolDxMinus = jisi.intDOWN_CVRING_ALW - jisi.intDOWN_CVRING_ALW_MIN;

                intPutTolDyPlus = jisi.intDOWN_CSW_ALW + jisi.intDOWN_CSW_ALW_MAX;
				intPutTolDyMinus = jisi.intDOWN_CSW_ALW - jisi.intDOWN_CSW_ALW_MIN;
                
                intPutTolDzPlus = jisi.intDOWN_HEIT + jisi.intDOWN_HEIT_ALW_MAX;
                intPutTolDzMinus = jisi.intDOWN_HEIT - jisi.intDOWN_HEIT_ALW_MIN;
                //============================================================
                intJisiDx = Common.intDX;
                // The crane position when the order arrives is kept in intJisiDx and intJisiDy as
                // its reference point, as CraneInfoSet also does for DX.
                intJisiDy = Common.intDY;               

                // The order time and the start-of-move time are both stamped with the current
                // local time as 14-digit yyyyMMddHHmmss text.
                OHC_CR_INDI_DT = string.Format("{0:yyyyMMddHHmmss}", (DateTime.Now));
                OHC_UP_LOC_MOVE_ST_DT = string.Format("{0:yyyyMMddHHmmss}", (DateTime.Now));

                // Voice cue 5 is played when strSystem is "U", and cue 1 otherwise.
                if (jisi.strSystem == "U") 
                    vs.VoiceOutPut(5);
                else
                    vs.VoiceOutPut(1);



            }
            catch (Exception e)
            {
                strLogMsg = "작업지시 표시 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, strLogMsg);
            }
        }
        #endregion

        #region Set_TongStates
        /// <summary>
        /// Shows the tong PLC words held in SbPlc and sets Common.strTongMode from the operation
        /// mode. It has no exception handling, so a status word shorter than four characters or a
        /// height that is not hexadecimal throws to the caller.
        /// </summary>
        public void Set_TongStates()
        {
            // A lost PLC link clears the mode label and shows a communication message, yet the
            // code goes on to redraw from the last values held in SbPlc.
            if(Common.bSbPlcStat == false )
            {
                lblTongMode.Text = "";
                lblTongMode_State.Text = "SLAB TONG 통신이상";
            }
            // Target and current heights are hexadecimal strings, so "00FF" is shown as 255. When
            // the two strings are equal, the current-height label turns orange.
            lbl_Soft_LOCATION_TARGET.Text = string.Format("{0:#0}", Convert.ToInt32(SbPlc.sb_tergetHit, 16));
            lbl_Soft_LOCATION_NOW.Text = string.Format("{0:#0}", Convert.ToInt32(SbPlc.sb_hit, 16));
            if (SbPlc.sb_tergetHit == SbPlc.sb_hit)
                this.lbl_Soft_LOCATION_NOW.BackColor = Color.DarkOrange;
            else
                this.lbl_Soft_LOCATION_NOW.BackColor = Color.White;

            // Mode words "0002", "0000" and "0001" map to tong modes "S", "M" and "A". Any other
            // word shows the mode-error text and leaves the label colour and Common.strTongMode as
            // they were.
            switch (SbPlc.op_mode)
            {
                case "0002":
                    lblTongMode.Text = "차상국모드";
                    lblTongMode.BackColor = Color.LightGreen;
                    Common.strTongMode = "S";
                    break;
                case "0000":
                    lblTongMode.Text = "MANUAL모드";
                    lblTongMode.BackColor = Color.LightGoldenrodYellow;
                    Common.strTongMode = "M";
                    break;
                case "0001":
                    lblTongMode.Text = "AUTO모드";
                    lblTongMode.BackColor = Color.LightSkyBlue;
                    Common.strTongMode = "A";
                    break;
                default:
                    lblTongMode.Text = "모드이상";
                    break;

            }
            // Status words are read only at their fourth character, so "0001" counts as 1; a "0"
            // there means the spotting block is running.
            if (SbPlc.sb_state.Substring(3, 1) == "0")
                lblTongMode_State.Text = "스포팅블럭 구동중";
            else if (SbPlc.sb_state.Substring(3, 1) == "1")
                lblTongMode_State.Text = "";
            else
                lblTongMode_State.Text = "스포팅블럭 제어구분 이상";

            // While the block is running, the up/down word picks the first sheave label and the
            // second label shows driving. Otherwise both labels show fixed and stopped in green.
            if (SbPlc.sb_state.Substring(3, 1) == "0")
            {
                if (SbPlc.sb_updown.Substring(3, 1) == "0")
                {
                    lblSheave1.Text = "S/B DOWN";
                    lblSheave1.BackColor = Color.LightSkyBlue;
                }
                else
                {
                    lblSheave1.Text = "S/B UP";
                    lblSheave1.BackColor = Color.LightGoldenrodYellow;
                }
                lblSheave2.Text = "S/B 구동";
                lblSheave2.BackColor = Color.LightSkyBlue;
            }
            else
            {
                lblSheave1.Text = "S/B 고정";
                lblSheave1.BackColor = Color.LightGreen;
                lblSheave2.Text = "S/B 정지";
                lblSheave2.BackColor = Color.LightGreen;
            }

            // The key and motor bits have opposite sense: key "0" is released (green), while motor
            // "1" is normal (green).
            if (SbPlc.tong_key.Substring(3, 1) == "0")
            {
                lblTongKey.Text = "통키풀림";
                lblTongKey.BackColor = Color.LightGreen;
            }
            else
            {
                lblTongKey.Text = "통키잠김";
                lblTongKey.BackColor = Color.LightSalmon;
            }

            if (SbPlc.motor_state.Substring(3, 1) == "1")
            {
                lblMotor.Text = "모터정상";
                lblMotor.BackColor = Color.LightGreen;
            }
            else
            {
                lblMotor.Text = "모터고장";
                lblMotor.BackColor = Color.LightSalmon;
            }
        }
        #endregion

        #region Interlock Display
        /// <summary>
        /// Applies the interlock reply in stat to the lbl_IL_Pick display. SeekMachineZone must
        /// find the zone (-1 means the equipment code is not in the setup record), and the lock
        /// code must be "L" or "R". Either failure posts a message and returns without touching
        /// state. Otherwise a message is chosen, then the zone's stored status and send counters
        /// are updated.
        /// </summary>
        public void EqCrStatDisp()
        {
            try
            {
                string tempstr = "";
                int zone = -1;
                zone = SeekMachineZone(this.stat.strIL_EQP_CD);
                if (zone == -1)
                {
                    tempstr = string.Format("초기정보에 인터락설비 번호가 없습니다 [" + this.stat.strIL_EQP_CD + "]");
                    this.msgSet(tempstr, "S");
                    return;
                }

                // Only status "Y" changes the label and plays a voice cue (8 for set, 9 for
                // released). "N" only picks a refusal message, and any other status leaves the
                // message empty.
                if (stat.strLOCK_CODE == "L")
                {
                    if (stat.strIL_STATUS == "Y")
                    {
                        tempstr = string.Format("[" + this.stat.strIL_EQP_CD + "] 파일러 크레인 인터락 설정되었습니다");
                        lbl_IL_Pick.Text = "설정";
                        lbl_IL_Pick.BackColor = Color.LawnGreen;
                        vs.VoiceOutPut(8);
                    }
                    if (stat.strIL_STATUS == "N")
                    {
                        tempstr = string.Format("[" + this.stat.strIL_EQP_CD + "] 파일러 크레인 인터락 설정 불가 상태입니다");
                    }
                }
                else if (stat.strLOCK_CODE == "R")
                {
                    if (stat.strIL_STATUS == "Y")
                    {
                        tempstr = string.Format("[" + this.stat.strIL_EQP_CD + "] 파일러 크레인 인터락 해제되었습니다");
                        lbl_IL_Pick.Text = "해제";
                        lbl_IL_Pick.BackColor = Color.DarkOrange;
                        vs.VoiceOutPut(9);
                    }
                    if (stat.strIL_STATUS == "N")
                    {
                        tempstr = string.Format("[" + this.stat.strIL_EQP_CD + "] 파일러 크레인 인터락 해제 불가 상태입니다");
                    }
                }
                else
                {
                    tempstr = string.Format("설비 인터락 설정/해제 구분 오류입니다 [" + stat.strLOCK_CODE + "]");
                    this.msgSet(tempstr, "S");
                    return;
                }

                // The zone's status and counters are written for every accepted lock code,
                // including a refused "N" reply. "L" puts 4 in the in-counter and clears the
                // out-counter, and "R" does the reverse, replacing the zeros CraneInfoSet set.
                initIn.IL_STATUS[zone] = stat.strLOCK_CODE;
                if (this.stat.strLOCK_CODE == "L")
                {
                    intILSendIncount[zone] = 4;
                    intILSendOutcount[zone] = 0;
                }
                else
                {
                    intILSendIncount[zone] = 0;
                    intILSendOutcount[zone] = 4;
                }
                this.msgSet(tempstr, "S");
            }
            catch (Exception e)
            {
                strLogMsg = "파일러 설비상태 표시 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, strLogMsg);            }
        }

        /// <summary>
        /// Follows the same flow as EqCrStatDisp for the reply in statDe, but drives lbl_IL_Car and
        /// plays voice cues 10 and 11. Both methods share initIn.IL_STATUS and the send counters,
        /// indexed by the zone found from the equipment code.
        /// </summary>
        public void EqCrStatDispDe()
        {
            try
            {
                string tempstr = "";
                int zone = -1;
                zone = SeekMachineZone(this.statDe.strIL_EQP_CD);
                if (zone == -1)
                {
                    tempstr = string.Format("초기정보에 인터락설비 번호가 없습니다 [" + this.statDe.strIL_EQP_CD + "]");
                    this.msgSet(tempstr, "S");
                    return;
                }

                if (statDe.strLOCK_CODE == "L")
                {
                    if (statDe.strIL_STATUS == "Y")
                    {
                        tempstr = string.Format("[" + this.statDe.strIL_EQP_CD + "] 디파일러 크레인 인터락 설정되었습니다");
                        lbl_IL_Car.Text = "설정";
                        lbl_IL_Car.BackColor = Color.LawnGreen;
                        vs.VoiceOutPut(10);
                    }
                    if (statDe.strIL_STATUS == "N")
                    {
                        tempstr = string.Format("[" + this.statDe.strIL_EQP_CD + "] 디파일러 크레인 인터락 설정 불가 상태입니다");
                    }
                }
                else if (statDe.strLOCK_CODE == "R")
                {
                    if (statDe.strIL_STATUS == "Y")
                    {
                        tempstr = string.Format("[" + this.statDe.strIL_EQP_CD + "] 디파일러 크레인 인터락 해제되었습니다");
                        lbl_IL_Car.Text = "해제";
                        lbl_IL_Car.BackColor = Color.DarkOrange;
                        vs.VoiceOutPut(11);
                    }
                    if (statDe.strIL_STATUS == "N")
                    {
                        tempstr = string.Format("[" + this.statDe.strIL_EQP_CD + "] 디파일러 크레인 인터락 해제 불가 상태입니다");
                    }
                }
                else
                {
                    tempstr = string.Format("설비 인터락 설정/해제 구분 오류입니다 [" + statDe.strLOCK_CODE + "]");
                    this.msgSet(tempstr, "S");
                    return;
                }

                // The stored status and counters follow the lock code even when the reply is "N",
                // as in EqCrStatDisp.
                initIn.IL_STATUS[zone] = statDe.strLOCK_CODE;

                if (this.statDe.strLOCK_CODE == "L")
                {
                    intILSendIncount[zone] = 4;
                    intILSendOutcount[zone] = 0;
                }
                else
                {
                    intILSendIncount[zone] = 0;
                    intILSendOutcount[zone] = 4;
                }

                this.msgSet(tempstr, "S");

            }
            catch (Exception e)
            {
                strLogMsg = "디파일러 설비상태 표시 Exception Message[" + e.Message + "] StackTrace[" + e.StackTrace + "]";
                this.log.LogErrorWrite(TASK, strLogMsg);
            }
        }
        #endregion
        public void ImpactCrane()
        {
        }

        /// <summary>
        /// Sets the clock from date text read as yyyyMMdd and time text read as HHmmss by fixed
        /// positions. The parsed time is moved nine hours back before being copied field by field
        /// into SystemTime, so 003000 on the first of a month becomes 15:30:00 on the last day of
        /// the previous month. Bad digits or an impossible date throw to the caller before SetTime
        /// is reached.
        /// </summary>
        public void TimeSet(string strDate, string strTime)
        {
            SystemTime stime = new SystemTime();

            int year = Convert.ToInt32(strDate.Substring(0, 4));
            int month = Convert.ToInt32(strDate.Substring(4, 2));
            int day = Convert.ToInt32(strDate.Substring(6, 2));
            int hour = Convert.ToInt32(strTime.Substring(0, 2));
            int min = Convert.ToInt32(strTime.Substring(2, 2));
            int sec = Convert.ToInt32(strTime.Substring(4, 2));
            
            System.DateTime dt = new System.DateTime(year, month, day, hour, min, sec);
            dt = dt.AddHours(-9);

            stime.year = Convert.ToUInt16(dt.Year);
            stime.month = Convert.ToUInt16(dt.Month);
            stime.day = Convert.ToUInt16(dt.Day);
            stime.hour = Convert.ToUInt16(dt.Hour);
            stime.minute = Convert.ToUInt16(dt.Minute);
            stime.second = Convert.ToUInt16(dt.Second);

            TimeSet ts = new TimeSet();
            ts.SetTime(stime);
        }
        /// <summary>
        /// Runs on the UI thread through Invoke, so it can be called from a worker thread. It
        /// blanks every non-null label in lblJisi and resets its colour to white, removing the
        /// sheet rows JisiDisp leaves from earlier orders.
        /// </summary>
        public void DataClear()
        {
            this.Invoke((MethodInvoker)delegate()
            {
                foreach (Label l in lblJisi)
                {
                    if (null != l)
                    {
                        l.Text = "";
                        l.BackColor = Color.White;
                    }
                }

                return;
            });
        }
        #region KEY 클릭 이벤트

        /// <summary>
        /// Shared click handler for keypad buttons: the button's Tag is the key passed to KeyEdit
        /// with false, and a blank tag is ignored. The sender must be a Button with a non-null Tag.
        /// </summary>
        private void Key_Click(object sender, EventArgs e)
        {
            string strBtnName = ((Button)sender).Name.ToString();
            string strKeyTag = ((Button)sender).Tag.ToString();
            if (!strKeyTag.Trim().Equals(""))
            {
                KeyEdit(strKeyTag, false);
            }
        }
        #endregion
        #region SUMISU
        /// <summary>
        /// Sends a stop telegram for the vehicle whose code CraneInfoSet wrote at the start of this
        /// button's text. The first six characters become the equipment code; tcstop is cleared and
        /// filled with it through TcStopTcEdit, TcEdit builds the telegram and TcpSend sends it,
        /// then event 1012 is posted. Text shorter than six characters throws here.
        /// </summary>
        private void btnNO1_BGY_STOP_Click(object sender, EventArgs e)
        {
            string strEditTeleGram = "";
            string strEqCode = this.btnNO1_BGY_STOP.Text.Substring(0, 6);
            tcstop.TcClear();
            TcStopTcEdit(strEqCode);
            strEditTeleGram = tcstop.TcEdit();
            this.TcpSend(strEditTeleGram);
            this.log.EventMsg("1012");
            this.msgSet(Common.EventMsg1, "L");

        }

        /// <summary>
        /// Does the same as the first stop button, using the second button's code.
        /// </summary>
        private void btnNO2_BGY_STOP_Click(object sender, EventArgs e)
        {
            string strEditTeleGram = "";
            string strEqCode = this.btnNO2_BGY_STOP.Text.Substring(0, 6);
            tcstop.TcClear();
            TcStopTcEdit(strEqCode);
            strEditTeleGram = tcstop.TcEdit();
            this.TcpSend(strEditTeleGram);
            this.log.EventMsg("1012");
            this.msgSet(Common.EventMsg1, "L");
        }

        /// <summary>
        /// Does the same as the first stop button, using the third button's code.
        /// </summary>
        private void btnNO3_BGY_STOP_Click(object sender, EventArgs e)
        {
            string strEditTeleGram = "";
            string strEqCode = this.btnNO3_BGY_STOP.Text.Substring(0, 6);
            tcstop.TcClear();
            TcStopTcEdit(strEqCode);
            strEditTeleGram = tcstop.TcEdit();
            this.TcpSend(strEditTeleGram);
            this.log.EventMsg("1012");
            this.msgSet(Common.EventMsg1, "L");
        }

        /// <summary>
        /// Does the same as the first stop button, using the fourth button's code.
        /// </summary>
        private void btnNO4_BGY_STOP_Click(object sender, EventArgs e)
        {
            string strEditTeleGram = "";
            string strEqCode = this.btnNO4_BGY_STOP.Text.Substring(0, 6);
            tcstop.TcClear();
            TcStopTcEdit(strEqCode);
            strEditTeleGram = tcstop.TcEdit();
            this.TcpSend(strEditTeleGram);
            this.log.EventMsg("1012");
            this.msgSet(Common.EventMsg1, "L");
        }

        /// <summary>
        /// Does the same as the first stop button; the suffix CraneInfoSet added to this button's
        /// text is dropped by taking only six characters.
        /// </summary>
        private void btnNO5_BGY_STOP_Click(object sender, EventArgs e)
        {
            string strEditTeleGram = "";
            string strEqCode = this.btnNO5_BGY_STOP.Text.Substring(0, 6);
            tcstop.TcClear();
            TcStopTcEdit(strEqCode);

            strEditTeleGram = tcstop.TcEdit();

            this.TcpSend(strEditTeleGram);

			this.log.EventMsg("1012");
            this.msgSet(Common.EventMsg1, "L");
        }
        #endregion
    }
}
