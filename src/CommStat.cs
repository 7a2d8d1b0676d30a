/*
 * Shows a small status window for the links: six labels turn LawnGreen or DarkOrange from the
 * connection flags in Common, and seven read-only text boxes show the message strings held on the
 * HmiScreen passed in. The constructor builds the controls, fills them once through StatDisp, then
 * starts a one-second timer whose tick calls StatDisp again. Closing the window stops and disposes
 * that timer. Captions and values are matched only by array index, so the order of the caption
 * arrays here must follow the order of the flags and strings in StatDisp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CLTS
{
    /// <summary>
    /// 통신상태 창: 각 링크의 연결 상태(Common)와 화면이 마지막으로 주고받은 전문(HmiScreen)을
    /// 열려 있는 동안 1초마다 다시 보여준다.
    /// </summary>
    public class CommStat : Form
    {
        private HmiScreen hmi;
        /// <summary>
        /// Sizes 6 and 7 drive the loops in both the constructor and StatDisp, so each must equal
        /// the length of its caption array and its value array, or indexing throws.
        /// </summary>
        private Label[] lblStat = new Label[6];
        private TextBox[] txtMsg = new TextBox[7];
        private Timer timer1 = new Timer();

        public CommStat(HmiScreen hmi)
        {
            this.hmi = hmi;
            string[] strStat = { "서버", "DX 레이저", "DY 레이저", "DZ 레이저", "TONG PLC", "충돌방지 PLC" };
            string[] strMsg = { "서버 수신", "서버 송신", "DX 수신", "DY 수신", "DZ 수신", "PLC 수신", "PLC 송신" };

            this.Text = "통신 상태";
            this.ClientSize = new Size(900, 300);
            this.StartPosition = FormStartPosition.CenterScreen;
            for (int i = 0; i < lblStat.Length; i++)
            {
                lblStat[i] = new Label();
                lblStat[i].BorderStyle = BorderStyle.FixedSingle;
                // Labels sit in one row 147 px apart: the sixth, i = 5, starts at x = 745 and ends
                // at 885, inside the 900 px client width.
                lblStat[i].Location = new Point(10 + 147 * i, 10);
                lblStat[i].Size = new Size(140, 30);
                lblStat[i].Text = strStat[i];
                lblStat[i].TextAlign = ContentAlignment.MiddleCenter;
                this.Controls.Add(lblStat[i]);
            }
            for (int i = 0; i < txtMsg.Length; i++)
            {
                Label lbl = new Label();
                lbl.Location = new Point(10, 53 + 34 * i);
                lbl.Size = new Size(90, 24);
                lbl.Text = strMsg[i];
                this.Controls.Add(lbl);
                txtMsg[i] = new TextBox();
                txtMsg[i].Location = new Point(100, 50 + 34 * i);
                txtMsg[i].ReadOnly = true;
                txtMsg[i].Size = new Size(790, 24);
                this.Controls.Add(txtMsg[i]);
            }

            // Filling the controls here shows colors and messages at once instead of after the
            // first tick a second later.
            StatDisp();
            timer1.Interval = 1000;
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Enabled = true;
            this.FormClosed += new FormClosedEventHandler(CommStat_FormClosed);
        }

        private void StatDisp()
        {
            bool[] bStat = { Common.bTcpStat, Common.bDxStat, Common.bDyStat, Common.bDzStat, Common.bSbPlcStat, Common.bCDPlcStat };
            string[] strMsg = { hmi.strRcvMsg, hmi.strSendMsg, hmi.strGxMsg, hmi.strGyMsg, hmi.strGzMsg, hmi.strRcvMsgPLC, hmi.strSendMsgPLC };

            for (int i = 0; i < lblStat.Length; i++)
            {
                lblStat[i].BackColor = bStat[i] ? Color.LawnGreen : Color.DarkOrange;
            }
            for (int i = 0; i < txtMsg.Length; i++)
            {
                txtMsg[i].Text = strMsg[i];
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            StatDisp();
        }

        private void CommStat_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops further ticks before disposing the timer, which was created without a
            // container and so is not disposed with the form's components.
            timer1.Enabled = false;
            timer1.Dispose();
        }
    }
}
