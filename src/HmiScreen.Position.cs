/*
 * Turns shared crane state in Common (connection flags, laser coordinates DX/DY/DZ, job state,
 * tong key, load cell), the current instruction in jisi and the zone tables in initIn into screen
 * colours, target displays, beeps, voice alarms and outgoing controller signals. CrStatDisp and
 * NivigatorDisp only paint the form, apart from NivigatorDisp setting Common.intGapDx,
 * Common.m_bApproach and first-arrival timestamps. WorkBeep drives the blinking pick/put target
 * and triggers KeyEdit once the height has moved far enough after a tong key edge, calling
 * NivigatorDisp at that edge. CheckImpactZone and CheckIrYardZone compare the position with zone
 * rectangles and send signals. Several methods keep state between calls (strPreTongKey,
 * intTongOnOffDz, blink flags, counters), so they only work when called again and again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace CLTS
{
    public partial class HmiScreen : System.Windows.Forms.Form
    {

        #region 센서 정보 표시 메서드
        /// <summary>
        /// Repaints each connection indicator from its Common flag, green when true and orange
        /// otherwise, then the online, fault and tong mode indicators. It only reads state, so
        /// calling it repeatedly is harmless.
        /// </summary>
        public void CrStatDisp()
        {
            if (Common.bTcpStat == true)
            {
                btnSERVER_INFO.BackColor = Color.LawnGreen;
            }
            else
            {
                btnSERVER_INFO.BackColor = Color.DarkOrange;
            }

            if (Common.bDxStat == true)
            {
                btnDXLASER_INFO.BackColor = Color.LawnGreen;
            }
            else
            {
                btnDXLASER_INFO.BackColor = Color.DarkOrange;
            }

            if (Common.bDyStat == true)
            {
                btnDYLASER_INFO.BackColor = Color.LawnGreen;
            }
            else
            {
                btnDYLASER_INFO.BackColor = Color.DarkOrange;
            }

            if (Common.bDzStat == true)
            {
                btnDZLASER_INFO.BackColor = Color.LawnGreen;
            }
            else
            {
                btnDZLASER_INFO.BackColor = Color.DarkOrange;
            }

            if (Common.bSbPlcStat == true)
            {
                btnPLC.BackColor = Color.LawnGreen;
            }
            else
            {
                btnPLC.BackColor = Color.DarkOrange;
            }

            if (Common.bCDPlcStat == true)
            {
                btnPLCCD.BackColor = Color.LawnGreen;
            }
            else
            {
                btnPLCCD.BackColor = Color.DarkOrange;
            }


            // Any mode value other than "1" is shown as offline on both the button and the label.
            if (Common.strMode.Equals("1") == true)
            {
                btnONOFLINE_INFO.BackColor = Color.LawnGreen;
                btnONOFLINE_INFO.Text = "ON LINE";
                lbl_IL_Sca.BackColor = Color.LawnGreen;
                lbl_IL_Sca.Text = "ON-LINE";
            }
            else
            {
                btnONOFLINE_INFO.BackColor = Color.DarkOrange;
                btnONOFLINE_INFO.Text = "OFF LINE";
                lbl_IL_Sca.BackColor = Color.DarkOrange;
                lbl_IL_Sca.Text = "OFF-LINE";
            }

            // Only "R" counts as normal. The request button is relabelled to offer the opposite
            // action: register a fault while normal, restore while faulted.
            if (Common.strFault.Equals("R") == true)
            {
                btnFAULT_INFO.BackColor = Color.LawnGreen;
                btnFAULT_INFO.Text = "정상";
                btn_REQ_FAULT.Text = "고장 등록";
            }
            else
            {
                btnFAULT_INFO.BackColor = Color.DarkOrange;
                btnFAULT_INFO.Text = "고장";
                btn_REQ_FAULT.Text = "고장 복구";
            }

            // The mode buttons and label are touched only when GW_HEIGHT_PLC is "1". Otherwise
            // they keep whatever state they already had.
            if(initIn.GW_HEIGHT_PLC == "1")
            {
                // "A" and "M" both highlight and disable the auto button and differ only in the
                // label text. "S" highlights the other button. An unknown code enables both so the
                // operator can pick one.
                if(Common.strTongMode.Equals("A") == true)
                {
                    btnModAuto.BackColor = Color.LawnGreen;
                    btnModAuto.Enabled = false;
                    btnModCha.BackColor = Color.LightBlue;
                    btnModCha.Enabled = true;
                    lblTongMode.Text = "AUTO모드";
                }
                else if(Common.strTongMode.Equals("M") == true)
                {
                    btnModAuto.BackColor = Color.LawnGreen;
                    btnModAuto.Enabled = false;
                    btnModCha.BackColor = Color.LightBlue;
                    btnModCha.Enabled = true;
                    lblTongMode.Text = "MANUAL모드";
                }
                else if(Common.strTongMode.Equals("S") == true)
                {
                    btnModCha.BackColor = Color.LawnGreen;
                    btnModCha.Enabled = false;
                    btnModAuto.BackColor = Color.LightBlue;
                    btnModAuto.Enabled = true;
                    lblTongMode.Text = "차상국모드";
                }
                else
                {
                    btnModCha.BackColor = Color.LightBlue;
                    btnModCha.Enabled = true;
                    btnModAuto.BackColor = Color.LightBlue;
                    btnModAuto.Enabled = true;
                    lblTongMode.Text = "모드이상";
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns false when DX or DY has moved by more than its tolerance since the last accepted
        /// reading. For example, with a baseline of 10000, a reading of 10600 and intResultDxTol
        /// 500, the difference is 600 &gt; 500, so it logs and returns false. The baseline is not
        /// advanced on failure, so later calls are still measured against 10000.
        /// </summary>
        public bool SensorCheck()
        {
            int intDxTemp = 0;
            int intDyTemp = 0;

            // Both readings are copied once, so the console line, the comparison and the stored
            // baseline all use the same values.
            intDxTemp = Common.intDX;
            intDyTemp = Common.intDY;

            System.Console.WriteLine("Dx[" + Common.intBeforeDX + ", " + intDxTemp + "] Dy[" + Common.intBeforeDY + ", " + intDyTemp + "]");

            // A baseline of zero is treated as unset and is seeded with the current reading, so
            // the first call always passes that axis. A real position of exactly 0 reseeds it the
            // same way.
            if (Common.intBeforeDX == 0)
            {
                Common.intBeforeDX = intDxTemp;
            }

            if (Common.intBeforeDY == 0)
            {
                Common.intBeforeDY = intDyTemp;
            }

            if (System.Math.Abs(Common.intBeforeDX - intDxTemp) > intResultDxTol || System.Math.Abs(Common.intBeforeDY - intDyTemp) > intResultDyTol)
            {
                strLogMsg = "좌표 변동 주행[" + Common.intBeforeDX + ", " + intDxTemp + "] 횡행[" + Common.intBeforeDY + ", " + intDyTemp + "]";
                log.LogWrite(TASK, strLogMsg);
                return false;
            }

            Common.intBeforeDX = intDxTemp;
            Common.intBeforeDY = intDyTemp;

            return true;
        }

        public void PickPutSend()
        {
            
        }


        #region 지시 BEEP 메서드
        /// <summary>
        /// Clears Common.bJisiBeep once DX is more than 200 from intJisiDx. While the job state is
        /// up, down or R? and the flag is still set, it beeps on every second call. This method
        /// never sets the flag back to true.
        /// </summary>
        public void JisiBeep()
        {
            if (System.Math.Abs(intJisiDx - Common.intDX) > 200)
            {
                Common.bJisiBeep = false;
            }

            // The counter advances on every call, whatever the job state. Its parity decides which
            // calls beep.
            intJisiCnt++;

            if (Common.strJobState == "up" || Common.strJobState == "down" || Common.strJobState == "R?")
            {
                if (intJisiCnt % 2 == 0)
                {
                    if (Common.bJisiBeep == true)
                    {
                        bs.BeepStart(intJisiBeepSet[0], intJisiBeepSet[1]);

                        // Resetting to 0 right after a beep keeps the pattern beep, skip, beep.
                        // The counter goes 1, 2 (beep, reset to 0), 1, 2 (beep).
                        if (intJisiBeepMax == 0)
                        {
                            intJisiCnt = 0;
                        }
                    }
                }
            }
        }
        #endregion

        #region 항행제어 화면 표시 메서드
        /// <summary>
        /// Shows the current position and the gap to the active target, both divided by 1000 with
        /// two decimals (intDX 12340 shows as 12.34). It also colours each axis green when inside
        /// tolerance and sets the approach flag that chooses what CraneMove receives.
        /// </summary>
        public void NivigatorDisp()
        {
            try
            {
                lbl_CRANE_LOCATION_NOW_DX.Text = String.Format("{0:#0.#0}", Convert.ToDouble(Common.intDX) / 1000);
                lbl_CRANE_LOCATION_NOW_DY.Text = String.Format("{0:#0.#0}", Convert.ToDouble(Common.intDY) / 1000);
                lbl_CRANE_LOCATION_NOW_DZ.Text = String.Format("{0:#0.#0}", Convert.ToDouble(Common.intDZ) / 1000);

                if (Common.strJobState == "up")
                {
                    // 자동권상시 
                    lbl_CRANE_LOCATION_GAP_DX.Text = String.Format("{0:#0.#0}", Convert.ToDouble(jisi.intUP_CVRING_ALW - Common.intDX) / 1000);
                    // Gap is target minus current. With an up target of 50000 and DX 47500 the
                    // label shows 2.50, and |2500| < 9000 makes m_bApproach true below.
                    lbl_CRANE_LOCATION_GAP_DY.Text = String.Format("{0:#0.#0}", Convert.ToDouble(jisi.intUP_CSW_ALW - Common.intDY) / 1000);
                    lbl_CRANE_LOCATION_GAP_DZ.Text = String.Format("{0:#0.#0}", Convert.ToDouble(jisi.intUP_HEIT - Common.intDZ) / 1000);

                    Common.intGapDx = jisi.intUP_CVRING_ALW - Common.intDX;
                    if (Math.Abs(Common.intGapDx) < 9000)
                    {
                        Common.m_bApproach = true;
                    }
                    else
                        Common.m_bApproach = false;

                    // Both bounds are inclusive. The pick tolerance fields give the window, not
                    // the jisi target itself.
                    if (Common.intDX <= intPickTolDxPlus && Common.intDX >= intPickTolDxMinus)
                    {
                        lbl_CRANE_LOCATION_TARGET_DX.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        lbl_CRANE_LOCATION_TARGET_DX.BackColor = Color.White;
                    }

                    if (Common.intDY <= intPickTolDyPlus && Common.intDY >= intPickTolDyMinus)
                    {
                        lbl_CRANE_LOCATION_TARGET_DY.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        lbl_CRANE_LOCATION_TARGET_DY.BackColor = Color.White;
                    }

                    if ((Common.intDX <= intPickTolDxPlus && Common.intDX >= intPickTolDxMinus) && (Common.intDY <= intPickTolDyPlus && Common.intDY >= intPickTolDyMinus))
                    {
                        // The timestamp is written only while it is empty, so it records the first
                        // pass where both axes are inside the pick window. Later calls keep that
                        // time while it is non-empty.
                        if (OHC_UP_LOC_MOVE_ED_DT == "")
                        {
                            OHC_UP_LOC_MOVE_ED_DT = DateTimeToString();
                        }
                    }

                    // For height, green means at or below the target height. There is no lower
                    // bound.
                    if (Common.intDZ <= jisi.intUP_HEIT)
                    {
                        lbl_CRANE_LOCATION_TARGET_DZ.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        lbl_CRANE_LOCATION_TARGET_DZ.BackColor = Color.White;
                    }
                }
                else if (Common.strJobState == "down")
                {
                    // Records the first call made in the down state as the start of the put move.
                    if (OHC_DOWN_LOC_MOVE_ST_DT == "")
                    {
                        OHC_DOWN_LOC_MOVE_ST_DT = DateTimeToString();
                    }

                    // 자동권하시
                    lbl_CRANE_LOCATION_GAP_DX.Text = String.Format("{0:#0.#0}", Convert.ToDouble(jisi.intDOWN_CVRING_ALW - Common.intDX) / 1000);
                    lbl_CRANE_LOCATION_GAP_DY.Text = String.Format("{0:#0.#0}", Convert.ToDouble(jisi.intDOWN_CSW_ALW - Common.intDY) / 1000);
                    lbl_CRANE_LOCATION_GAP_DZ.Text = String.Format("{0:#0.#0}", Convert.ToDouble(jisi.intDOWN_HEIT - Common.intDZ)/1000);

                    Common.intGapDx = jisi.intDOWN_CVRING_ALW - Common.intDX;
                    if (Math.Abs(Common.intGapDx) < 9000)
                    {
                        Common.m_bApproach = true;
                    }
                    else
                        Common.m_bApproach = false;
                    if (Common.intDX <= intPutTolDxPlus && Common.intDX >= intPutTolDxMinus)
                    {
                        lbl_CRANE_LOCATION_TARGET_DX.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        lbl_CRANE_LOCATION_TARGET_DX.BackColor = Color.White;
                    }

                    if (Common.intDY <= intPutTolDyPlus && Common.intDY >= intPutTolDyMinus)
                    {
                        lbl_CRANE_LOCATION_TARGET_DY.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        lbl_CRANE_LOCATION_TARGET_DY.BackColor = Color.White;
                    }
                    if ((Common.intDX <= intPutTolDxPlus && Common.intDX >= intPutTolDxMinus) && (Common.intDY <= intPutTolDyPlus && Common.intDY >= intPutTolDyMinus))
                    {
                        if (OHC_DOWN_LOC_MOVE_ED_DT == "")
                        {
                            OHC_DOWN_LOC_MOVE_ED_DT = DateTimeToString();
                        }
                    }

                    // Same rule as for pick: at or below the put height counts as reached.
                    if (Common.intDZ <= jisi.intDOWN_HEIT)
                    {
                        lbl_CRANE_LOCATION_TARGET_DZ.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        lbl_CRANE_LOCATION_TARGET_DZ.BackColor = Color.White;
                    }
                }
                else if (Common.strJobState == "R?")
                {

                    // 권상 준비 
                    lbl_CRANE_LOCATION_GAP_DX.Text = String.Format("{0:#0.#0}", Convert.ToDouble(jisi.intUP_CVRING_ALW - Common.intDX) / 1000);
                    lbl_CRANE_LOCATION_GAP_DY.Text = String.Format("{0:#0.#0}", Convert.ToDouble(jisi.intUP_CSW_ALW - Common.intDY) / 1000);
                    // Only the gap labels change in the R? state. intGapDx and m_bApproach keep
                    // the values from an earlier call, and those still decide the CraneMove call
                    // below.
                    lbl_CRANE_LOCATION_GAP_DZ.Text = String.Format("{0:#0.#0}", Convert.ToDouble(jisi.intUP_HEIT - Common.intDZ) / 1000);
                }
                else
                {
                    // Outside any job the approach flag is cleared, so the crane drawing gets the
                    // absolute DX again.
                    Common.m_bApproach = false;
                    lbl_CRANE_LOCATION_GAP_DX.Text = "";
                    lbl_CRANE_LOCATION_GAP_DY.Text = "";
                    lbl_CRANE_LOCATION_GAP_DZ.Text = "";

                }
                // Near the target (|gap| < 9000) the drawing is fed the DX gap instead of the
                // absolute DX. DY is always absolute.
                if (Common.m_bApproach == false)
                {
                    crDisp.CraneMove(Common.intDX, Common.intDY, false);
                }
                else
                {
                    crDisp.CraneMove(Common.intGapDx, Common.intDY, false);
                }
            }
            catch (Exception ex)
            {
                // Any exception in the display update is logged and swallowed, so a bad value
                // skips the rest of this refresh and does not stop the caller.
                strLogMsg = "NivigatorDisp()메서드 Exception Message[" + ex.Message + "] ";
                log.LogErrorWrite(TASK, strLogMsg);
            }
        }
        #endregion

        #region 톤수에 따른 톤높이 설정 메서드
        /// <summary>
        /// Linearly interpolates a height from the first material width between (intMaxwidth,
        /// intMaxTong) and (intMinwidth, intMinTong). With MaxTong 100, MinTong 300, Maxwidth 2000,
        /// Minwidth 1000 and width 1500: 200 × (−500) / (−1000) + 100 = 200. Any exception is
        /// logged and the method returns 0.
        /// </summary>
        private int TongHeight()
        {
            int tongHeightSet = 0;
            try
            {
                tongHeightSet = Convert.ToInt32(((intMinTong - intMaxTong) * (jisi.dblMAT_WTH[0] - intMaxwidth)) / (intMinwidth - intMaxwidth) + intMaxTong);
            }
            catch(Exception ex)
            {
                strLogMsg = "TongHeight()메서드 Exception Message[" + ex.Message + "] ";
                log.LogErrorWrite(TASK, strLogMsg);
            }
            return tongHeightSet;
        }
        #endregion

        #region 톤수에 따른 BEEP 메서드
        /// <summary>
        /// Called repeatedly. It handles the load cell counter, then, for the current job state,
        /// the target display and the automatic pick/put triggers. Finally it stores the tong key
        /// so the next call can detect an edge.
        /// </summary>
        public void WorkBeep()
        {
            intLoadErrorCnt++;
            // The counter grows on every call. After more than four calls it is reset to 0 when
            // the load exceeds 5000, the load cell is used, the mode is auto, the tong key is "0"
            // and, during up or down, the load lies outside [weight − tolMinus, weight + tolPlus].
            if (intLoadErrorCnt > 4 && Common.dblLoadCell > 5000 && Common.bLoadCellUsed == true &&
                Common.strTongMode.Equals("A") == true && Common.strTongKey.Equals("0") == true)
            {

                if (Common.strJobState == "up" || Common.strJobState == "down")
                {
                    if (Common.dblLoadCell < jisi.intCR_INDI_T_WGT - Common.dblLoadTolMinus ||
                        Common.dblLoadCell > jisi.intCR_INDI_T_WGT + Common.dblLoadTolPlus)
                    {
                        intLoadErrorCnt = 0;
                    }
                }
            }

            if(Common.strJobState == "up")
            {
                // A placeholder location shows the waiting display. The early return also skips
                // the strPreTongKey update at the end, so a key edge seen then is still detected
                // on a later call.
                if(jisi.strUP_LOAD_LOC.Equals("0000000000"))//적재위치임시조치
                {
                    targetCr.WaitDisp();
                    return;
                }

                if ((Common.intDX <= intPickTolDxPlus && Common.intDX >= intPickTolDxMinus) &&
                    (Common.intDY <= intPickTolDyPlus && Common.intDY >= intPickTolDyMinus))
                {

                    // Automatic processing requires the height sensor to be enabled and connected,
                    // auto mode, and no pick/put report yet for this job.
                    if(Common.bDzOnOff == true && Common.bDzStat == true && Common.strTongMode.Equals("A") == true && Common.bPickPutUsed == false)
                    {
                        // The height at the tong key's change from "1" to "0" is the base for the
                        // automatic pick.
                        if (strPreTongKey.Equals("1") == true && Common.strTongKey.Equals("0") == true)
                        {
                            // On a 1→0 key edge the display is refreshed and the current height
                            // becomes the base that the lift distance is measured from.
                            NivigatorDisp();
                            intTongOnOffDz = Common.intDZ;
                            strLogMsg = "자동권상 통ON->OFF 높이[" + intTongOnOffDz + "]";
                            log.LogWrite(TASK, strLogMsg);
                        }

                        if (Common.bLoadCellUsed == true)
                        {
                            // When the load cell is used and the lift has passed intTongPickDz, a
                            // weight outside the tolerance band sets the base to 99999. For
                            // example, weight 20000 with tolerances 1000/1000 and a reading of
                            // 18500 (< 19000) blocks the trigger below until the next 1→0 edge
                            // writes a new base.
                            if (Common.intDZ - intTongOnOffDz > intTongPickDz)
                            {
                                if (Common.dblLoadCell < jisi.intCR_INDI_T_WGT - Common.dblLoadTolMinus ||
                                    Common.dblLoadCell > jisi.intCR_INDI_T_WGT + Common.dblLoadTolPlus)
                                {
                                    intTongOnOffDz = 99999;
                                }
                            }


                        }


                        if (Common.strTongKey.Equals("0") == true && intTongOnOffDz != 99999)
                        {
                            // The sent report sets Common.bPickPutUsed, so one lift sends it once.
                            if (Common.intDZ - intTongOnOffDz > intTongPickDz)
                            {
                                // For example, base 3000, intTongPickDz 500 and DZ 3600 give 600 >
                                // 500, so the pick is processed.
                                strLogMsg = "자동권상 처리 높이[" + Common.intDZ + "]";
                                log.LogWrite(TASK, strLogMsg);
                                // 권상전 자동처리
                                KeyEdit("0", true);
                            }
                        }
                    }

                    // Inside the pick window the target alternates between the two PickDisp states
                    // on each call to blink. Outside the window it stays in the steady true state.
                    if (bPickBlink == false)
                    {
                        targetCr.PickDisp(jisi.intUP_CVRING_ALW, jisi.intUP_CSW_ALW, true, jisi.intCR_INDI_T_SHT);
                        bPickBlink = true;
                    }
                    else
                    {
                        targetCr.PickDisp(jisi.intUP_CVRING_ALW, jisi.intUP_CSW_ALW, false, jisi.intCR_INDI_T_SHT);
                        bPickBlink = false;
                    }


                }
                else
                {
                    targetCr.PickDisp(jisi.intUP_CVRING_ALW, jisi.intUP_CSW_ALW, true, jisi.intCR_INDI_T_SHT);
                }
            }
            else if(Common.strJobState == "down")
            {
                if(jisi.strDOWN_LOAD_LOC.Equals("0000000000"))//적하위치임시조치
                {
                    targetCr.WaitDisp();
                    return;
                }

                if ((Common.intDX <= intPutTolDxPlus && Common.intDX >= intPutTolDxMinus) &&
                    (Common.intDY <= intPutTolDyPlus && Common.intDY >= intPutTolDyMinus))
                {

                    if (Common.bDzOnOff == true && Common.bDzStat == true && Common.strTongMode.Equals("A") == true && Common.bPickPutUsed == false)
                    {
                        // Put uses the opposite edge, 0→1, to set the base. Unlike pick, there is
                        // no load cell check here.
                        if (strPreTongKey.Equals("0") == true && Common.strTongKey.Equals("1") == true)
                        {
                            NivigatorDisp();
                            intTongOnOffDz = Common.intDZ;
                            strLogMsg = "자동권하 통OFF->ON 높이[" + intTongOnOffDz + "]";
                            log.LogWrite(TASK, strLogMsg);
                        }

                        if (Common.strTongKey.Equals("1") == true && intTongOnOffDz != 99999)
                        {
                            // Same distance test as pick, but against intTongPutDz while the key
                            // stays "1".
                            if (Common.intDZ - intTongOnOffDz > intTongPutDz) 
                            {
                                strLogMsg = "자동권하 처리 높이[" + Common.intDZ + "]";
                                log.LogWrite(TASK, strLogMsg);
                                // 권하전 자동처리
                                KeyEdit("1", true);
                            }
                        }
                    }
                    // Put target blinks inside the window the same way as pick, and stays steady
                    // outside it.
                    if (bPutBlink == false)
                    {
                        targetCr.PutDisp(jisi.intDOWN_CVRING_ALW, jisi.intDOWN_CSW_ALW, true);
                        bPutBlink = true;
                    }
                    else
                    {
                        targetCr.PutDisp(jisi.intDOWN_CVRING_ALW, jisi.intDOWN_CSW_ALW, false);
                        bPutBlink = false;
                    }
                }
                else
                {
                    targetCr.PutDisp(jisi.intDOWN_CVRING_ALW, jisi.intDOWN_CSW_ALW, true);
                }
            }
            else if(Common.strJobState == "R?")
            {
                // The ready state shows the up (pick) target.
                targetCr.ReadyDisp(jisi.intUP_CVRING_ALW, jisi.intUP_CSW_ALW, true);
            }
            else
            {
                targetCr.WaitDisp();
            }

            // Remembers this call's key so the next call can detect the 1→0 or 0→1 edge.
            strPreTongKey = Common.strTongKey;
        }
        #endregion

        #region 항만반출입-충돌방지구역을 체크하여 장비에 신호를 전달하는 메서드(1003공단 한정)
        /// <summary>
        /// Sets the five controller signals from the zones whose code has "PU" at positions 2 and
        /// 3: stop inside a zone, slow down in the offset band on the open side of an "R" or "L"
        /// zone, normal otherwise; then sends the seven flags to the anti-collision PLC.
        /// </summary>
        public void CheckImpactZone()
        {
            Int32 i = 0;
            string strLoadLoc = "";
            string strIrZoneNm = "";

            // Outside up and down, eight spaces stand in so the Substring(2, 2) below does not run
            // past the end. Up and down locations need at least four characters.
            if(Common.strJobState == "up")
                strLoadLoc = jisi.strUP_LOAD_LOC;
            else if(Common.strJobState == "down")
                strLoadLoc = jisi.strDOWN_LOAD_LOC;
            else
                strLoadLoc = "        ";


            if ("PU" == strLoadLoc.Substring(2, 2))
            {
                m_nIR_gbn = 4;
                strIrZoneNm = strLoadLoc;
            }

            i = SeekMachineZone(strIrZoneNm);

            // 정지구간안에 들어와 있는지 체크 
            Int32 j = 0;
            Int32 k = 0;
            // Only zones whose code has "PU" at positions 2–3 are tested. The first zone that
            // matches a stop or slow band ends the loop. A non-matching PU zone sets normal
            // signals, which a later zone can still override.
            for (k = 0; k < m_nYardZoneCount; k++)
            {
                if(initIn.IL_EQP_CD[k].Substring(2, 2) == "PU")
                {
                    // Stop zone: DX within the cross range and DY within the forward range, both
                    // bounds inclusive. CD1–CD3 go to 0 and the side decides CD4/CD5: "R" gives
                    // 0/1, any other side gives 1/0.
                    if ((Common.intDX >= System.Convert.ToInt32(initIn.CROSS_CRD_START[k]) && Common.intDX <= System.Convert.ToInt32(initIn.CROSS_CRD_END[k])) &&
                        (Common.intDY >= System.Convert.ToInt32(initIn.FORWARD_CRD_START[k]) && Common.intDY <= System.Convert.ToInt32(initIn.FORWARD_CRD_END[k])))
                    {
                        Common.strPlcCD1 = "0";
                        Common.strPlcCD2 = "0";
                        Common.strPlcCD3 = "0";
                        Common.strPlcCD4 = "0";
                        Common.strPlcCD5 = "0";

                        if (initIn.IL_SIDE[k] == "R")
                        {
                            Common.strPlcCD4 = "0";
                            Common.strPlcCD5 = "1";
                        }
                        else
                        {
                            Common.strPlcCD4 = "1";
                            Common.strPlcCD5 = "0";
                        }
                        j = 1;
                        i = k;

                        // Zones coded "PUP5" at positions 2–5 always get CD4/CD5 as 0/1, whatever
                        // their side.
                        if (initIn.IL_EQP_CD[k].Substring(2, 4) == "PUP5") // 2015.06.05
                        {
                            Common.strPlcCD4 = "0";
                            Common.strPlcCD5 = "1";
                            i = 1;
                        }
                        Common.strPlcCDPlace = "정지구간";
                        Common.strPlcCDLog = initIn.IL_EQP_CD[k] + " 정지구간 " + initIn.CROSS_CRD_START[k] + "~" + initIn.CROSS_CRD_END[k] + " 진입 (위치:" + Common.intDX + "," + Common.intDY + ")";
                        break;
                    }
                    else if (((Common.intDX > System.Convert.ToInt32(initIn.CROSS_CRD_START[k]) - System.Convert.ToInt32(initIn.CROSS_CRD_OFFSET[k])) &&
                        (Common.intDX < System.Convert.ToInt32(initIn.CROSS_CRD_START[k]))) &&
                        ((Common.intDY > System.Convert.ToInt32(initIn.FORWARD_CRD_START[k]) - System.Convert.ToInt32(initIn.FORWARD_CRD_OFFSET[k])) &&
                        (Common.intDY < System.Convert.ToInt32(initIn.FORWARD_CRD_END[k]) + System.Convert.ToInt32(initIn.FORWARD_CRD_OFFSET[k]))) && (initIn.IL_SIDE[k] == "R"))
                    {
                        // Slow band for an "R" zone lies just before its cross start, with every
                        // bound strict. For start 10000 and offset 2000, DX must be 8001–9999. DY
                        // must fall within the forward range widened by its offset. This band sets
                        // CD3.
                        Common.strPlcCD1 = "0";
                        Common.strPlcCD2 = "0";
                        Common.strPlcCD3 = "1";
                        Common.strPlcCD4 = "0";
                        Common.strPlcCD5 = "0";
                        j = 1;
                        i = k;

                        Common.strPlcCDPlace = "감속구간";
                        Common.strPlcCDLog = initIn.IL_EQP_CD[k] + " L감속구간 " + (System.Convert.ToInt32(initIn.CROSS_CRD_START[k]) - System.Convert.ToInt32(initIn.CROSS_CRD_OFFSET[k])) + "~" + initIn.CROSS_CRD_START[k] + " 진입 (위치:" + Common.intDX + "," + Common.intDY + ")";
                        break;
                    }
                    else if (((Common.intDX < System.Convert.ToInt32(initIn.CROSS_CRD_END[k]) + System.Convert.ToInt32(initIn.CROSS_CRD_OFFSET[k])) &&
                        (Common.intDX > System.Convert.ToInt32(initIn.CROSS_CRD_END[k]))) &&
                        ((Common.intDY > System.Convert.ToInt32(initIn.FORWARD_CRD_START[k]) - System.Convert.ToInt32(initIn.FORWARD_CRD_OFFSET[k])) &&
                        (Common.intDY < System.Convert.ToInt32(initIn.FORWARD_CRD_END[k]) + System.Convert.ToInt32(initIn.FORWARD_CRD_OFFSET[k]))) && (initIn.IL_SIDE[k] == "L"))
                    {
                        // Slow band for an "L" zone lies just past its cross end, for example end
                        // 20000 and offset 2000 gives DX 20001–21999. This band sets CD2.
                        Common.strPlcCD1 = "0";
                        Common.strPlcCD2 = "1";
                        Common.strPlcCD3 = "0";
                        Common.strPlcCD4 = "0";
                        Common.strPlcCD5 = "0";

                        j = 1;
                        i = k;
                        Common.strPlcCDPlace = "감속구간";
                        Common.strPlcCDLog = initIn.IL_EQP_CD[k] + " R감속구간 " + initIn.CROSS_CRD_END[k] + "~" + (System.Convert.ToInt32(initIn.CROSS_CRD_END[k]) + System.Convert.ToInt32(initIn.CROSS_CRD_OFFSET[k])) + " 진입 (위치:" + Common.intDX + "," + Common.intDY + ")";
                        break;
                    }
                    else
                    {
                        // Normal signal is CD1 = 1 with all others 0.
                        Common.strPlcCD1 = "1";
                        Common.strPlcCD2 = "0";
                        Common.strPlcCD3 = "0";
                        Common.strPlcCD4 = "0";
                        Common.strPlcCD5 = "0";

                        Common.strPlcCDPlace = "정상구간";
                        Common.strPlcCDLog = "정상구간 진입 (위치:" + Common.intDX + "," + Common.intDY + ")";
                    }
                }
            }

            // j is 1 only after a stop or slow match. If the job's location is a PU code and the
            // zone status is "L", all five signals are zeroed. Otherwise CD1 is cleared and voice
            // 12 plays.
            if (j == 1)
            {
                if (strLoadLoc.Substring(2, 2) == "PU")
                {
                    if(initIn.IL_STATUS[i] != "L")
                    {
                        Common.strPlcCD1 = "0";

                        // The alarm counter cycles 0..4 and the voice plays only when it is 0.
                        // Staying in a zone therefore repeats the alarm every fifth call.
                        if(intAlramCount == 0)
                        {
                            vs.VoiceOutPut(12);
                        }

                        intAlramCount++;
                        if(intAlramCount > 4)
                        {
                            intAlramCount = 0;
                        }
                    }
                    else
                    {
                        Common.strPlcCD1 = "0";
                        Common.strPlcCD2 = "0";
                        Common.strPlcCD3 = "0";
                        Common.strPlcCD4 = "0";
                        Common.strPlcCD5 = "0";
                    }
                }
                else
                {
                    Common.strPlcCD1 = "0";

                    if (intAlramCount == 0)
                    {
                        vs.VoiceOutPut(12);
                    }

                    intAlramCount++;
                    if (intAlramCount > 4)
                    {
                        intAlramCount = 0;
                    }
                }
            }
            else
            {
                // With no match the signals return to normal and the alarm counter resets, so the
                // next entry alarms immediately.
                Common.strPlcCD1 = "1";
                Common.strPlcCD2 = "0";
                Common.strPlcCD3 = "0";
                Common.strPlcCD4 = "0";
                Common.strPlcCD5 = "0";
                intAlramCount = 0;
            }
            // CD0 and CD6 are not set here and are sent as Common already holds them. The seven
            // values are joined in order into one string.
            PlcCDSend(Common.strPlcCD0 + Common.strPlcCD1 + Common.strPlcCD2 + Common.strPlcCD3 + Common.strPlcCD4 + Common.strPlcCD5 + Common.strPlcCD6);
        }

        /// <summary>
        /// Chooses a zone and m_nIR_gbn from the current job location. In up or wait state it can
        /// fall back to the previous down job (BeforeDnJob). It then sends on or off through
        /// OnOffTcEdit depending on whether the crane is within the zone widened by its offsets.
        /// m_nIR_gbn becomes −1 and the method returns when no zone applies.
        /// </summary>
        private void CheckIrYardZone()
        {
            Int32 i = 0;
            string strLoadLoc = "";
            string strIrZoneNm = "";
            int intRet = 0;

            if(Common.strJobState == "up")
                strLoadLoc = jisi.strUP_LOAD_LOC;
            else if(Common.strJobState == "down")
                strLoadLoc = jisi.strDOWN_LOAD_LOC;
            else
                strLoadLoc = "        ";

            // DAPU02 and DART02 both map to the zone name "DAPU02" with m_nIR_gbn 0. DAPU01 uses
            // m_nIR_gbn 1 and the full location as the name. The six-character Substring needs at
            // least six characters, which the eight-space default meets.
            if ("DAPU02" == strLoadLoc.Substring(0, 6) || "DART02" == strLoadLoc.Substring(0, 6))
            {
                m_nIR_gbn = 0;
                strIrZoneNm = "DAPU02";

            }
            else if ("DAPU01" == strLoadLoc.Substring(0, 6))
            {
                m_nIR_gbn = 1;
                strIrZoneNm = strLoadLoc;
            }
            else if (Common.strJobState == "up" || Common.strJobState == "wait")
            {
                // After a down job into a DAPU zone, that zone stays tracked until the new up
                // location is in the same family. BeforeDnJob must also hold at least six
                // characters.
                if ("DAPU02" == BeforeDnJob.Substring(0, 6) && "DAPU02" != jisi.strUP_LOAD_LOC.Substring(0, 6) && "DART02" != jisi.strUP_LOAD_LOC.Substring(0, 6))
                {
                    strIrZoneNm = BeforeDnJob;
                    m_nIR_gbn = 0;
                }
                else if ("DAPU01" == BeforeDnJob.Substring(0, 6) && "DAPU01" != jisi.strUP_LOAD_LOC.Substring(0, 6))
                {
                    strIrZoneNm = BeforeDnJob;
                    m_nIR_gbn = 1;
                }
                else
                {
                    m_nIR_gbn = -1;
                    return;
                }
            }
            else if (Common.strJobState == "down")
            {
                // When the put location is not a DAPU zone, the pick location of the same
                // instruction decides the zone.
                if ("DAPU02" == jisi.strUP_LOAD_LOC.Substring(0, 6) || "DART02" == jisi.strUP_LOAD_LOC.Substring(0, 6))
                {
                    m_nIR_gbn = 0;
                    strIrZoneNm = "DAPU02";
                }
                else if ("DAPU01" == jisi.strUP_LOAD_LOC.Substring(0, 6))
                {
                    m_nIR_gbn = 1;
                    strIrZoneNm = jisi.strUP_LOAD_LOC;
                }
                else
                {
                    m_nIR_gbn = -1;
                    return;
                }
            }
            else
            {
                m_nIR_gbn = -1;
                return;
            }
            i = SeekMachineZone(strIrZoneNm);

            // −1 means no zone was found. The method stops with m_nIR_gbn left as set above.
            if (i == -1)
            {
                return;
            }

            Int32 j = 0;

            // Inside means strictly within the zone widened by its offset on every side. For start
            // 10000, end 20000 and offset 1000, DX 9001–20999 counts.
            if (Common.intDX > System.Convert.ToInt32(initIn.CROSS_CRD_START[i]) - System.Convert.ToInt32(initIn.CROSS_CRD_OFFSET[i]) &&
                Common.intDX < System.Convert.ToInt32(initIn.CROSS_CRD_END[i]) + System.Convert.ToInt32(initIn.CROSS_CRD_OFFSET[i]) &&
                Common.intDY > System.Convert.ToInt32(initIn.FORWARD_CRD_START[i]) - System.Convert.ToInt32(initIn.FORWARD_CRD_OFFSET[i]) &&
                Common.intDY < System.Convert.ToInt32(initIn.FORWARD_CRD_END[i]) + System.Convert.ToInt32(initIn.FORWARD_CRD_OFFSET[i]))
            {
                j = 1;
            }
            else
            {
                j = 0;
            }


            if (j == 1)
            {
                // Inside and status not already "L": send code 1. Only results equal to 1 are
                // counted, and sending stops after three of them. intRet starts at 0, so skipped
                // sends are not counted. Resetting the out counter lets a later exit send again.
                if(initIn.IL_STATUS[i]!= "L")
                {
                    if(intILSendIncount[i] <3)
                        intRet = OnOffTcEdit(i, 1, m_nIR_gbn);
                    if (intRet == 1)
                        intILSendIncount[i] += 1;
                }

                intILSendOutcount[i] = 0;
            }
            else
            {
                // Outside and status not already "R": send code 2, with the same three-success
                // limit. The in counter is reset for the next entry.
                if (initIn.IL_STATUS[i] != "R")
                {
                    if (intILSendOutcount[i] < 3)
                        intRet = OnOffTcEdit(i, 2, m_nIR_gbn);
                    if (intRet == 1)
                        intILSendOutcount[i] += 1;
                }

                intILSendIncount[i] = 0;
            }
        }
        #endregion


        /// <summary>
        /// Runs a test action chosen by the text box. "3" and "4" move the shared coordinates onto
        /// the pick or put target so the display and trigger logic see the crane there. "5" plays
        /// voice 1. "9" opens CommStat for this form. "1" and "2" do nothing.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            string inputkey = textBox1.Text;

            switch (inputkey)
            {
                case "1":
                    break;
                case "2":
                    break;
                case "3":
                    Common.intDX = jisi.intUP_CVRING_ALW;
                    Common.intDY = jisi.intUP_CSW_ALW;
                    Common.intDZ = jisi.intUP_HEIT;
                    break;
                case "4":
                    Common.intDX = jisi.intDOWN_CVRING_ALW;
                    Common.intDY = jisi.intDOWN_CSW_ALW;
                    Common.intDZ = jisi.intDOWN_HEIT;
                    break;
                case "5":
                    vs.VoiceOutPut(1);
                    break;
                case "9":
                    Form commStat = new CommStat(this);
                    commStat.Show();
                    break;

                default:
                    // The label shows the hex literal 026C converted to decimal.
                    Common.intDZ = -1234;
                    String strHex2 = String.Format("{0:0000#}", Common.intDZ);
                    lbl_Soft_LOCATION_NOW.Text = String.Format("{0:#0}", Convert.ToInt32("026C", 16));
                    // "{0:0000#}" formats −1234 as "-01234" (six characters). Taking the last five
                    // from index 1 leaves "01234", so the message drops the sign.
                    strHex2 = strHex2.Substring((strHex2.Length - 5), 5);
                    MessageBox.Show(strHex2);
                    break;
            }
        }
    }
}
