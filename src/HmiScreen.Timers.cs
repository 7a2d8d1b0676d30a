/*
 * Runs the screen's startup configuration and its periodic work. Req_Init_Info fetches the crane's
 * settings and copies connection endpoints into fields and scale limits and directions into
 * Common. It sets bCraneInitFlag only after all of that succeeds. timer1 watches the DX, DY and DZ
 * links through counters it increments each tick; once the server link is up and setup has
 * finished, it also sends the crane position and checks zones. timer3 restarts every link whose
 * status flag is false, timer2 refreshes the clock and displays, and timer4 polls the height PLC.
 * The remaining methods turn Common.strJobState and the job fields into label colours, target
 * text, move start times and interlock state.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace CLTS
{
    public partial class HmiScreen
    {
        #region 크레인 초기화 정보 요구
        /// <summary>
        /// Asks the init server at the configured InitIP for this crane's settings. A failed
        /// request returns at once, and an empty crane name returns after setting the title. In
        /// both cases bCraneInitFlag is left as it was, so timer1 keeps skipping position sends
        /// until a later call succeeds.
        /// </summary>
        private void Req_Init_Info()
        {
            string strInitIP = Properties.Settings.Default.InitIP;

            if (initIn.Req_InitInfo(strInitIP))
            {
                btnINIT_INFO.BackColor = Color.LawnGreen;
            }
            else
            {
                btnINIT_INFO.BackColor = Color.DarkOrange;
                return;
            }

            if (initIn.CR_NAME != "")
            {
                // CR_NAME needs at least six characters: characters 5 and 6 become the short name
                // used in the title and in strCraneName, and a shorter name throws here.
                lblTitle.Text = initIn.CR_NAME.Substring(4, 2) + " 후판 슬라브 Crane 차상국 화면";
            }
            else
            {
                lblTitle.Text = "후판 슬라브 Crane 차상국 화면";
                return;
            }

            strServerIP    = initIn.L2_IP;
            // Each port and limit is parsed with Convert, so a non-numeric value throws and stops
            // setup part way, keeping the fields already assigned.
            intServerPort  = Convert.ToInt32(initIn.L2_PORT);
            strGateWayIP   = initIn.GW_IP;
            intDxPort      = Convert.ToInt32(initIn.GW_DX_PORT);
            intDyPort      = Convert.ToInt32(initIn.GW_DY1_PORT);
            intDzPort      = Convert.ToInt32(initIn.GW_DZ1_PORT);
            strPlcIP       = initIn.GW_HEIGHT_PLC_IP;
            intPlcPort     = Convert.ToInt32(initIn.GW_HEIGHT_PLC_PORT);
            strCraneNo     = initIn.CR_NAME;
            strCraneName   = strCraneNo.Substring(4, 2);
            strPlcCDIP     = initIn.GW_PLC_CD_IP;
            intPlcCDPort   = Convert.ToInt32(initIn.GW_PLC_CD_PORT);

            TimeSet(initIn.strDate, initIn.strTime);

            //높이 PLC 미사용시 관련 화면 숨김
            if (initIn.GW_HEIGHT_PLC != "1")
            {
                // Any GW_HEIGHT_PLC value other than "1" hides the height PLC panel and its
                // buttons.
                pnlPlc.Visible      = false;
                btnModAuto.Visible  = false;
                btnModCha.Visible   = false;
                btnPLC.Visible      = false;
            }

            // Both directions come from CRN_OP_DIR; EquipDisp reads strCraneDir for X and
            // strCabinDir for Y.
            Common.strCraneDir        = initIn.CRN_OP_DIR;
            Common.strCabinDir        = initIn.CRN_OP_DIR;
            Common.strLaserXDir       = initIn.CRN_CVRING_INDEC_TP;
            Common.strLaserYDir       = initIn.CRN_CSW_INDEC_TP;
            // These maxima are the divisors EquipDisp scales by; a 0 makes its scaling fail and
            // fall back to the margin position.
            Common.intMaxDX           = Convert.ToInt32(initIn.MAX_CROSS_CRD);
            Common.intMaxDY           = Convert.ToInt32(initIn.MAX_FORWARD_CRD);
            Common.intLaserXRevision  = Convert.ToInt32(initIn.CVRING_REVISE);
            Common.intLaserYRevision  = Convert.ToInt32(initIn.CSW_REVISE);
            Common.intLaserZRevision  = Convert.ToInt32(initIn.HEIT_REVISE);

            // A height factor of 0 keeps the existing Common.dblDZcal.
            if (Convert.ToDouble(initIn.GW_HEIGHT_NUM) != 0)
            {
                Common.dblDZcal = Convert.ToDouble(initIn.GW_HEIGHT_NUM);
            }

            Common.strDxtype = initIn.GW_DX_TYPE;
            Common.strDyType = initIn.GW_DY1_TYPE;
            Common.strPlcCD0 = initIn.ALARM_SOUND;

            // An ALARM_SOUND of "0" labels the button as ON, and any other value as OFF.
            if (Common.strPlcCD0 == "0")
            {
                btnModPLCCD.Text = "충돌방지ON";
            }
            else
            {
                btnModPLCCD.Text = "충돌방지OFF";
            }

            // Number of interlock entries; SeekMachineZone searches only this many.
            m_nYardZoneCount = initIn.ILNum;

            // Invoke runs CraneInfoSet on the UI thread and waits for it to finish before the
            // event message is shown.
            this.Invoke(new MethodInvoker(delegate
            {
                CraneInfoSet();
            }));

            log.EventMsg("1002");
            msgSet(Common.EventMsg1, "S");

            // Set last, so timer1 starts position sends and zone checks only after every setting
            // above is in place.
            bCraneInitFlag = true;
        }
        #endregion

        #region 날짜/시간 문자열
        /// <summary>
        /// Compact 14-digit stamp from year to second, the form stored as a move start time.
        /// </summary>
        public string DateTimeToString()
        {
            string strDateTime = string.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
            return strDateTime;
        }

        public string DateToString()
        {
            string strDate = string.Format("{0:yyyy}", DateTime.Now) + "/"
                           + string.Format("{0:MM}", DateTime.Now) + "/"
                           + string.Format("{0:dd}", DateTime.Now);
            return strDate;
        }

        public string TimeToString()
        {
            string strTime = string.Format("{0:HH:mm:ss}", DateTime.Now);
            return strTime;
        }
        #endregion

        #region 메시지 표시
        /// <summary>
        /// Moves onto the UI thread and stamps the message with the current time. Place "L" writes
        /// the local label and "S" the server label; any other value changes nothing.
        /// </summary>
        private void msgSet(string msg, string setPlcae)
        {
            this.Invoke(new MethodInvoker(delegate
            {
                if (setPlcae == "L")
                {
                    Local_Msg.Text = "[" + TimeToString() + "] " + msg;
                }
                else if (setPlcae == "S")
                {
                    Sever_Msg.Text = "[" + TimeToString() + "] " + msg;
                }
            }));
        }

        /// <summary>
        /// Like the two-argument form, but shows Common.EventMsg1 as it reads when the delegate
        /// runs on the UI thread.
        /// </summary>
        private void msgSet(string setPlcae)
        {
            this.Invoke(new MethodInvoker(delegate
            {
                if (setPlcae == "L")
                {
                    Local_Msg.Text = "[" + TimeToString() + "] " + Common.EventMsg1;
                }
                else if (setPlcae == "S")
                {
                    Sever_Msg.Text = "[" + TimeToString() + "] " + Common.EventMsg1;
                }
            }));
        }
        #endregion

        #region 타이머 - 통신상태 점검 및 위치 전송
        /// <summary>
        /// Runs the link watchdog and, on every second tick, the position work. A counter above its
        /// limit marks that link down; otherwise the tick increments the counter and marks the link
        /// up. A log line is written only when the state changes. Example: a DX counter that
        /// reaches 5 makes the next tick log the failure and set bDxStat false, which timer3 then
        /// acts on.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                string strMsg   = "";
                // Six-digit zero-padded coordinates for the log lines, such as 012345.
                string strDX    = string.Format("{0:000000}", Common.intDX);
                string strDY    = string.Format("{0:000000}", Common.intDY);
                string strRcvDX = string.Format("{0:000000}", Common.intRecvDX);
                string strRcvDY = string.Format("{0:000000}", Common.intRecvDY);

                //DX 통신상태
                if (Common.intDxRcvCnt > 4)
                {
                    if (Common.bDxStat)
                    {
                        strMsg = "DX 통신 비정상: 계산좌표[" + strDX + ", " + strDY + "], 센서좌표[" + strRcvDX + ", " + strRcvDY + "]";
                        log.LogWrite(TASK, strMsg);
                    }
                    Common.bDxStat = false;
                }
                else
                {
                    if (!Common.bDxStat)
                    {
                        strMsg = "DX 통신   정상: 계산좌표[" + strDX + ", " + strDY + "], 센서좌표[" + strRcvDX + ", " + strRcvDY + "]";
                        log.LogWrite(TASK, strMsg);
                    }
                    Common.intDxRcvCnt++;
                    Common.bDxStat = true;
                }

                //DY 통신상태
                if (Common.intDyRcvCnt > 4)
                {
                    if (Common.bDyStat)
                    {
                        strMsg = "DY 통신 비정상: 계산좌표[" + strDX + ", " + strDY + "], 센서좌표[" + strRcvDX + ", " + strRcvDY + "]";
                        log.LogWrite(TASK, strMsg);
                    }
                    Common.bDyStat = false;
                }
                else
                {
                    if (!Common.bDyStat)
                    {
                        strMsg = "DY 통신   정상: 계산좌표[" + strDX + ", " + strDY + "], 센서좌표[" + strRcvDX + ", " + strRcvDY + "]";
                        log.LogWrite(TASK, strMsg);
                    }
                    Common.intDyRcvCnt++;
                    Common.bDyStat = true;
                }

                //DZ 통신상태
                if (Common.intDzRcvCnt > 6)
                {
                    // DZ allows a higher count than DX and DY: it goes down only once its counter
                    // exceeds 6, and no log line is written.
                    Common.bDzStat = false;
                }
                else
                {
                    Common.intDzRcvCnt++;
                    Common.bDzStat = true;
                }

                // With no DZ port configured, the height request is not sent.
                if (intDzPort != 0)
                {
                    DzSend("\u0002010000101C00002000001\u0003B");
                }

                // Without the server link, the tick stops here and skips the beep, the position
                // send and the log cleanup.
                if (!Common.bTcpStat)
                {
                    return;
                }

                WorkBeep();

                if (bCraneInitFlag)
                {
                    // intPosiCnt limits position sends to every second tick, and intCheckCnt
                    // counts those sends. With interlocks enabled, the yard zone check therefore
                    // runs on every sixth tick.
                    intPosiCnt++;
                    if (intPosiCnt >= 2)
                    {
                        if (initIn.IL_YN == "Y")
                        {
                            intCheckCnt++;
                            if (intCheckCnt >= 3)
                            {
                                CheckIrYardZone();
                                intCheckCnt = 0;
                            }
                        }

                        CranePosiSend();
                        CheckImpactZone();
                        intPosiCnt = 0;
                    }
                }

                //로그 삭제
                intLogDelCnt++;
                // Old logs are deleted once every intLogDelMax + 1 ticks.
                if (intLogDelCnt > intLogDelMax)
                {
                    log.LogDel(-30);
                    intLogDelCnt = 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown in the local message line, and the timer is still
                // re-enabled below.
                msgSet(ex.ToString(), "L");
            }

            timer1.Enabled = true;
        }
        #endregion

        #region 타이머 - 화면 표시
        /// <summary>
        /// The timer is kept off while the clock, crane status and navigator are redrawn, and is
        /// enabled again afterwards.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;

            lblTimer.Text = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString();
            CrStatDisp();
            NivigatorDisp();

            timer2.Enabled = true;
        }
        #endregion

        #region 타이머 - 소켓 재연결
        /// <summary>
        /// Each link whose status flag is false is closed, given 100 ms, then started again on its
        /// configured endpoint. The sleeps block the tick's thread, so with all five links down one
        /// tick takes about 500 ms, and the timer stays off meanwhile.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            timer3.Enabled = false;

            if (!Common.bTcpStat)
            {
                SerSs.SocketClose();
                Thread.Sleep(100);
                SerSs.Start(strServerIP, intServerPort);
            }

            if (!Common.bDxStat)
            {
                GxSs.SocketClose();
                Thread.Sleep(100);
                GxSs.Start(strGateWayIP, intDxPort);
            }

            if (!Common.bDyStat)
            {
                GySs.SocketClose();
                Thread.Sleep(100);
                GySs.Start(strGateWayIP, intDyPort);
            }

            if (!Common.bDzStat)
            {
                GzSs.SocketClose();
                Thread.Sleep(100);
                GzSs.Start(strGateWayIP, intDzPort);
            }

            if (!Common.bSbPlcStat)
            {
                PlcSs.SocketClose();
                Thread.Sleep(100);
                PlcSs.Start(strPlcIP, intPlcPort);
            }

            timer3.Enabled = true;
        }
        #endregion

        #region 작업상태 색상 표시
        /// <summary>
        /// "up" highlights the up label and "down" the down label; the other one turns white.
        /// </summary>
        private void Set_LogicAddress_Color()
        {
            // The colours are applied through Invoke, so callers need not be on the UI thread.
            this.Invoke(new MethodInvoker(delegate
            {
                if (Common.strJobState == "up")
                {
                    lbl_NOW_JOB_UP.BackColor   = Color.Yellow;
                    lbl_NOW_JOB_DOWN.BackColor = Color.White;
                }
                else if (Common.strJobState == "down")
                {
                    lbl_NOW_JOB_UP.BackColor   = Color.White;
                    lbl_NOW_JOB_DOWN.BackColor = Color.Yellow;
                }
                else
                {
                    lbl_NOW_JOB_UP.BackColor   = Color.White;
                    lbl_NOW_JOB_DOWN.BackColor = Color.White;
                }
            }));
        }
        #endregion

        #region 목표위치 표시
        /// <summary>
        /// Shows the up or down target as the stored value divided by 1000 with two decimals: 12340
        /// shows 12.34 and 500 shows 0.50. Any other job state leaves the labels unchanged.
        /// </summary>
        private void DisplayCraneLocation()
        {
            if (Common.strJobState == "up")
            {
                lbl_CRANE_LOCATION_TARGET_DX.Text = string.Format("{0:#0.#0}", Convert.ToDouble(jisi.intUP_CVRING_ALW) / 1000);
                lbl_CRANE_LOCATION_TARGET_DY.Text = string.Format("{0:#0.#0}", Convert.ToDouble(jisi.intUP_CSW_ALW) / 1000);
                lbl_CRANE_LOCATION_TARGET_DZ.Text = string.Format("{0:#0.#0}", Convert.ToDouble(jisi.intUP_HEIT) / 1000);
            }
            else if (Common.strJobState == "down")
            {
                lbl_CRANE_LOCATION_TARGET_DX.Text = string.Format("{0:#0.#0}", Convert.ToDouble(jisi.intDOWN_CVRING_ALW) / 1000);
                lbl_CRANE_LOCATION_TARGET_DY.Text = string.Format("{0:#0.#0}", Convert.ToDouble(jisi.intDOWN_CSW_ALW) / 1000);
                lbl_CRANE_LOCATION_TARGET_DZ.Text = string.Format("{0:#0.#0}", Convert.ToDouble(jisi.intDOWN_HEIT) / 1000);
            }
        }
        #endregion

        #region 이동시간 변수 초기화
        /// <summary>
        /// Empties the move timestamps so SetCraneMoveTime can record new start times.
        /// </summary>
        private void ClearVarList()
        {
            OHC_UP_LOC_MOVE_ED_DT   = "";
            OHC_UP_LOC_MOVE_ST_DT   = "";
            OHC_DOWN_LOC_MOVE_ED_DT = "";
            OHC_DOWN_LOC_MOVE_ST_DT = "";
        }
        #endregion

        #region 이동 시작시간 설정
        /// <summary>
        /// Records, once per phase, the first moment the crane is further than the tolerance from
        /// intResultDx or intResultDy. A stamp already set is kept until ClearVarList empties it.
        /// Example: with tolerance 100 and result DX 5000, a current DX of 5150 counts as moved.
        /// </summary>
        private void SetCraneMoveTime()
        {
            bool bMoved = Math.Abs(intResultDx - Common.intDX) > intResultDxTol
                       || Math.Abs(intResultDy - Common.intDY) > intResultDyTol;

            if (Common.strJobState == "up")
            {
                if (OHC_UP_LOC_MOVE_ST_DT == "" && bMoved)
                {
                    OHC_UP_LOC_MOVE_ST_DT = DateTimeToString();
                }
            }
            else if (Common.strJobState == "down")
            {
                if (OHC_DOWN_LOC_MOVE_ST_DT == "" && bMoved)
                {
                    OHC_DOWN_LOC_MOVE_ST_DT = DateTimeToString();
                }
            }
        }
        #endregion

        #region 인터록 상태 표시
        /// <summary>
        /// Colours the pick or car interlock label for the zone of the current phase's load
        /// location. SeekMachineZone must run first, because it sets mach_gbn, which picks the
        /// label. Statuses other than "L" and "R" leave the label unchanged.
        /// </summary>
        private void SetIrState()
        {
            string strLoadLoc = jisi.strUP_LOAD_LOC;

            if (Common.strJobState == "down")
            {
                strLoadLoc = jisi.strDOWN_LOAD_LOC;
            }

            int intZone = SeekMachineZone(strLoadLoc);
            if (intZone == -1)
            {
                return;
            }

            if (mach_gbn == 0)
            {
                if (initIn.IL_STATUS[intZone] == "L")
                {
                    lbl_IL_Pick.BackColor = Color.LawnGreen;
                    if (initIn.IL_SIDE[intZone] == "L")
                    {
                        lbl_IL_Pick.Text = "L 설정";
                    }
                    if (initIn.IL_SIDE[intZone] == "R")
                    {
                        lbl_IL_Pick.Text = "R 설정";
                    }
                }

                if (initIn.IL_STATUS[intZone] == "R")
                {
                    lbl_IL_Pick.BackColor = Color.DarkOrange;
                    if (initIn.IL_SIDE[intZone] == "L")
                    {
                        lbl_IL_Pick.Text = "L 해제";
                    }
                    if (initIn.IL_SIDE[intZone] == "R")
                    {
                        lbl_IL_Pick.Text = "R 해제";
                    }
                }
            }

            if (mach_gbn == 1)
            {
                if (initIn.IL_STATUS[intZone] == "L")
                {
                    lbl_IL_Car.BackColor = Color.LawnGreen;
                    lbl_IL_Car.Text = "설정";
                }

                if (initIn.IL_STATUS[intZone] == "R")
                {
                    lbl_IL_Car.BackColor = Color.DarkOrange;
                    lbl_IL_Car.Text = "해제";
                }
            }
        }
        #endregion

        #region 설비구역 검색
        /// <summary>
        /// Returns the index of the first interlock entry whose first six characters match addr's,
        /// or -1 when there are no entries, addr is empty or nothing matches. mach_gbn is set from
        /// the prefix before the search, even when -1 is returned. A non-empty addr, or an entry,
        /// shorter than six characters throws in Substring.
        /// </summary>
        private int SeekMachineZone(string addr)
        {
            if (m_nYardZoneCount == 0)
            {
                return -1;
            }

            if (addr.Length == 0)
            {
                return -1;
            }

            string strZone = addr.Substring(0, 6);

            if (strZone == "DAPU02")
            {
                mach_gbn = 0;
            }
            else if (strZone == "DAPU01")
            {
                mach_gbn = 1;
            }
            else
            {
                mach_gbn = -1;
            }

            int intIdx;
            for (intIdx = 0; intIdx < m_nYardZoneCount; intIdx++)
            {
                if (initIn.IL_EQP_CD[intIdx].Substring(0, 6) == strZone)
                {
                    break;
                }
            }

            if (intIdx == m_nYardZoneCount)
            {
                return -1;
            }

            return intIdx;
        }
        #endregion

        #region "버튼/텍스트박스/콤보박스 이벤트들"

        #region 종료버튼 클릭
        private void button2_Click(object sender, EventArgs e)
        {
            log.LogWrite(TASK, "프로그램 종료");
            this.Close();
        }
        #endregion

        #region textbox1 test
        /// <summary>
        /// Test keys change Common.intDX or Common.intDY by 500 directly, so the displays and
        /// position sends pick up the change on their next tick.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            switch(e.KeyValue)
            {
                case 100:             // NumPad4
                    // 크레인이 좌측으로 이동
                    Common.intDX = Common.intDX - 500;                
                    break;

                case 102:             // NumPad6
                    // 크레인이 우측으로 이동
                    Common.intDX = Common.intDX + 500;
                    break;

                case 104:             // NumPad8
                    // 크레인이 위쪽으로 이동
                    Common.intDY = Common.intDY + 500;
                    break;

                case 98:              // NumPad2
                    // 크레인이 아래쪽으로 이동
                    Common.intDY = Common.intDY - 500;
                    break;
            }

        }
        #endregion

        #region lblTimer DoubleClick
        /// <summary>
        /// Opens a new CommStat window on every double-click, but only when EMER_STOP is "1".
        /// </summary>
        private void lblTimer_DoubleClick(object sender, EventArgs e)
        {
            if (initIn.EMER_STOP == "1")
            {
                Form csf = new CommStat(this);

                csf.Show();
            }
        }
        #endregion

        #region btnDZLASER_INFO Click - 높이값 초기화
        private void btnDZLASER_INFO_Click(object sender, EventArgs e)
        {

            // An orange button is treated as unavailable, so the reset is neither confirmed nor
            // sent.
            if (btnDZLASER_INFO.BackColor == Color.DarkOrange)
            {
                return;
            }
            DialogResult result = MessageBox.Show("높이값 '0'으로 리셋하겠습니까?", "높이값 초기화", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // The reset command goes out only after the user answers Yes.
                DzSend("\u00020100030050100\u00035");
            }
        }
        #endregion

        #region HmiScreen KeyPress
        /// <summary>
        /// Key '1' calls KeyEdit with "0" and key '2' calls it with "1"; other keys are ignored.
        /// </summary>
        private void HmiScreen_KeyPress(object sender, KeyPressEventArgs e)
        {
            char chk = e.KeyChar;
            if (chk.ToString() == "1")
            {
                KeyEdit("0", false);
                return;
            }


            if (e.KeyChar.ToString() == "2")
            {
                KeyEdit("1", false);
            }
        }
        #endregion
        #endregion "버튼/텍스트박스/콤보박스 이벤트들"

        #region 타마워 PLC 값 요구
        /// <summary>
        /// The tag is cleared first, so it is "PLC_RREQ" only on a tick that sends the request; it
        /// is set before the send, so the reply always finds it. While the PLC link is down it
        /// stays empty.
        /// </summary>
        private void timer4_Tick(object sender, EventArgs e)
        {
            m_Str_Old_Plc_Send_Id = "";
            if(Common.bSbPlcStat)
            {
                m_Str_Old_Plc_Send_Id = "PLC_RREQ";

                PlcSend("500000FF03FF000018001004010000D*000300000B");
            }
        }
        #endregion
    }
}
