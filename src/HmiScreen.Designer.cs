using System.Drawing;
using System.Windows.Forms;

namespace CLTS
{
    public partial class HmiScreen
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.backpanel4 = new Panel();
            this.Local_Msg = new TextBox();
            this.label2 = new Label();
            this.Sever_Msg = new TextBox();
            this.label1 = new Label();
            this.backpanel3 = new Panel();
            this.btn_FORCE_TAKE_DOWN = new Button();
            this.btn_REQ_FAULT = new Button();
            this.btn_REQ_ONOFFMODE = new Button();
            this.btn_REQ_JOB = new Button();
            this.btn_REQ_INIT = new Button();
            this.btn_TAKE_DOWN = new Button();
            this.btn_TAKE_UP = new Button();
            this.btn_FORCE_TAKE_UP = new Button();
            this.backpanel1 = new Panel();
            this.btnModAuto = new Button();
            this.btnFAULT_INFO = new Button();
            this.btnINIT_INFO = new Button();
            this.btnDZLASER_INFO = new Button();
            this.btnDYLASER_INFO = new Button();
            this.btnDXLASER_INFO = new Button();
            this.btnSERVER_INFO = new Button();
            this.btnONOFLINE_INFO = new Button();
            this.backpanel2 = new Panel();
            this.lblTitle = new Label();
            this.lblTimer = new Label();
            this.label3 = new Label();
            this.pnlCrane = new Panel();
            this.lbl_NOW_JOB_UP = new Label();
            this.lbl_NOW_JOB_NAME = new Label();
            this.label10 = new Label();
            this.lbl_NOW_JOB_DOWN = new Label();
            this.label8 = new Label();
            this.lbl_NOW_JOB_NUM = new Label();
            this.label6 = new Label();
            this.lbl_CRANE_LOCATION_GAP_DZ = new Label();
            this.lbl_CRANE_LOCATION_GAP_DX = new Label();
            this.label44 = new Label();
            this.lbl_CRANE_LOCATION_NOW_DX = new Label();
            this.label46 = new Label();
            this.lbl_CRANE_LOCATION_TARGET_DX = new Label();
            this.label48 = new Label();
            this.lbl_CRANE_LOCATION_GAP_DY = new Label();
            this.label50 = new Label();
            this.lbl_CRANE_LOCATION_NOW_DY = new Label();
            this.lbl_CRANE_LOCATION_TARGET_DY = new Label();
            this.label38 = new Label();
            this.lbl_CRANE_LOCATION_NOW_DZ = new Label();
            this.label40 = new Label();
            this.lbl_CRANE_LOCATION_TARGET_DZ = new Label();
            this.label42 = new Label();
            this.lbl_IL_Sca = new Label();
            this.lbl_IL_Car = new Label();
            this.lbl_IL_Pick = new Label();
            this.label75 = new Label();
            this.label74 = new Label();
            this.label81 = new Label();
            this.btn_IL_Car = new Button();
            this.btn_IL_Sca = new Button();
            this.btn_IL_Pick = new Button();
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.btnPLC = new Button();
            this.lbl_Soft_LOCATION_NOW = new Label();
            this.label15 = new Label();
            this.lbl_Soft_LOCATION_TARGET = new Label();
            this.label11 = new Label();
            this.lbl_NOW_JOB_THICK = new Label();
            this.label7 = new Label();
            this.lblSheave1 = new Label();
            this.lblSheave2 = new Label();
            this.lblTongKey = new Label();
            this.lblTongMode = new Label();
            this.lblTongMode_State = new Label();
            this.lblMotor = new Label();
            this.label27 = new Label();
            this.lbl_CARJOB_JISI_DATA = new Label();
            this.label29 = new Label();
            this.label30 = new Label();
            this.lbl_CARJOB_INFO_NUM = new Label();
            this.label33 = new Label();
            this.lbl_CARJOB_INFO_TERM = new Label();
            this.lbl_SLAB_NO5 = new Label();
            this.label59 = new Label();
            this.lbl_SLAB_NO5_WEIGHT = new Label();
            this.lbl_SLAB_NO5_WIDTH = new Label();
            this.lbl_SLAB_NO5_LENGTH = new Label();
            this.lbl_SLAB_NO5_THICK = new Label();
            this.lbl_SLAB_NO4 = new Label();
            this.label28 = new Label();
            this.lbl_SLAB_NO4_WEIGHT = new Label();
            this.lbl_SLAB_NO3_WEIGHT = new Label();
            this.lbl_SLAB_NO4_WIDTH = new Label();
            this.lbl_SLAB_NO3_WIDTH = new Label();
            this.lbl_SLAB_NO3 = new Label();
            this.lbl_SLAB_NO4_LENGTH = new Label();
            this.lbl_SLAB_NO3_LENGTH = new Label();
            this.lbl_SLAB_NO4_THICK = new Label();
            this.lbl_SLAB_NO3_THICK = new Label();
            this.label55 = new Label();
            this.lbl_SLAB_NO2 = new Label();
            this.label18 = new Label();
            this.lbl_SLAB_NO2_WEIGHT = new Label();
            this.lbl_SLAB_NO1_WEIGHT = new Label();
            this.label32 = new Label();
            this.lbl_SLAB_NO2_WIDTH = new Label();
            this.lbl_SLAB_NO1_WIDTH = new Label();
            this.label41 = new Label();
            this.lbl_SLAB_NO1 = new Label();
            this.label45 = new Label();
            this.label73 = new Label();
            this.lbl_SLAB_NO2_LENGTH = new Label();
            this.lbl_SLAB_NO1_LENGTH = new Label();
            this.label20 = new Label();
            this.lbl_SLAB_NO2_THICK = new Label();
            this.lbl_SLAB_NO1_THICK = new Label();
            this.label16 = new Label();
            this.lbl_COIL_INFO_WEIGHT = new Label();
            this.label12 = new Label();
            this.label82 = new Label();
            this.lbl_NEXT_JOB_DOWN = new Label();
            this.label60 = new Label();
            this.lbl_NEXT_JOB_NumWeight = new Label();
            this.label62 = new Label();
            this.lbl_NEXT_JOB_NAME = new Label();
            this.label56 = new Label();
            this.lbl_NEXT_JOB_UP = new Label();
            this.label58 = new Label();
            this.label4 = new Label();
            this.btnNO5_BGY_STOP = new Button();
            this.btnNO4_BGY_STOP = new Button();
            this.btnNO3_BGY_STOP = new Button();
            this.btnNO2_BGY_STOP = new Button();
            this.btnNO1_BGY_STOP = new Button();
            this.btnModCha = new Button();
            this.timer1 = new Timer(this.components);
            this.timer2 = new Timer(this.components);
            this.imageList2 = new ImageList(this.components);
            this.button2 = new Button();
            this.timer3 = new Timer(this.components);
            this.pnlPlc = new Panel();
            this.btnPLCCD = new Button();
            this.btnModPLCCD = new Button();
            this.btnPLCCDCommand = new Button();
            this.btnPLCCDState = new Button();
            this.panel1 = new Panel();
            this.lbl_OTHER_JOB_NO = new Label();
            this.lbl_OTHER_JOB_UP = new Label();
            this.label13 = new Label();
            this.label14 = new Label();
            this.lbl_OTHER_JOB_DOWN = new Label();
            this.label19 = new Label();
            this.lbl_OTHER_JOB_NO2 = new Label();
            this.lbl_OTHER_JOB_UP2 = new Label();
            this.lbl_OTHER_JOB_DOWN2 = new Label();
            this.label5 = new Label();
            this.lbl_CARJOB_INFO_GBN = new Label();
            this.lbl_NOW_JOB_LEN = new Label();
            this.label17 = new Label();
            this.lbl_NOW_JOB_THK = new Label();
            this.label22 = new Label();
            this.timer4 = new Timer(this.components);
            this.backpanel4.SuspendLayout();
            this.backpanel3.SuspendLayout();
            this.backpanel1.SuspendLayout();
            this.backpanel2.SuspendLayout();
            this.pnlCrane.SuspendLayout();
            this.pnlPlc.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.backpanel4.BorderStyle = BorderStyle.FixedSingle;
            this.backpanel4.Location = new Point(850, 656);
            this.backpanel4.Size = new Size(425, 330);
            this.backpanel4.Controls.AddRange(new Control[] {
                this.Local_Msg, this.label2, this.Sever_Msg, this.label1
            });
            this.Local_Msg.Font = new Font("굴림", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Local_Msg.Location = new Point(5, 31);
            this.Local_Msg.Multiline = true;
            this.Local_Msg.ReadOnly = true;
            this.Local_Msg.Size = new Size(413, 130);
            this.label2.Location = new Point(5, 167);
            this.label2.Size = new Size(413, 24);
            this.label2.Text = "서버 메시지";
            this.Sever_Msg.Font = new Font("굴림", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Sever_Msg.Location = new Point(5, 193);
            this.Sever_Msg.Multiline = true;
            this.Sever_Msg.ReadOnly = true;
            this.Sever_Msg.Size = new Size(413, 130);
            this.label1.Location = new Point(5, 5);
            this.label1.Size = new Size(413, 24);
            this.label1.Text = "현장 메시지";
            this.backpanel3.BorderStyle = BorderStyle.FixedSingle;
            this.backpanel3.Location = new Point(5, 508);
            this.backpanel3.Size = new Size(625, 142);
            this.backpanel3.Controls.AddRange(new Control[] {
                this.btn_FORCE_TAKE_DOWN, this.btn_REQ_FAULT, this.btn_REQ_ONOFFMODE, this.btn_REQ_JOB,
                this.btn_REQ_INIT, this.btn_TAKE_DOWN, this.btn_TAKE_UP, this.btn_FORCE_TAKE_UP
            });
            this.btn_FORCE_TAKE_DOWN.BackColor = Color.LightSkyBlue;
            this.btn_FORCE_TAKE_DOWN.Font = new Font("굴림", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.btn_FORCE_TAKE_DOWN.Location = new Point(468, 6);
            this.btn_FORCE_TAKE_DOWN.Size = new Size(150, 64);
            this.btn_FORCE_TAKE_DOWN.Text = "강제권하";
            this.btn_FORCE_TAKE_DOWN.Visible = false;
            this.btn_REQ_FAULT.BackColor = Color.LightSkyBlue;
            this.btn_REQ_FAULT.Font = new Font("굴림", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.btn_REQ_FAULT.Location = new Point(314, 76);
            this.btn_REQ_FAULT.Size = new Size(150, 64);
            this.btn_REQ_FAULT.Text = "고장 등록";
            this.btn_REQ_ONOFFMODE.BackColor = Color.LightSkyBlue;
            this.btn_REQ_ONOFFMODE.Font = new Font("굴림", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.btn_REQ_ONOFFMODE.Location = new Point(160, 76);
            this.btn_REQ_ONOFFMODE.Size = new Size(150, 64);
            this.btn_REQ_ONOFFMODE.Text = "ON/OFF LINE";
            this.btn_REQ_JOB.BackColor = Color.LightSkyBlue;
            this.btn_REQ_JOB.Font = new Font("굴림", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.btn_REQ_JOB.Location = new Point(468, 76);
            this.btn_REQ_JOB.Size = new Size(150, 64);
            this.btn_REQ_JOB.Text = "작업요청";
            this.btn_REQ_INIT.BackColor = Color.LightSkyBlue;
            this.btn_REQ_INIT.Font = new Font("굴림", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.btn_REQ_INIT.Location = new Point(6, 76);
            this.btn_REQ_INIT.Size = new Size(150, 64);
            this.btn_REQ_INIT.Text = "초기정보요청";
            this.btn_TAKE_DOWN.BackColor = Color.LightSkyBlue;
            this.btn_TAKE_DOWN.Font = new Font("굴림", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.btn_TAKE_DOWN.Location = new Point(160, 6);
            this.btn_TAKE_DOWN.Size = new Size(150, 64);
            this.btn_TAKE_DOWN.Text = "권하";
            this.btn_TAKE_UP.BackColor = Color.LightSkyBlue;
            this.btn_TAKE_UP.Font = new Font("굴림", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.btn_TAKE_UP.Location = new Point(6, 6);
            this.btn_TAKE_UP.Size = new Size(150, 64);
            this.btn_TAKE_UP.Text = "권상";
            this.btn_FORCE_TAKE_UP.BackColor = Color.LightSkyBlue;
            this.btn_FORCE_TAKE_UP.Font = new Font("굴림", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.btn_FORCE_TAKE_UP.Location = new Point(314, 6);
            this.btn_FORCE_TAKE_UP.Size = new Size(150, 64);
            this.btn_FORCE_TAKE_UP.Text = "강제권상";
            this.btn_FORCE_TAKE_UP.Visible = false;
            this.backpanel1.Location = new Point(0, 52);
            this.backpanel1.Size = new Size(1280, 48);
            this.backpanel1.Controls.AddRange(new Control[] {
                this.btnModAuto, this.btnFAULT_INFO, this.btnINIT_INFO, this.btnDZLASER_INFO,
                this.btnDYLASER_INFO, this.btnDXLASER_INFO, this.btnSERVER_INFO, this.btnONOFLINE_INFO,
                this.btnPLC, this.btnModCha, this.btnPLCCD, this.btnModPLCCD
            });
            this.btnModAuto.BackColor = Color.LightGray;
            this.btnModAuto.Location = new Point(1055, 4);
            this.btnModAuto.Size = new Size(100, 40);
            this.btnModAuto.Text = "AUTO모드";
            this.btnFAULT_INFO.BackColor = Color.LightGray;
            this.btnFAULT_INFO.Location = new Point(845, 4);
            this.btnFAULT_INFO.Size = new Size(100, 40);
            this.btnFAULT_INFO.Text = "정상";
            this.btnINIT_INFO.BackColor = Color.LightGray;
            this.btnINIT_INFO.Location = new Point(5, 4);
            this.btnINIT_INFO.Size = new Size(100, 40);
            this.btnINIT_INFO.Text = "초기정보";
            this.btnDZLASER_INFO.BackColor = Color.LightGray;
            this.btnDZLASER_INFO.Location = new Point(425, 4);
            this.btnDZLASER_INFO.Size = new Size(100, 40);
            this.btnDZLASER_INFO.Text = "DZ 레이저";
            this.btnDZLASER_INFO.Click += new System.EventHandler(this.btnDZLASER_INFO_Click);
            this.btnDYLASER_INFO.BackColor = Color.LightGray;
            this.btnDYLASER_INFO.Location = new Point(320, 4);
            this.btnDYLASER_INFO.Size = new Size(100, 40);
            this.btnDYLASER_INFO.Text = "DY 레이저";
            this.btnDXLASER_INFO.BackColor = Color.LightGray;
            this.btnDXLASER_INFO.Location = new Point(215, 4);
            this.btnDXLASER_INFO.Size = new Size(100, 40);
            this.btnDXLASER_INFO.Text = "DX 레이저";
            this.btnSERVER_INFO.BackColor = Color.LightGray;
            this.btnSERVER_INFO.Location = new Point(110, 4);
            this.btnSERVER_INFO.Size = new Size(100, 40);
            this.btnSERVER_INFO.Text = "서버";
            this.btnONOFLINE_INFO.BackColor = Color.LightGray;
            this.btnONOFLINE_INFO.Location = new Point(740, 4);
            this.btnONOFLINE_INFO.Size = new Size(100, 40);
            this.btnONOFLINE_INFO.Text = "ON LINE";
            this.backpanel2.BackColor = Color.Navy;
            this.backpanel2.Location = new Point(0, 0);
            this.backpanel2.Size = new Size(1280, 50);
            this.backpanel2.Controls.AddRange(new Control[] {
                this.lblTitle, this.lblTimer, this.button2
            });
            this.lblTitle.Font = new Font("굴림", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(10, 5);
            this.lblTitle.Size = new Size(640, 40);
            this.lblTitle.Text = "후판 슬라브 Crane 차상국 화면";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTimer.ForeColor = Color.White;
            this.lblTimer.Location = new Point(760, 10);
            this.lblTimer.Size = new Size(410, 30);
            this.lblTimer.TextAlign = ContentAlignment.MiddleRight;
            this.lblTimer.DoubleClick += new System.EventHandler(this.lblTimer_DoubleClick);
            this.label3.Location = new Point(5, 162);
            this.label3.Size = new Size(95, 26);
            this.label3.Text = "지시매수";
            this.pnlCrane.BackColor = Color.DarkSlateGray;
            this.pnlCrane.Location = new Point(5, 656);
            this.pnlCrane.Size = new Size(840, 330);
            this.lbl_NOW_JOB_UP.Location = new Point(103, 134);
            this.lbl_NOW_JOB_UP.Size = new Size(210, 26);
            this.lbl_NOW_JOB_NAME.Location = new Point(103, 106);
            this.lbl_NOW_JOB_NAME.Size = new Size(527, 26);
            this.label10.Location = new Point(5, 134);
            this.label10.Size = new Size(95, 26);
            this.label10.Text = "권상위치";
            this.lbl_NOW_JOB_DOWN.Location = new Point(418, 134);
            this.lbl_NOW_JOB_DOWN.Size = new Size(212, 26);
            this.label8.Location = new Point(320, 134);
            this.label8.Size = new Size(95, 26);
            this.label8.Text = "권하위치";
            this.lbl_NOW_JOB_NUM.Location = new Point(103, 162);
            this.lbl_NOW_JOB_NUM.Size = new Size(100, 26);
            this.label6.Location = new Point(5, 106);
            this.label6.Size = new Size(95, 26);
            this.label6.Text = "작업명";
            this.lbl_CRANE_LOCATION_GAP_DZ.Font = new Font("굴림", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.lbl_CRANE_LOCATION_GAP_DZ.Location = new Point(460, 472);
            this.lbl_CRANE_LOCATION_GAP_DZ.Size = new Size(170, 30);
            this.lbl_CRANE_LOCATION_GAP_DX.Font = new Font("굴림", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.lbl_CRANE_LOCATION_GAP_DX.Location = new Point(460, 408);
            this.lbl_CRANE_LOCATION_GAP_DX.Size = new Size(170, 30);
            this.label44.Location = new Point(5, 408);
            this.label44.Size = new Size(110, 30);
            this.label44.Text = "주행 X";
            this.lbl_CRANE_LOCATION_NOW_DX.Font = new Font("굴림", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.lbl_CRANE_LOCATION_NOW_DX.Location = new Point(289, 408);
            this.lbl_CRANE_LOCATION_NOW_DX.Size = new Size(168, 30);
            this.label46.Location = new Point(5, 440);
            this.label46.Size = new Size(110, 30);
            this.label46.Text = "횡행 Y";
            this.lbl_CRANE_LOCATION_TARGET_DX.Font = new Font("굴림", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.lbl_CRANE_LOCATION_TARGET_DX.Location = new Point(118, 408);
            this.lbl_CRANE_LOCATION_TARGET_DX.Size = new Size(168, 30);
            this.label48.Location = new Point(5, 472);
            this.label48.Size = new Size(110, 30);
            this.label48.Text = "높이 Z";
            this.lbl_CRANE_LOCATION_GAP_DY.Font = new Font("굴림", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.lbl_CRANE_LOCATION_GAP_DY.Location = new Point(460, 440);
            this.lbl_CRANE_LOCATION_GAP_DY.Size = new Size(170, 30);
            this.label50.Location = new Point(118, 382);
            this.label50.Size = new Size(168, 24);
            this.label50.Text = "목표";
            this.lbl_CRANE_LOCATION_NOW_DY.Font = new Font("굴림", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.lbl_CRANE_LOCATION_NOW_DY.Location = new Point(289, 440);
            this.lbl_CRANE_LOCATION_NOW_DY.Size = new Size(168, 30);
            this.lbl_CRANE_LOCATION_TARGET_DY.Font = new Font("굴림", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.lbl_CRANE_LOCATION_TARGET_DY.Location = new Point(118, 440);
            this.lbl_CRANE_LOCATION_TARGET_DY.Size = new Size(168, 30);
            this.label38.Location = new Point(289, 382);
            this.label38.Size = new Size(168, 24);
            this.label38.Text = "현재";
            this.lbl_CRANE_LOCATION_NOW_DZ.Font = new Font("굴림", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.lbl_CRANE_LOCATION_NOW_DZ.Location = new Point(289, 472);
            this.lbl_CRANE_LOCATION_NOW_DZ.Size = new Size(168, 30);
            this.label40.Location = new Point(460, 382);
            this.label40.Size = new Size(170, 24);
            this.label40.Text = "편차";
            this.lbl_CRANE_LOCATION_TARGET_DZ.Font = new Font("굴림", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.lbl_CRANE_LOCATION_TARGET_DZ.Location = new Point(118, 472);
            this.lbl_CRANE_LOCATION_TARGET_DZ.Size = new Size(168, 30);
            this.label42.Location = new Point(5, 382);
            this.label42.Size = new Size(110, 24);
            this.label42.Text = "위치(m)";
            this.lbl_IL_Sca.Location = new Point(798, 436);
            this.lbl_IL_Sca.Size = new Size(127, 30);
            this.lbl_IL_Car.Location = new Point(798, 404);
            this.lbl_IL_Car.Size = new Size(127, 30);
            this.lbl_IL_Pick.Location = new Point(798, 372);
            this.lbl_IL_Pick.Size = new Size(127, 30);
            this.label75.Location = new Point(798, 346);
            this.label75.Size = new Size(127, 24);
            this.label75.Text = "상태";
            this.label74.Location = new Point(645, 346);
            this.label74.Size = new Size(150, 24);
            this.label74.Text = "설비";
            this.label81.Location = new Point(645, 318);
            this.label81.Size = new Size(280, 26);
            this.label81.Text = "인터락";
            this.btn_IL_Car.BackColor = Color.LightGray;
            this.btn_IL_Car.Location = new Point(645, 404);
            this.btn_IL_Car.Size = new Size(150, 30);
            this.btn_IL_Car.Text = "디파일러";
            this.btn_IL_Sca.BackColor = Color.LightGray;
            this.btn_IL_Sca.Location = new Point(645, 436);
            this.btn_IL_Sca.Size = new Size(150, 30);
            this.btn_IL_Sca.Text = "핸드스카핑";
            this.btn_IL_Pick.BackColor = Color.LightGray;
            this.btn_IL_Pick.Location = new Point(645, 372);
            this.btn_IL_Pick.Size = new Size(150, 30);
            this.btn_IL_Pick.Text = "파일러";
            this.textBox1.Location = new Point(1106, 607);
            this.textBox1.Size = new Size(72, 26);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.button1.BackColor = Color.LightGray;
            this.button1.Location = new Point(1183, 598);
            this.button1.Size = new Size(92, 44);
            this.button1.Text = "입력";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.btnPLC.BackColor = Color.LightGray;
            this.btnPLC.Location = new Point(530, 4);
            this.btnPLC.Size = new Size(100, 40);
            this.btnPLC.Text = "TONG PLC";
            this.lbl_Soft_LOCATION_NOW.Location = new Point(330, 82);
            this.lbl_Soft_LOCATION_NOW.Size = new Size(110, 32);
            this.label15.Location = new Point(226, 82);
            this.label15.Size = new Size(100, 32);
            this.label15.Text = "현재높이";
            this.lbl_Soft_LOCATION_TARGET.Location = new Point(110, 82);
            this.lbl_Soft_LOCATION_TARGET.Size = new Size(110, 32);
            this.label11.Location = new Point(6, 82);
            this.label11.Size = new Size(100, 32);
            this.label11.Text = "목표높이";
            this.lbl_NOW_JOB_THICK.Location = new Point(308, 162);
            this.lbl_NOW_JOB_THICK.Size = new Size(100, 26);
            this.label7.Location = new Point(210, 162);
            this.label7.Size = new Size(95, 26);
            this.label7.Text = "지시두께";
            this.lblSheave1.Location = new Point(6, 44);
            this.lblSheave1.Size = new Size(150, 32);
            this.lblSheave2.Location = new Point(160, 44);
            this.lblSheave2.Size = new Size(150, 32);
            this.lblTongKey.Location = new Point(314, 44);
            this.lblTongKey.Size = new Size(150, 32);
            this.lblTongMode.Location = new Point(6, 6);
            this.lblTongMode.Size = new Size(150, 32);
            this.lblTongMode_State.Location = new Point(160, 6);
            this.lblTongMode_State.Size = new Size(300, 32);
            this.lblMotor.Location = new Point(464, 6);
            this.lblMotor.Size = new Size(158, 32);
            this.label27.Location = new Point(645, 222);
            this.label27.Size = new Size(95, 26);
            this.label27.Text = "차량구분";
            this.lbl_CARJOB_JISI_DATA.Location = new Point(743, 250);
            this.lbl_CARJOB_JISI_DATA.Size = new Size(215, 26);
            this.label29.Location = new Point(962, 222);
            this.label29.Size = new Size(95, 26);
            this.label29.Text = "차량번호";
            this.label30.Location = new Point(645, 250);
            this.label30.Size = new Size(95, 26);
            this.label30.Text = "지시매수";
            this.lbl_CARJOB_INFO_NUM.Location = new Point(1060, 222);
            this.lbl_CARJOB_INFO_NUM.Size = new Size(215, 26);
            this.label33.Location = new Point(962, 250);
            this.label33.Size = new Size(95, 26);
            this.label33.Text = "잔여매수";
            this.lbl_CARJOB_INFO_TERM.Location = new Point(1060, 250);
            this.lbl_CARJOB_INFO_TERM.Size = new Size(215, 26);
            this.lbl_SLAB_NO5.Location = new Point(48, 352);
            this.lbl_SLAB_NO5.Size = new Size(190, 24);
            this.label59.Location = new Point(5, 326);
            this.label59.Size = new Size(40, 24);
            this.label59.Text = "4";
            this.lbl_SLAB_NO5_WEIGHT.Location = new Point(535, 352);
            this.lbl_SLAB_NO5_WEIGHT.Size = new Size(95, 24);
            this.lbl_SLAB_NO5_WIDTH.Location = new Point(339, 352);
            this.lbl_SLAB_NO5_WIDTH.Size = new Size(95, 24);
            this.lbl_SLAB_NO5_LENGTH.Location = new Point(437, 352);
            this.lbl_SLAB_NO5_LENGTH.Size = new Size(95, 24);
            this.lbl_SLAB_NO5_THICK.Location = new Point(241, 352);
            this.lbl_SLAB_NO5_THICK.Size = new Size(95, 24);
            this.lbl_SLAB_NO4.Location = new Point(48, 326);
            this.lbl_SLAB_NO4.Size = new Size(190, 24);
            this.label28.Location = new Point(5, 274);
            this.label28.Size = new Size(40, 24);
            this.label28.Text = "2";
            this.lbl_SLAB_NO4_WEIGHT.Location = new Point(535, 326);
            this.lbl_SLAB_NO4_WEIGHT.Size = new Size(95, 24);
            this.lbl_SLAB_NO3_WEIGHT.Location = new Point(535, 300);
            this.lbl_SLAB_NO3_WEIGHT.Size = new Size(95, 24);
            this.lbl_SLAB_NO4_WIDTH.Location = new Point(339, 326);
            this.lbl_SLAB_NO4_WIDTH.Size = new Size(95, 24);
            this.lbl_SLAB_NO3_WIDTH.Location = new Point(339, 300);
            this.lbl_SLAB_NO3_WIDTH.Size = new Size(95, 24);
            this.lbl_SLAB_NO3.Location = new Point(48, 300);
            this.lbl_SLAB_NO3.Size = new Size(190, 24);
            this.lbl_SLAB_NO4_LENGTH.Location = new Point(437, 326);
            this.lbl_SLAB_NO4_LENGTH.Size = new Size(95, 24);
            this.lbl_SLAB_NO3_LENGTH.Location = new Point(437, 300);
            this.lbl_SLAB_NO3_LENGTH.Size = new Size(95, 24);
            this.lbl_SLAB_NO4_THICK.Location = new Point(241, 326);
            this.lbl_SLAB_NO4_THICK.Size = new Size(95, 24);
            this.lbl_SLAB_NO3_THICK.Location = new Point(241, 300);
            this.lbl_SLAB_NO3_THICK.Size = new Size(95, 24);
            this.label55.Location = new Point(5, 300);
            this.label55.Size = new Size(40, 24);
            this.label55.Text = "3";
            this.lbl_SLAB_NO2.Location = new Point(48, 274);
            this.lbl_SLAB_NO2.Size = new Size(190, 24);
            this.label18.Location = new Point(48, 222);
            this.label18.Size = new Size(190, 24);
            this.label18.Text = "소재번호";
            this.lbl_SLAB_NO2_WEIGHT.Location = new Point(535, 274);
            this.lbl_SLAB_NO2_WEIGHT.Size = new Size(95, 24);
            this.lbl_SLAB_NO1_WEIGHT.Location = new Point(535, 248);
            this.lbl_SLAB_NO1_WEIGHT.Size = new Size(95, 24);
            this.label32.Location = new Point(339, 222);
            this.label32.Size = new Size(95, 24);
            this.label32.Text = "폭";
            this.lbl_SLAB_NO2_WIDTH.Location = new Point(339, 274);
            this.lbl_SLAB_NO2_WIDTH.Size = new Size(95, 24);
            this.lbl_SLAB_NO1_WIDTH.Location = new Point(339, 248);
            this.lbl_SLAB_NO1_WIDTH.Size = new Size(95, 24);
            this.label41.Location = new Point(437, 222);
            this.label41.Size = new Size(95, 24);
            this.label41.Text = "길이";
            this.lbl_SLAB_NO1.Location = new Point(48, 248);
            this.lbl_SLAB_NO1.Size = new Size(190, 24);
            this.label45.Location = new Point(535, 222);
            this.label45.Size = new Size(95, 24);
            this.label45.Text = "중량";
            this.label73.Location = new Point(5, 352);
            this.label73.Size = new Size(40, 24);
            this.label73.Text = "5";
            this.lbl_SLAB_NO2_LENGTH.Location = new Point(437, 274);
            this.lbl_SLAB_NO2_LENGTH.Size = new Size(95, 24);
            this.lbl_SLAB_NO1_LENGTH.Location = new Point(437, 248);
            this.lbl_SLAB_NO1_LENGTH.Size = new Size(95, 24);
            this.label20.Location = new Point(241, 222);
            this.label20.Size = new Size(95, 24);
            this.label20.Text = "두께";
            this.lbl_SLAB_NO2_THICK.Location = new Point(241, 274);
            this.lbl_SLAB_NO2_THICK.Size = new Size(95, 24);
            this.lbl_SLAB_NO1_THICK.Location = new Point(241, 248);
            this.lbl_SLAB_NO1_THICK.Size = new Size(95, 24);
            this.label16.Location = new Point(5, 248);
            this.label16.Size = new Size(40, 24);
            this.label16.Text = "1";
            this.lbl_COIL_INFO_WEIGHT.Location = new Point(513, 162);
            this.lbl_COIL_INFO_WEIGHT.Size = new Size(117, 26);
            this.label12.Location = new Point(415, 162);
            this.label12.Size = new Size(95, 26);
            this.label12.Text = "지시중량";
            this.label82.Location = new Point(645, 106);
            this.label82.Size = new Size(630, 26);
            this.label82.Text = "다음 작업";
            this.lbl_NEXT_JOB_DOWN.Location = new Point(1060, 162);
            this.lbl_NEXT_JOB_DOWN.Size = new Size(215, 26);
            this.label60.Location = new Point(962, 162);
            this.label60.Size = new Size(95, 26);
            this.label60.Text = "권하위치";
            this.lbl_NEXT_JOB_NumWeight.Location = new Point(743, 190);
            this.lbl_NEXT_JOB_NumWeight.Size = new Size(215, 26);
            this.label62.Location = new Point(645, 190);
            this.label62.Size = new Size(95, 26);
            this.label62.Text = "매수/중량";
            this.lbl_NEXT_JOB_NAME.Location = new Point(743, 134);
            this.lbl_NEXT_JOB_NAME.Size = new Size(532, 26);
            this.label56.Location = new Point(645, 134);
            this.label56.Size = new Size(95, 26);
            this.label56.Text = "작업명";
            this.lbl_NEXT_JOB_UP.Location = new Point(743, 162);
            this.lbl_NEXT_JOB_UP.Size = new Size(215, 26);
            this.label58.Location = new Point(645, 162);
            this.label58.Size = new Size(95, 26);
            this.label58.Text = "권상위치";
            this.label4.Location = new Point(645, 280);
            this.label4.Size = new Size(95, 32);
            this.label4.Text = "차량정지";
            this.btnNO5_BGY_STOP.BackColor = Color.LightGray;
            this.btnNO5_BGY_STOP.Location = new Point(1131, 280);
            this.btnNO5_BGY_STOP.Size = new Size(144, 32);
            this.btnNO5_BGY_STOP.Text = "NO5";
            this.btnNO5_BGY_STOP.Visible = false;
            this.btnNO5_BGY_STOP.Click += new System.EventHandler(this.btnNO5_BGY_STOP_Click);
            this.btnNO4_BGY_STOP.BackColor = Color.LightGray;
            this.btnNO4_BGY_STOP.Location = new Point(1034, 280);
            this.btnNO4_BGY_STOP.Size = new Size(95, 32);
            this.btnNO4_BGY_STOP.Text = "NO4";
            this.btnNO4_BGY_STOP.Visible = false;
            this.btnNO4_BGY_STOP.Click += new System.EventHandler(this.btnNO4_BGY_STOP_Click);
            this.btnNO3_BGY_STOP.BackColor = Color.LightGray;
            this.btnNO3_BGY_STOP.Location = new Point(937, 280);
            this.btnNO3_BGY_STOP.Size = new Size(95, 32);
            this.btnNO3_BGY_STOP.Text = "NO3";
            this.btnNO3_BGY_STOP.Visible = false;
            this.btnNO3_BGY_STOP.Click += new System.EventHandler(this.btnNO3_BGY_STOP_Click);
            this.btnNO2_BGY_STOP.BackColor = Color.LightGray;
            this.btnNO2_BGY_STOP.Location = new Point(840, 280);
            this.btnNO2_BGY_STOP.Size = new Size(95, 32);
            this.btnNO2_BGY_STOP.Text = "NO2";
            this.btnNO2_BGY_STOP.Visible = false;
            this.btnNO2_BGY_STOP.Click += new System.EventHandler(this.btnNO2_BGY_STOP_Click);
            this.btnNO1_BGY_STOP.BackColor = Color.LightGray;
            this.btnNO1_BGY_STOP.Location = new Point(743, 280);
            this.btnNO1_BGY_STOP.Size = new Size(95, 32);
            this.btnNO1_BGY_STOP.Text = "NO1";
            this.btnNO1_BGY_STOP.Visible = false;
            this.btnNO1_BGY_STOP.Click += new System.EventHandler(this.btnNO1_BGY_STOP_Click);
            this.btnModCha.BackColor = Color.LightGray;
            this.btnModCha.Location = new Point(950, 4);
            this.btnModCha.Size = new Size(100, 40);
            this.btnModCha.Text = "차상국모드";
            this.button2.BackColor = Color.LightGray;
            this.button2.Location = new Point(1185, 5);
            this.button2.Size = new Size(90, 40);
            this.button2.Text = "종료";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.pnlPlc.BorderStyle = BorderStyle.FixedSingle;
            this.pnlPlc.Location = new Point(645, 472);
            this.pnlPlc.Size = new Size(630, 120);
            this.pnlPlc.Controls.AddRange(new Control[] {
                this.lbl_Soft_LOCATION_NOW, this.label15, this.lbl_Soft_LOCATION_TARGET, this.label11,
                this.lblSheave1, this.lblSheave2, this.lblTongKey, this.lblTongMode, this.lblTongMode_State,
                this.lblMotor
            });
            this.btnPLCCD.BackColor = Color.LightGray;
            this.btnPLCCD.Location = new Point(635, 4);
            this.btnPLCCD.Size = new Size(100, 40);
            this.btnPLCCD.Text = "충돌방지PLC";
            this.btnModPLCCD.BackColor = Color.LightGray;
            this.btnModPLCCD.Location = new Point(1160, 4);
            this.btnModPLCCD.Size = new Size(100, 40);
            this.btnModPLCCD.Text = "충돌방지ON";
            this.btnPLCCDCommand.BackColor = Color.LightGray;
            this.btnPLCCDCommand.Location = new Point(850, 598);
            this.btnPLCCDCommand.Size = new Size(250, 44);
            this.btnPLCCDCommand.Text = "제어 없음";
            this.btnPLCCDState.BackColor = Color.LightGray;
            this.btnPLCCDState.Location = new Point(645, 598);
            this.btnPLCCDState.Size = new Size(200, 44);
            this.btnPLCCDState.Text = "충돌방지 사용중";
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Location = new Point(930, 318);
            this.panel1.Size = new Size(345, 126);
            this.panel1.Controls.AddRange(new Control[] {
                this.lbl_OTHER_JOB_NO, this.lbl_OTHER_JOB_UP, this.label13, this.label14,
                this.lbl_OTHER_JOB_DOWN, this.label19, this.lbl_OTHER_JOB_NO2, this.lbl_OTHER_JOB_UP2,
                this.lbl_OTHER_JOB_DOWN2, this.label5
            });
            this.lbl_OTHER_JOB_NO.Location = new Point(4, 58);
            this.lbl_OTHER_JOB_NO.Size = new Size(80, 30);
            this.lbl_OTHER_JOB_UP.Location = new Point(88, 58);
            this.lbl_OTHER_JOB_UP.Size = new Size(125, 30);
            this.label13.Location = new Point(4, 30);
            this.label13.Size = new Size(80, 24);
            this.label13.Text = "호기";
            this.label14.Location = new Point(88, 30);
            this.label14.Size = new Size(125, 24);
            this.label14.Text = "권상위치";
            this.lbl_OTHER_JOB_DOWN.Location = new Point(216, 58);
            this.lbl_OTHER_JOB_DOWN.Size = new Size(123, 30);
            this.label19.Location = new Point(216, 30);
            this.label19.Size = new Size(123, 24);
            this.label19.Text = "권하위치";
            this.lbl_OTHER_JOB_NO2.Location = new Point(4, 90);
            this.lbl_OTHER_JOB_NO2.Size = new Size(80, 30);
            this.lbl_OTHER_JOB_UP2.Location = new Point(88, 90);
            this.lbl_OTHER_JOB_UP2.Size = new Size(125, 30);
            this.lbl_OTHER_JOB_DOWN2.Location = new Point(216, 90);
            this.lbl_OTHER_JOB_DOWN2.Size = new Size(123, 30);
            this.label5.Location = new Point(0, 0);
            this.label5.Size = new Size(343, 26);
            this.label5.Text = "타 크레인 작업";
            this.lbl_CARJOB_INFO_GBN.Location = new Point(743, 222);
            this.lbl_CARJOB_INFO_GBN.Size = new Size(215, 26);
            this.lbl_NOW_JOB_LEN.Location = new Point(308, 190);
            this.lbl_NOW_JOB_LEN.Size = new Size(100, 26);
            this.label17.Location = new Point(210, 190);
            this.label17.Size = new Size(95, 26);
            this.label17.Text = "최대길이";
            this.lbl_NOW_JOB_THK.Location = new Point(103, 190);
            this.lbl_NOW_JOB_THK.Size = new Size(100, 26);
            this.label22.Location = new Point(5, 190);
            this.label22.Size = new Size(95, 26);
            this.label22.Text = "적용두께";
            foreach (Label l in new Label[] {
                this.label3, this.label10, this.label8, this.label6, this.label44, this.label46,
                this.label48, this.label50, this.label38, this.label40, this.label42, this.label75,
                this.label74, this.label15, this.label11, this.label7, this.label27, this.label29,
                this.label30, this.label33, this.label59, this.label28, this.label55, this.label18,
                this.label32, this.label41, this.label45, this.label73, this.label20, this.label16,
                this.label12, this.label60, this.label62, this.label56, this.label58, this.label4,
                this.label13, this.label14, this.label19, this.label17, this.label22
            })
            {
                l.BackColor = Color.SteelBlue;
                l.ForeColor = Color.White;
                l.TextAlign = ContentAlignment.MiddleCenter;
            }
            foreach (Label l in new Label[] {
                this.label2, this.label1, this.label81, this.label82, this.label5
            })
            {
                l.BackColor = Color.Navy;
                l.ForeColor = Color.White;
                l.TextAlign = ContentAlignment.MiddleLeft;
            }
            foreach (Label l in new Label[] {
                this.lbl_NOW_JOB_UP, this.lbl_NOW_JOB_NAME, this.lbl_NOW_JOB_DOWN, this.lbl_NOW_JOB_NUM,
                this.lbl_CRANE_LOCATION_GAP_DZ, this.lbl_CRANE_LOCATION_GAP_DX,
                this.lbl_CRANE_LOCATION_NOW_DX, this.lbl_CRANE_LOCATION_TARGET_DX,
                this.lbl_CRANE_LOCATION_GAP_DY, this.lbl_CRANE_LOCATION_NOW_DY,
                this.lbl_CRANE_LOCATION_TARGET_DY, this.lbl_CRANE_LOCATION_NOW_DZ,
                this.lbl_CRANE_LOCATION_TARGET_DZ, this.lbl_IL_Sca, this.lbl_IL_Car, this.lbl_IL_Pick,
                this.lbl_Soft_LOCATION_NOW, this.lbl_Soft_LOCATION_TARGET, this.lbl_NOW_JOB_THICK,
                this.lblSheave1, this.lblSheave2, this.lblTongKey, this.lblTongMode, this.lblTongMode_State,
                this.lblMotor, this.lbl_CARJOB_JISI_DATA, this.lbl_CARJOB_INFO_NUM,
                this.lbl_CARJOB_INFO_TERM, this.lbl_SLAB_NO5, this.lbl_SLAB_NO5_WEIGHT,
                this.lbl_SLAB_NO5_WIDTH, this.lbl_SLAB_NO5_LENGTH, this.lbl_SLAB_NO5_THICK,
                this.lbl_SLAB_NO4, this.lbl_SLAB_NO4_WEIGHT, this.lbl_SLAB_NO3_WEIGHT,
                this.lbl_SLAB_NO4_WIDTH, this.lbl_SLAB_NO3_WIDTH, this.lbl_SLAB_NO3,
                this.lbl_SLAB_NO4_LENGTH, this.lbl_SLAB_NO3_LENGTH, this.lbl_SLAB_NO4_THICK,
                this.lbl_SLAB_NO3_THICK, this.lbl_SLAB_NO2, this.lbl_SLAB_NO2_WEIGHT,
                this.lbl_SLAB_NO1_WEIGHT, this.lbl_SLAB_NO2_WIDTH, this.lbl_SLAB_NO1_WIDTH,
                this.lbl_SLAB_NO1, this.lbl_SLAB_NO2_LENGTH, this.lbl_SLAB_NO1_LENGTH,
                this.lbl_SLAB_NO2_THICK, this.lbl_SLAB_NO1_THICK, this.lbl_COIL_INFO_WEIGHT,
                this.lbl_NEXT_JOB_DOWN, this.lbl_NEXT_JOB_NumWeight, this.lbl_NEXT_JOB_NAME,
                this.lbl_NEXT_JOB_UP, this.lbl_OTHER_JOB_NO, this.lbl_OTHER_JOB_UP, this.lbl_OTHER_JOB_DOWN,
                this.lbl_OTHER_JOB_NO2, this.lbl_OTHER_JOB_UP2, this.lbl_OTHER_JOB_DOWN2,
                this.lbl_CARJOB_INFO_GBN, this.lbl_NOW_JOB_LEN, this.lbl_NOW_JOB_THK
            })
            {
                l.BackColor = Color.White;
                l.BorderStyle = BorderStyle.FixedSingle;
                l.TextAlign = ContentAlignment.MiddleCenter;
            }
            this.imageList2.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList2.ImageSize = new Size(60, 30);
            this.imageList2.Images.Add(new Bitmap(60, 30));
            this.imageList2.Images.Add(new Bitmap(60, 30));
            this.imageList2.Images.Add(new Bitmap(60, 30));
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.timer2.Interval = 200;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            this.timer3.Interval = 3000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            this.timer4.Interval = 1500;
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.LightSteelBlue;
            this.ClientSize = new Size(1280, 990);
            this.Font = new Font("굴림", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "후판슬라브 차상국";
            this.Controls.AddRange(new Control[] {
                this.backpanel4, this.backpanel3, this.backpanel1, this.backpanel2, this.label3,
                this.pnlCrane, this.lbl_NOW_JOB_UP, this.lbl_NOW_JOB_NAME, this.label10,
                this.lbl_NOW_JOB_DOWN, this.label8, this.lbl_NOW_JOB_NUM, this.label6,
                this.lbl_CRANE_LOCATION_GAP_DZ, this.lbl_CRANE_LOCATION_GAP_DX, this.label44,
                this.lbl_CRANE_LOCATION_NOW_DX, this.label46, this.lbl_CRANE_LOCATION_TARGET_DX,
                this.label48, this.lbl_CRANE_LOCATION_GAP_DY, this.label50, this.lbl_CRANE_LOCATION_NOW_DY,
                this.lbl_CRANE_LOCATION_TARGET_DY, this.label38, this.lbl_CRANE_LOCATION_NOW_DZ,
                this.label40, this.lbl_CRANE_LOCATION_TARGET_DZ, this.label42, this.lbl_IL_Sca,
                this.lbl_IL_Car, this.lbl_IL_Pick, this.label75, this.label74, this.label81, this.btn_IL_Car,
                this.btn_IL_Sca, this.btn_IL_Pick, this.textBox1, this.button1, this.lbl_NOW_JOB_THICK,
                this.label7, this.label27, this.lbl_CARJOB_JISI_DATA, this.label29, this.label30,
                this.lbl_CARJOB_INFO_NUM, this.label33, this.lbl_CARJOB_INFO_TERM, this.lbl_SLAB_NO5,
                this.label59, this.lbl_SLAB_NO5_WEIGHT, this.lbl_SLAB_NO5_WIDTH, this.lbl_SLAB_NO5_LENGTH,
                this.lbl_SLAB_NO5_THICK, this.lbl_SLAB_NO4, this.label28, this.lbl_SLAB_NO4_WEIGHT,
                this.lbl_SLAB_NO3_WEIGHT, this.lbl_SLAB_NO4_WIDTH, this.lbl_SLAB_NO3_WIDTH,
                this.lbl_SLAB_NO3, this.lbl_SLAB_NO4_LENGTH, this.lbl_SLAB_NO3_LENGTH,
                this.lbl_SLAB_NO4_THICK, this.lbl_SLAB_NO3_THICK, this.label55, this.lbl_SLAB_NO2,
                this.label18, this.lbl_SLAB_NO2_WEIGHT, this.lbl_SLAB_NO1_WEIGHT, this.label32,
                this.lbl_SLAB_NO2_WIDTH, this.lbl_SLAB_NO1_WIDTH, this.label41, this.lbl_SLAB_NO1,
                this.label45, this.label73, this.lbl_SLAB_NO2_LENGTH, this.lbl_SLAB_NO1_LENGTH, this.label20,
                this.lbl_SLAB_NO2_THICK, this.lbl_SLAB_NO1_THICK, this.label16, this.lbl_COIL_INFO_WEIGHT,
                this.label12, this.label82, this.lbl_NEXT_JOB_DOWN, this.label60,
                this.lbl_NEXT_JOB_NumWeight, this.label62, this.lbl_NEXT_JOB_NAME, this.label56,
                this.lbl_NEXT_JOB_UP, this.label58, this.label4, this.btnNO5_BGY_STOP, this.btnNO4_BGY_STOP,
                this.btnNO3_BGY_STOP, this.btnNO2_BGY_STOP, this.btnNO1_BGY_STOP, this.pnlPlc,
                this.btnPLCCDCommand, this.btnPLCCDState, this.panel1, this.lbl_CARJOB_INFO_GBN,
                this.lbl_NOW_JOB_LEN, this.label17, this.lbl_NOW_JOB_THK, this.label22
            });
            this.FormClosed += new FormClosedEventHandler(this.HmiScreen_FormClosed);
            this.Load += new System.EventHandler(this.HmiScreen_Load);
            this.KeyPress += new KeyPressEventHandler(this.HmiScreen_KeyPress);
            this.backpanel4.ResumeLayout(false);
            this.backpanel3.ResumeLayout(false);
            this.backpanel1.ResumeLayout(false);
            this.backpanel2.ResumeLayout(false);
            this.pnlCrane.ResumeLayout(false);
            this.pnlPlc.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
