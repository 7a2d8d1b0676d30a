/*
 * Handles the messages that reach the crane terminal's main form from the yard server over TCP,
 * the DX/DY/DZ gateway ports, the hoist PLC and the collision-detection PLC. The constructor
 * subscribes each handler to a static EventTrans event, so the handlers run on whatever thread
 * raises those events. Every control change is therefore wrapped in a MethodInvoker and passed to
 * Invoke so that it runs on the UI thread. Fixed-layout frames are checked with EnsureLength,
 * copied into a TcRcv* structure with Marshal.PtrToStructure, and then decoded into the matching
 * EditRcv* object. The handlers then update Common job, fault and mode state and the screen.
 * PlcRecv judges each PLC reply by m_Str_Old_Plc_Send_Id, which is set just before a send and
 * cleared after every reply it processes.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CLTS
{
    public partial class HmiScreen : Form
    {
        /// <summary>
        /// Shared buffer for the error text that each catch block builds before passing it to
        /// log.LogErrorWrite.
        /// </summary>
        string strLogMsg = "";
        string strCraneNo = "";
        string strCraneName = "";

        LogManage log = new LogManage();
        VoiceSound vs = new VoiceSound();
        /// <summary>
        /// Raw receive layouts that Marshal.PtrToStructure fills in place from the incoming bytes.
        /// Each one is reused for every frame of its kind, so it only holds the contents of the
        /// latest frame.
        /// </summary>
        TcRcvJisi tcJisi = new TcRcvJisi();
        TcRcvInit tcInit = new TcRcvInit();
        TcRcvInfo tcInfo = new TcRcvInfo();
        TcRcvStat tcStat = new TcRcvStat();
        TcRcvStatDe tcStatDe = new TcRcvStatDe();
        TcRcvOther tcOther = new TcRcvOther();
        TcRcvPlc tcSbPlc = new TcRcvPlc();
        /// <summary>
        /// Decoded forms of the receive layouts. Each handler calls TcClear and then TcEdit with
        /// the matching TcRcv* object, so no value survives from the previous message.
        /// </summary>
        EditRcvJisi jisi = new EditRcvJisi();
        EditRcvInit Init = new EditRcvInit();
        EditRcvInfo info = new EditRcvInfo();
        EditRcvStat stat = new EditRcvStat();
        EditRcvStatDe statDe = new EditRcvStatDe();
        EditRcvOther other = new EditRcvOther();
        EditRcvPlc SbPlc = new EditRcvPlc();
        InitInfo initIn = new InitInfo();
        /// <summary>
        /// Outgoing message builders. Iitialize clears most of them, and the load handler uses
        /// request to send the first request to the server.
        /// </summary>
        TcSndPickUp pick = new TcSndPickUp();
        TcSndPut put = new TcSndPut();
        TcSndJisi request = new TcSndJisi();
        TcSndFault fault = new TcSndFault();
        TcSndMode mode = new TcSndMode();
        TcSndCranePosi crposi = new TcSndCranePosi();
        TcSndOnOff onoff = new TcSndOnOff();
        TcSndOnOffDe onoffDe = new TcSndOnOffDe();
        TcSndTcStop tcstop = new TcSndTcStop();
        TcSndPlc Plc = new TcSndPlc();
        TcSndAutoPickUp auto = new TcSndAutoPickUp();
        TcSndPutTrouble trouble = new TcSndPutTrouble();
        TcSndStatRcv statRcv = new TcSndStatRcv();

        public string strAlramDirection = "";
        /// <summary>
        /// Connections to the gateway ports and the two PLCs. The load handler starts some of them
        /// only when a port is configured, and the close handler closes some of them only when a
        /// Common status flag is set.
        /// </summary>
        public DxPort GxSs = new DxPort();
        public DyPort GySs = new DyPort();
        public DzPort GzSs = new DzPort();
        public IChatPeer SerSs = new TcpYard();
        public IChatPeer PlcSs = new PlcPort();
        public IChatPeer PlcCDSs = new PlcCollisionDetection();

        /// <summary>
        /// The array sizes come from constants, but the elements are plain references. Text_Color
        /// and the display code need every slot to be assigned before they touch it.
        /// </summary>
        Label[] lblJisi = new Label[CONSTJISICNT];
        Button[] btnKey = new Button[CONSTKEYCNT];
        Label[][] lblIL = new Label[CONSTILCNT][];
        /// <summary>
        /// Indexed by the zone number that SeekMachineZone returns. A value of 1 marks the
        /// equipment in that zone as on. A zone index of 10 or more would throw, and the handler's
        /// catch would log it.
        /// </summary>
        int[] intILBool = new int[10];
        int[] intILSendIncount = new int[10];
        int[] intILSendOutcount = new int[10];

        string oldMsg = "";
        string newMsg = "";
        string m_Str_Old_Plc_Send_Id = "";  //최근 보낸 Plc id!!
        String old_mode = "";   //plc 운전모드.
        string OHC_CR_INDI_DT = "";

        /// <summary>
        /// Timestamps in yyyyMMddHHmmss form. In this file, the "U" result only sets the
        /// down-location move start, using the time at which it was processed.
        /// </summary>
        string OHC_UP_LOC_MOVE_ST_DT = "";
        string OHC_UP_LOC_MOVE_ED_DT = "";
        string OHC_DOWN_LOC_MOVE_ST_DT = "";
        string OHC_DOWN_LOC_MOVE_ED_DT = "";

        /// <summary>
        /// Holds the down-load location of the last completed unloading job. It starts as six
        /// spaces, and an empty location is replaced by six spaces again, so it is never an empty
        /// string.
        /// </summary>
        string BeforeDnJob = "      ";

        int intResultDxTol = 300;
        int intResultDyTol = 200;

        string[] strEquip = new string[] { "WB", "CT", "TC", "SE", "SD" };

        BeepSound bs = new BeepSound();
        int[] intJisiBeepSet = new int[] { 3000, 200 };
        int[] intPickPutBeepSet = new int[] { 2000, 200 };
        int[] intIpCrBeepSet = new int[] { 3200, 100 };

        string strPreTongKey = "0";

        /// <summary>
        /// Reset to 99999 each time a new loading or unloading instruction is displayed.
        /// </summary>
        int intTongOnOffDz = 99999;
        int intTongPickDz = 200;
        int intTongPutDz = 50;

        /// <summary>
        /// Registers the four receive handlers on static events, so they are called on the thread
        /// that raises each event and not on the UI thread.
        /// </summary>
        public HmiScreen()
        {
            InitializeComponent();
            EventTrans.transTcpHmi += new TransEventHandler(TcpRecv);
            EventTrans.transDxHmi += new TransEventHandler(DxRecv);
            EventTrans.transPlcHmi += new TransEventHandler(PlcRecv);
            EventTrans.transPlcCDHmi += new TransEventHandler(PlcCDRecv);
        }

        /// <summary>
        /// Sets the text colour of every job-instruction label. A slot that has not been assigned
        /// throws a NullReferenceException.
        /// </summary>
        private void Text_Color(Color color)
        {
            for (int i = 0; i < this.lblJisi.Length; i++)
            {
                this.lblJisi[i].ForeColor = color;
            }
        }

        /// <summary>
        /// Rejects a frame whose byte array is null or shorter than the unmanaged size of the
        /// target layout. For example, a 100-byte array is rejected for a layout whose
        /// Marshal.SizeOf is 120. The ArgumentException ends the caller's processing and is logged
        /// by its catch block, so the structure is never read past the end of the array.
        /// </summary>
        private static void EnsureLength(byte[] buffer, object structure)
        {
            if (buffer == null || buffer.Length < Marshal.SizeOf(structure))
            {
                throw new ArgumentException("수신 데이터 길이가 전문 길이보다 짧습니다");
            }
        }

        /// <summary>
        /// Startup sequence: request the initial information, open the connections, build the crane
        /// drawing objects, send the first job request, then start the timers. If any step throws,
        /// the steps after it are skipped (including the timer start), and only a log entry is
        /// written.
        /// </summary>
        private void HmiScreen_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = "후판슬라브 차상국 Ver121112";
                this.Text = "후판슬라브 차상국 Ver121126";
                // Req_Init_Info runs before any Start call, because the conditions below read
                // initIn.GW_HEIGHT_PLC and the configured port numbers.
                Req_Init_Info();

                SerSs.Start(strServerIP, intServerPort);
                GxSs.Start(strGateWayIP, intDxPort);
                GySs.Start(strGateWayIP, intDyPort);
                // A DZ port of 0 means no DZ gateway connection is opened.
                if (intDzPort != 0)
                {
                    GzSs.Start(strGateWayIP, intDzPort);
                }
                if (initIn.GW_HEIGHT_PLC == "1")
                {
                    PlcSs.Start(strPlcIP, intPlcPort);
                }
                // Without a collision-detection PLC port, that connection stays closed and the
                // four buttons that show and control it are hidden.
                if (intPlcCDPort != 0)
                {
                    PlcCDSs.Start(strPlcCDIP, intPlcCDPort);
                }
                else
                {
                    btnPLCCD.Visible = false;
                    btnPLCCDState.Visible = false;
                    btnPLCCDCommand.Visible = false;
                    btnModPLCCD.Visible = false;
                }
                log.LogWrite(TASK, this.Text + "프로그램 시작");

                // Fixed screen limits that the display code reads. They are set before
                // ControlCreate and Iitialize build and clear the controls.
                Common.strCraneNo = initIn.CR_NAME;
                intMaxTong = 0;
                intMinTong = 245;
                intMaxwidth = 2090;
                intMinwidth = 600;
                intVision = 225;
                ControlCreate();
                Iitialize();

                targetCr = new LocationDisp(pnlCrane, imageList2);
                iCr1 = new ImpactCrane(pnlCrane);
                iCr2 = new ImpactCrane(pnlCrane);

                targetCr.CreateControl();
                // The two crane figures are created at offsets 0 and 712 inside the same panel,
                // and both start hidden.
                iCr1.CraneCreate(0);
                iCr2.CraneCreate(712);
                iCr1.CraneVisible(false);
                iCr2.CraneVisible(false);

                crDisp = new CraneDisp(pnlCrane, imageList2);
                // The first outgoing message is a cleared job request that JisiTcEdit edits with 5
                // before it is sent to the yard server.
                request.TcClear();
                this.JisiTcEdit(5);
                this.TcpSend(request.TcEdit());

                
                timer1.Interval = 500;//0.5초
                timer1.Enabled = true;
                timer2.Interval = 200;//0.2초
                timer2.Enabled = true;
                // timer3 is given its interval but left disabled. timer4 is started here, and
                // PlcRecv enables it again after each PLC reply it processes.
                timer3.Interval = 3000;
                timer3.Enabled = false;
                timer4.Interval = 1500;
                timer4.Enabled = true;
            }
            catch (Exception ex)
            {
                    strLogMsg =
                     "메인 폼 로드()메서드 Exception Message[" + ex.Message + "] ";
                    log.LogErrorWrite(TASK, strLogMsg);
            }
        }

        /// <summary>
        /// Clears the decoded receive objects and the send builders, then the screen data through
        /// DataClear.
        /// </summary>
        private void Iitialize()
        {
            jisi.TcClear();
            Init.TcClear();
            info.TcClear();
            stat.TcClear();
            statDe.TcClear();
            other.TcClear();
            pick.TcClear();
            put.TcClear();
            request.TcClear();
            fault.TcClear();
            mode.TcClear();
            crposi.TcClear();
            onoff.TcClear();
            onoffDe.TcClear();
            tcstop.TcClear();
            auto.TcClear();
            trouble.TcClear();
            this.DataClear();
        }

        /// <summary>
        /// The server and both gateway connections are always closed. The optional ones are closed
        /// only when their Common status flag is set. An exception stops the remaining closes and
        /// is only logged.
        /// </summary>
        private void HmiScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                SerSs.SocketClose();
                GxSs.SocketClose();
                GySs.SocketClose();
                if (Common.bDzStat)
                {
                    GzSs.SocketClose();
                }
                if (Common.bSbPlcStat)
                {
                    PlcSs.SocketClose();
                }
                if (Common.bCDPlcStat)
                {
                    PlcCDSs.SocketClose();
                }
            }
            catch (Exception ex)
            {
                strLogMsg =
                    "메인 폼 종료()메서드 Exception Message[" + ex.Message + "] ";
                log.LogErrorWrite(TASK, strLogMsg);
            }
        }

        /// <summary>
        /// Handles a yard server frame. The first seven characters select the message kind, and the
        /// first five only label the log line, so a message shorter than seven characters throws
        /// and is logged. Each message kind decodes its bytes, updates Common.strJobState and
        /// related state, and refreshes the screen through Invoke.
        /// </summary>
        public void TcpRecv(TransEventArgs args)
        {
            try
            {
                string task = args.TransMsg.Substring(0, 7).Trim();

                string strMsg = "[" + string.Format("{0:yyyyMMdd HH:mm:ss}", DateTime.Now) + "] [" + args.TransMsg + "]";
                // "YPSCS" messages are labelled as received and "YPSCR" messages as sent. Any
                // other prefix is still stored in strRcvMsg, with an undefined-message label.
                if (args.TransMsg.Substring(0, 5).Equals("YPSCS"))
                {
                    strMsg = "TCP수신 [" + strMsg;
                }
                else if (args.TransMsg.Substring(0, 5).Equals("YPSCR"))
                {
                    strMsg = "TCP송신 [" + strMsg;
                }
                else
                {
                    strMsg = "정의되지않은 메세지 수신 [" + strMsg;
                }
                strRcvMsg = strMsg;

                int zone_index = 0;
                switch (task)
                {
                    // Job instruction. If the bytes are too short, EnsureLength throws before the
                    // structure is overwritten, so the previous instruction is kept.
                    case "YPSCS01":
                        EnsureLength(args.TransByte, this.tcJisi);
                        unsafe
                        {
                            fixed (byte* outBytes = args.TransByte)
                            {
                                Marshal.PtrToStructure((IntPtr)outBytes, this.tcJisi);
                            }
                        }
                        jisi.TcClear();
                        jisi.TcEdit(tcJisi);

                        // System code "D" cancels the job. Its break leaves the outer switch, so
                        // the display refresh and the counter resets below are skipped.
                        if (jisi.strSystem == "D")
                        {
                            Common.strJobState = "wait";
                            this.DataClear();
                            msgSet("요청(수신)받은 작업이 취소 되었습니다", "S");
                            ClearVarList();
                            vs.VoiceOutPut(4);
                            break;
                        }

                        // 상하차 구분 //
                        switch (jisi.strOP_TP)
                        {
                            // Operation type "W" changes no state, but it still reaches the
                            // display refresh and the counter resets after this switch.
                            case "W":
                                break;
                            case "1":
                            
                                Common.strJobState = "up";    //상차작업
                                log.EventMsg("1000");
                                msgSet(Common.EventMsg1, "S");

                                zone_index = SeekMachineZone(jisi.strUP_LOAD_LOC);

                                if (zone_index != -1)
                                    intILBool[zone_index] = 1; // 설비 on
                                // The send id is cleared first. It is set only when a work order
                                // is sent to the hoist PLC, just before the send, so PlcRecv checks
                                // the reply against the order just sent.
                                m_Str_Old_Plc_Send_Id = "";    //최종보낸 id변수초기화
                                // A work order is written to the hoist PLC only when
                                // initIn.GW_HEIGHT_PLC is "1". Otherwise the send id stays empty,
                                // and a later PLC reply falls into the "abnormal reply" branch of
                                // PlcRecv.
                                if (initIn.GW_HEIGHT_PLC == "1")
                                {
                                    Plc.TcClear();
                                    TcSndPlcTcEdit();
                                    m_Str_Old_Plc_Send_Id = "PLC_ORDER_WREQ";
                                    PlcSend(Plc.TcEdit());
                                }
                                break;
                            // Types "2" and "3" both start unloading. If the down-load location
                            // has no zone, this break only leaves the inner switch, so the display
                            // is still refreshed.
                            case "2":
                            case "3":
                                Common.strJobState = "down";    //하차작업
                                log.EventMsg("1001");
                                msgSet(Common.EventMsg1, "S");

                                zone_index = SeekMachineZone(jisi.strDOWN_LOAD_LOC);
                                if (zone_index == -1)
                                {
                                    break;
                                }
                                else
                                {
                                    intILBool[zone_index] = 1; // 설비 on
                                }
                                break;
                            // Types "4" and "C" return before the refresh. That leaves intJisiCnt,
                            // intResultDx/Dy and the Common.intBefore* values unchanged.
                            case "4":
                                Common.strJobState = "wait";
                                DataClear();

                                msgSet("권하 작업완료 수신 받았습니다", "S");
                                ClearVarList();
                                return;
                            case "C":
                                Common.strJobState = "wait";
                                DataClear();

                                msgSet("작업정보 대기 수신 받았습니다", "S");
                                ClearVarList();
                                return;
                            default:
                                msgSet("정의되지 않은 작업진행 상태입니다", "S");
                                return;
                        }
                        // The refresh runs synchronously on the UI thread. The counters below are
                        // reset only after Invoke returns.
                        MethodInvoker refreshJobDisp = delegate
                        {
                            JisiDisp();
                            DisplayCraneLocation();
                            this.Set_LogicAddress_Color();
                            CrStatDisp();
                            SetIrState();
                        };
                        this.Invoke(refreshJobDisp);
                        // Resets the position tracking for the new instruction. For example, a
                        // previous DX of 5400 in Common.intBeforeDX becomes 0.
                        intJisiCnt = 0;
                        intResultDx = 0;
                        intResultDy = 0;
                        Common.intBeforeDX = 0;
                        Common.intBeforeDY = 0;
                        intTongOnOffDz = 99999;
                        break;
                    // Crane initial information. CraneInfoSet runs on the UI thread before the
                    // zone count and the init flag are set, so bCraneInitFlag becomes true only
                    // after the controls have been updated.
                    case "YPSCS02":
                        log.EventMsg("1002");
                        msgSet(Common.EventMsg1, "S");
                        EnsureLength(args.TransByte, this.tcInit);
                        unsafe
                        {
                            fixed (byte* outBytes = args.TransByte)
                            {
                                Marshal.PtrToStructure((IntPtr)outBytes, this.tcInit);
                            }
                        }
                        Init.TcClear();
                        Init.TcEdit(tcInit);

                        MethodInvoker applyCraneInfo = delegate
                        {
                            CraneInfoSet();
                        };
                        this.Invoke(applyCraneInfo);
                        m_nYardZoneCount = initIn.ILNum;
                        bCraneInitFlag = true;
                        break;
                    // Result reply for a report. The switch on the result class runs inside the
                    // invoked delegate, so a return there ends only the delegate and leaves
                    // TcpRecv normally.
                    case "YPSCS03":
                        log.EventMsg("1003");
                        msgSet(Common.EventMsg1, "S");
                        EnsureLength(args.TransByte, this.tcInfo);
                        unsafe
                        {
                            fixed (byte* outBytes = args.TransByte)
                            {
                                Marshal.PtrToStructure((IntPtr)outBytes, this.tcInfo);
                            }
                        }
                        info.TcClear();
                        info.TcEdit(tcInfo);

                        MethodInvoker showResult = delegate
                        {
                            switch (info.strRESULT_CLS)
                            {
                                case "U":   // 상차작업 실적 정보
                                    // A loading result that is not "0000" is ignored silently, and
                                    // the job state stays as it was.
                                    if (info.strRESULT_CD != "0000")
                                        return;
                                    // A successful loading result moves the job to unloading. It
                                    // records the move start time, takes the current DX as the
                                    // result position, and marks the down-load zone as on. The
                                    // zone_index written here is the same local variable as in
                                    // TcpRecv, captured by the delegate.
                                    Common.strJobState = "down";
                                    this.Set_LogicAddress_Color();
                                    this.DisplayCraneLocation();

                                    msgSet("권상실적 처리 정상처리 되었습니다", "S");
                                    OHC_DOWN_LOC_MOVE_ST_DT = String.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
                                    SetIrState();
                                    ClearVarList();
                                    intResultDx = Common.intDX;
                                    vs.VoiceOutPut(2);

                                    zone_index = SeekMachineZone(jisi.strDOWN_LOAD_LOC);
                                    if (zone_index == -1)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        intILBool[zone_index] = 1; // 설비 on
                                    }
                                    break;
                                case "D":   // 하차작업 실적 정보
                                    if (info.strRESULT_CD != "0000")
                                        return;
                                    Common.strJobState = "wait";    //만일 상차완료 보고후 상차작업이 끝나기전에 또 작업지시가 오면 이를 대기로 보낸다.                   
                                    DataClear();

                                    msgSet("권하실적 처리 정상처리 되었습니다", "S");

                                    SetIrState();
                                    ClearVarList();

                                    // Stores the location just unloaded in BeforeDnJob, with six
                                    // spaces in place of an empty string.
                                    this.BeforeDnJob = jisi.strDOWN_LOAD_LOC;
                                    if (this.BeforeDnJob == "")
                                        this.BeforeDnJob = "      ";
                                    intResultDx = Common.intDX;
                                    vs.VoiceOutPut(3);
                                    break;
                                // The forced-completion result "F" does not check the result code
                                // before clearing the job.
                                case "F":   // 후판작업 완료(강제권상)정보.
                                    Common.strJobState = "wait";    //만일 상차완료 보고후 상차작업이 끝나기전에 또 작업지시가 오면 이를 대기로 보낸다.                   
                                    DataClear();

                                    msgSet("강제 권하실적 처리 정상처리 되었습니다", "S");

                                    SetIrState();
                                    ClearVarList();
                                    intResultDx = Common.intDX;
                                    vs.VoiceOutPut(3);
                                    break;
                                // Toggles Common.strFault. If it is "R", it becomes "B" and the
                                // job is cleared. Any other value becomes "R", with a recovery
                                // message.
                                case "R":
                                    if (Common.strFault == "R")
                                    {
                                        Common.strFault = "B"; //진단후 정상전환
                                        Common.strJobState = "wait";
                                        DataClear();
                                        msgSet("크레인 고장 처리 되었습니다", "S");
                                    }
                                    else
                                    {
                                        Common.strFault = "R";
                                        msgSet("크레인 고장복구 처리 되었습니다", "S");
                                    }
                                    break;
                                // Toggles Common.strMode. "1" becomes "2" (off-line) and clears
                                // the job. Any other value becomes "1" (on-line).
                                case "M":
                                    if (Common.strMode == "1")
                                    {
                                        Common.strMode = "2"; //Off-line 전환
                                        Common.strJobState = "wait";
                                        DataClear();
                                        msgSet("OFF-LINE 변경 처리 되었습니다", "S");
                                    }
                                    else
                                    {
                                        Common.strMode = "1";
                                        msgSet("ON-LINE 변경 처리 되었습니다", "S");
                                    }
                                    break;
                                // Class "J" returns the crane to waiting only for result code
                                // "9999". Any other code changes nothing.
                                case "J":
                                    if (info.strRESULT_CD == "9999")
                                    {
                                        Common.strJobState = "wait";
                                        DataClear();
                                        msgSet("크레인 작업정보 대기상태로 변경 되었습니다", "S");
                                        ClearVarList();
                                    }
                                    break;
                                // Classes "B" and "E" are accepted without any action, so they do
                                // not reach the undefined-reply message.
                                case "B":
                                    break;
                                case "E":
                                    break;
                                default:
                                    msgSet("정의되지 않은 응답 메세지를 수신 하였습니다", "S");
                                    break;
                            }
                        };
                        this.Invoke(showResult);
                        break;
                    case "YPSCS04":
                        log.EventMsg("1004");
                        msgSet(Common.EventMsg1, "S");
                        EnsureLength(args.TransByte, this.tcStat);
                        unsafe
                        {
                            fixed (byte* outBytes = args.TransByte)
                            {
                                Marshal.PtrToStructure((IntPtr)outBytes, this.tcStat);
                            }
                        }
                        stat.TcClear();
                        stat.TcEdit(tcStat);

                        MethodInvoker showEquipStat = delegate
                        {
                            EqCrStatDisp();
                        };
                        this.Invoke(showEquipStat);
                        break;
                    // Detailed equipment status. It writes the same event code as YPSCS04, so only
                    // the decoded structure and the display method differ.
                    case "YPSCS05":
                        log.EventMsg("1004");
                        msgSet(Common.EventMsg1, "S");
                        EnsureLength(args.TransByte, this.tcStatDe);
                        unsafe
                        {
                            fixed (byte* outBytes = args.TransByte)
                            {
                                Marshal.PtrToStructure((IntPtr)outBytes, this.tcStatDe);
                            }
                        }
                        statDe.TcClear();
                        statDe.TcEdit(tcStatDe);

                        MethodInvoker showEquipStatDe = delegate
                        {
                            EqCrStatDispDe();
                        };
                        this.Invoke(showEquipStatDe);
                        break;
                    // Other cranes' jobs. Two slots are shown, and each slot is cleared to empty
                    // white labels when its equipment code is blank.
                    case "YPSCS06":
                        EnsureLength(args.TransByte, this.tcOther);
                        unsafe
                        {
                            fixed (byte* outBytes = args.TransByte)
                            {
                                Marshal.PtrToStructure((IntPtr)outBytes, this.tcOther);
                            }
                        }
                        other.TcClear();
                        other.TcEdit(tcOther);

                        MethodInvoker showOtherJobs = delegate
                        {
                            // When the equipment code is not blank, characters 4 and 5 are shown
                            // as the job number. For example, "YC0012" shows "12". A non-blank
                            // code shorter than six characters throws inside Invoke, and the outer
                            // catch logs it.
                            if (other.strWORK_EQP_CD[0].Trim() != "")
                            {
                                this.lbl_OTHER_JOB_NO.Text = other.strWORK_EQP_CD[0].Substring(4, 2);
                                this.lbl_OTHER_JOB_UP.Text = other.strUP_LOAD_LOC[0];
                                if (other.strOP_TP[0] == "1")
                                {
                                    this.lbl_OTHER_JOB_UP.BackColor = Color.LightSeaGreen;
                                }
                                this.lbl_OTHER_JOB_DOWN.Text = other.strDOWN_LOAD_LOC[0];
                                if (other.strOP_TP[0] == "3")
                                {
                                    this.lbl_OTHER_JOB_DOWN.BackColor = Color.LightSeaGreen;
                                }
                            }
                            else
                            {
                                this.lbl_OTHER_JOB_NO.Text = "";
                                this.lbl_OTHER_JOB_UP.Text = "";
                                this.lbl_OTHER_JOB_UP.BackColor = Color.White;
                                this.lbl_OTHER_JOB_DOWN.Text = "";
                                this.lbl_OTHER_JOB_DOWN.BackColor = Color.White;
                            }
                            if (other.strWORK_EQP_CD[1].Trim() != "")
                            {
                                this.lbl_OTHER_JOB_NO2.Text = other.strWORK_EQP_CD[1].Substring(4, 2);
                                this.lbl_OTHER_JOB_UP2.Text = other.strUP_LOAD_LOC[1];
                                if (other.strOP_TP[1] == "1")
                                {
                                    this.lbl_OTHER_JOB_UP2.BackColor = Color.LightSeaGreen;
                                }
                                this.lbl_OTHER_JOB_DOWN2.Text = other.strDOWN_LOAD_LOC[1];
                                if (other.strOP_TP[1] == "3")
                                {
                                    this.lbl_OTHER_JOB_DOWN2.BackColor = Color.LightSeaGreen;
                                }
                            }
                            else
                            {
                                this.lbl_OTHER_JOB_NO2.Text = "";
                                this.lbl_OTHER_JOB_UP2.Text = "";
                                this.lbl_OTHER_JOB_UP2.BackColor = Color.White;
                                this.lbl_OTHER_JOB_DOWN2.Text = "";
                                this.lbl_OTHER_JOB_DOWN2.BackColor = Color.White;
                            }
                        };
                        this.Invoke(showOtherJobs);
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                strLogMsg =
                    "화면수신이벤트 Exception Message[" + ex.Message +
                    "] StackTrace[" + ex.StackTrace + "]";
                log.LogErrorWrite(TASK, strLogMsg);
            }
        }

        /// <summary>
        /// Only stores text, so no Invoke is needed. A message with another prefix is dropped, and
        /// the value is not parsed here.
        /// </summary>
        public void DxRecv(TransEventArgs args)
        {
            // 통신상태 창에 보일 마지막 수신값을 축(DX/DY/DZ)별로 저장
            if (args.TransMsg.StartsWith("DX"))
                strGxMsg = args.TransMsg;
            else if (args.TransMsg.StartsWith("DY"))
                strGyMsg = args.TransMsg;
            else if (args.TransMsg.StartsWith("DZ"))
                strGzMsg = args.TransMsg;
        }

        /// <summary>
        /// Handles a hoist PLC reply. The status frame is decoded only when the text is exactly 66
        /// characters long and the bytes cover the layout. Otherwise SbPlc keeps the values from
        /// the last decoded frame, and the checks below read those values.
        /// </summary>
        unsafe public void PlcRecv(TransEventArgs args)
        {
            try
            {
                // Requires at least seven characters. A shorter message throws before the send id
                // is cleared, so the catch logs it and timer4 is not re-enabled.
                string task = args.TransMsg.Substring(0, 7).Trim();

                string strMsg = "[" + string.Format("{0:yyyyMMdd HH:mm:ss}", DateTime.Now) + "] [" + args.TransMsg + "]";
                if (args.TransMsg.Substring(0, 5).Equals("YPRTC"))
                {
                    strMsg = "Plc수신 [" + strMsg;
                }
                else if (args.TransMsg.Substring(0, 5).Equals("YPSCT"))
                {
                    strMsg = "Plc송신 [" + strMsg;
                }
                else
                {
                    strMsg = "정의되지않은 메세지 수신 [" + strMsg;
                }
                strRcvMsgPLC = strMsg;

                if (args.TransMsg.Length == 66 && args.TransByte != null &&
                    args.TransByte.Length >= Marshal.SizeOf(this.tcSbPlc))
                {
                    fixed (byte* outBytes = args.TransByte)
                    {
                        Marshal.PtrToStructure((IntPtr)outBytes, this.tcSbPlc);
                    }
                    SbPlc.TcClear();
                    SbPlc.TcEdit(tcSbPlc);
                    // Takes the single character at index 3 of the tong key. For example, "0001"
                    // gives "1".
                    Common.strTongKey = SbPlc.tong_key.Substring(3, 1);
                    // Captures the tong mode before the screen refresh. The PLC_RREQ branch
                    // compares this snapshot with the current Common.strTongMode.
                    old_mode = Common.strTongMode;
                    MethodInvoker showTongStates = delegate
                    {
                        Set_TongStates();
                    };
                    this.Invoke(showTongStates);
                }

                // Success requires SubHeader "D000" and CompleteCode "0000" together. For a read
                // reply, the fixed command string is sent only when the mode snapshot was "M" and
                // the current mode is "A".
                if (m_Str_Old_Plc_Send_Id == "PLC_RREQ")      //PLC 연속데이터15개 읽어오기 응답
                {
                    if (SbPlc.SubHeader == "D000" && SbPlc.CompleteCode == "0000")
                    {
                        if ("M" == old_mode && "A" == Common.strTongMode)
                        {
                            PlcSend("500000FF03FF00001C001014010000D*00036000010002");
                        }
                    }
                    else
                    {
                        msgSet("PLC 읽기 실패!", "L");
                    }
                }
                else if (m_Str_Old_Plc_Send_Id == "PLC_MODE_WREQ")
                {
                    if (SbPlc.SubHeader == "D000" && SbPlc.CompleteCode == "0000")
                    {
                        msgSet("PLC 모드변경 성공", "L");
                    }
                    else
                    {
                        msgSet("PLC 모드변경 실패!", "L");
                    }
                }
                else if (m_Str_Old_Plc_Send_Id == "PLC_ORDER_WREQ")
                {
                    if (SbPlc.SubHeader == "D000" && SbPlc.CompleteCode == "0000")
                    {
                        msgSet("PLC 작업정보 성공!", "L");
                    }
                    else
                    {
                        msgSet("PLC 작업정보 실패!", "L");
                    }
                }
                else
                {
                    msgSet("PLC 이상 응답!", "L");
                }

                // Clearing the id means that only the first reply after a send is matched to that
                // send.
                m_Str_Old_Plc_Send_Id = "";     //최종보낸 id변수초기화
                timer4.Enabled = true;
            }
            catch (Exception ex)
            {
                strLogMsg =
                    "PLC 화면수신이벤트 Exception Message[" + ex.Message +
                    "] StackTrace[" + ex.StackTrace + "]";
                log.LogErrorWrite(TASK, strLogMsg);
            }
        }

        /// <summary>
        /// Handles a collision-detection PLC message. Characters 0 to 4 select the kind, and
        /// characters 5 to 11 form a flag body, so a message shorter than twelve characters throws
        /// and is logged. Only "YPRCD" updates the screen, and any other kind only sets the log
        /// line.
        /// </summary>
        public void PlcCDRecv(TransEventArgs args)
        {
            try
            {
                string task = args.TransMsg.Substring(0, 5).Trim();
                string strBody = args.TransMsg.Substring(5, 7).Trim();
                string strMsg = "[" + string.Format("{0:yyyyMMdd HH:mm:ss}", DateTime.Now) + "] [" + args.TransMsg + "]";
                if (args.TransMsg.Substring(0, 5).Equals("YPRCD"))
                {
                    strMsg = "Plc CD수신 [" + strMsg;
                }
                else if (args.TransMsg.Substring(0, 5).Equals("YPSCD"))
                {
                    strMsg = "Plc CD송신 [" + strMsg;
                }
                else
                {
                    strMsg = "정의되지않은 메세지 수신 [" + strMsg;
                }
                strRcvMsgPLC = strMsg;

                switch (task)
                {
                    case "YPRCD":
                        MethodInvoker showCollision = delegate
                        {

                            // Flag 0 set to "1" means detection is on. The mode button then offers
                            // "collision avoidance OFF" and shows the state and command buttons.
                            // Any other value offers "ON" and hides them.
                            if (strBody.Substring(0, 1) == "1")
                            {
                                this.btnModPLCCD.Text = "충돌방지OFF";
                                this.btnPLCCDState.Visible = true;
                                this.btnPLCCDCommand.Visible = true;
                                // When flag 1 is "0", flags 2 or 3 give an orange deceleration
                                // display, and flags 4 or 5 give a red stop display. The
                                // deceleration direction is taken from Common.strPlcCD2 and
                                // strPlcCD3, not from the body, so the text can stay unchanged
                                // when neither of those is "1".
                                if (strBody.Substring(1, 1) == "0")
                                {
                                    if (strBody.Substring(2, 1) == "1" || strBody.Substring(3, 1) == "1")
                                    {
                                        this.btnPLCCDCommand.BackColor = Color.DarkOrange;
                                        if (Common.strPlcCD2 == "1")
                                        {
                                            this.btnPLCCDCommand.Text = "오른쪽 감속";
                                        }
                                        else if (Common.strPlcCD3 == "1")
                                        {
                                            this.btnPLCCDCommand.Text = "왼쪽 감속";
                                        }
                                    }
                                    else if (strBody.Substring(4, 1) == "1" || strBody.Substring(5, 1) == "1")
                                    {
                                        this.btnPLCCDCommand.BackColor = Color.OrangeRed;
                                        if (strBody.Substring(4, 1) == "1")
                                        {
                                            this.btnPLCCDCommand.Text = "오른쪽 정지";
                                        }
                                        else if (strBody.Substring(5, 1) == "1")
                                        {
                                            this.btnPLCCDCommand.Text = "왼쪽 정지";
                                        }
                                    }
                                    else
                                    {
                                        this.btnPLCCDCommand.Text = "제어 없음";
                                        this.btnPLCCDCommand.BackColor = Color.LightGreen;
                                    }
                                }
                                else
                                {
                                    this.btnPLCCDCommand.BackColor = Color.LightGray;
                                    this.btnPLCCDCommand.Text = "제어 없음";
                                }
                            }
                            else
                            {
                                this.btnModPLCCD.Text = "충돌방지ON";
                                this.btnPLCCDState.Visible = false;
                                this.btnPLCCDCommand.Visible = false;
                            }
                            // Flag 6 is checked last. A "0" there overwrites any command colour
                            // and text set above with the grey "control off" display.
                            if (strBody.Substring(6, 1) == "0")
                            {
                                this.btnPLCCDCommand.BackColor = Color.LightGray;
                                this.btnPLCCDCommand.Text = "충돌방지  제어OFF";
                            }

                        };
                        this.Invoke(showCollision);
                        break;
                }
            }
            catch (Exception ex)
            {
                strLogMsg =
                    "PLC CD 화면수신이벤트 Exception Message[" + ex.Message +
                    "] StackTrace[" + ex.StackTrace + "]";
                log.LogErrorWrite(TASK, strLogMsg);
            }
        }
    }
}
