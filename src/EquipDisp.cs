/*
 * Draws crane and target markers as WinForms labels on a panel, turning field coordinates into
 * pixel positions. EquipDisp holds the shared scaling. Each axis is scaled from a coordinate range
 * onto the panel size less a margin on both sides, then mirrored or offset according to direction
 * strings in Common. CraneDisp moves a crosshair of two line labels and a pick image. ImpactCrane
 * moves a small framed box with a number and a distance readout along X only. LocationDisp places
 * a target square and a product box. Each subclass reads the panel size once, when it is built or
 * creates its controls, and scales against those numbers on every later call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CLTS
{
    public class EquipDisp
    {
        /// <summary>
        /// Task code written with each error line this class sends to the log.
        /// </summary>
        private const string TASK = "EQP";

        /// <summary>
        /// Margins in pixels: each is subtracted twice from its panel dimension so scaled positions
        /// keep a border, and it is also the result returned when scaling fails early.
        /// </summary>
        private int intXStartPoint = 20;
        private int intYStartPoint = 15;

        private LogManage log = new LogManage();

        #region 좌표 취득
        /// <summary>
        /// Scales intCurX from 0..intXMax onto the panel width less both margins, then applies the
        /// direction read from Common.strCraneDir. Example: width 840 leaves 800 usable, and
        /// intCurX 5000 of 20000 gives 200. With "+" the result is 220; otherwise 200 - 20 = 180 is
        /// taken from 800, giving 620, so the axis runs right to left.
        /// </summary>
        protected int GetXLocation(string strCabinDir, int intScreenXMax, int intCurX, int intXMax)
        {
            int intX = intXStartPoint;
            intScreenXMax = intScreenXMax - (intXStartPoint * 2);

            try
            {
                // The product is taken before dividing so small ratios are not truncated to zero;
                // an intXMax of 0 throws here, leaving intX at the margin value 20.
                intX = (intScreenXMax * intCurX) / intXMax;

                if (Common.strCraneDir.Equals("+"))
                {
                    intX = intX + intXStartPoint;
                }
                else
                {
                    //크레인의 현재 X좌표를 구한뒤 화면의 오른쪽 좌표에서부터 뺀다.
                    intX = intX - intXStartPoint;
                    intX = intScreenXMax - intX;
                }
            }
            catch(Exception ex)
            {
                // The error is logged and the method still returns intX as far as it was computed.
                string strMsg = "GetXLocation()메서드 Exception Message[" + ex.Message + "] ";
                log.LogErrorWrite(TASK, strMsg);
            }

            return intX;
        }

        /// <summary>
        /// The same scaling for the vertical axis, with the direction read from Common.strCabinDir.
        /// With "+" the axis is flipped: height 430 leaves 400 usable, intCurY 3000 of 12000 gives
        /// 100, then 85, then 400 - 85 = 315. Any other direction only adds the margin, giving 115.
        /// </summary>
        protected int GetYLocation(string strCabinDir, int intScreenYMax, int intCurY, int intYMax)
        {
            int intY = intYStartPoint;
            intScreenYMax = intScreenYMax - (intYStartPoint *2);
            try
            {
                // An intYMax of 0 throws here, and the empty catch below then returns the 15-pixel
                // margin with nothing logged.
                intY = (intScreenYMax * intCurY) / intYMax;

                if (Common.strCabinDir.Equals("+"))
                {
                    intY = intY - intYStartPoint;
                    //크레인의 현재 Y좌표를 구한뒤 화면의 아래쪽 좌표에서부터 뺀다.
                    intY = intScreenYMax - intY;
                }
                else
                {                    
                    intY = intY + intYStartPoint;
                }
            }
            catch { }

            return intY;

        }
        #endregion
    }

    /// <summary>
    /// Crosshair display: a full-width horizontal line and a full-height vertical line whose
    /// crossing marks the crane, plus a pick image centred on that crossing.
    /// </summary>
    public class CraneDisp : EquipDisp
    {
        private Panel panel;
        private ImageList imgList;
        private Label lblCrHor = new Label();
        private Label lblCrVer = new Label();
        private Label lblPickSlab = new Label();

        /// <summary>
        /// Captured in the constructor; CraneMove scales against these even if the panel is later
        /// resized, while the line lengths follow the live panel size.
        /// </summary>
        int intScreenXMax, intScreenYMax;

        /// <summary>
        /// Adds the three labels to the panel at the origin. imgList must hold at least three
        /// images, because index 2 is read for the pick image, and that image stays hidden until
        /// CraneMove shows it.
        /// </summary>
        public CraneDisp(Panel panel, ImageList imgList)
        {   
            this.panel = panel;            
            this.imgList = imgList;

            #region 양중기 수평방향 Line을 그린다.
            this.panel.Controls.Add(lblCrHor);
            lblCrHor.BackColor = System.Drawing.Color.White;
            lblCrHor.Location = new System.Drawing.Point(0, 0);
            lblCrHor.Name = "lblCrHor";
            lblCrHor.Size = new System.Drawing.Size(this.panel.Width, 2);
            lblCrHor.TabIndex = 0;
            #endregion

            #region 양중기 수직방향 Line을 그린다.
            this.panel.Controls.Add(lblCrVer);
            lblCrVer.BackColor = System.Drawing.Color.White;
            lblCrVer.Location = new System.Drawing.Point(0, 0);
            lblCrVer.Name = "lblCrVer";
            lblCrVer.Size = new System.Drawing.Size(2, this.panel.Height);
            lblCrVer.TabIndex = 1;
            #endregion

            #region 양중기 중앙에 픽업상태 보여준다.
            this.panel.Controls.Add(lblPickSlab);
            lblPickSlab.BackColor = System.Drawing.Color.Transparent;
            lblPickSlab.Image = imgList.Images[2];
            lblPickSlab.Location = new System.Drawing.Point(0, 0);
            lblPickSlab.Name = "lblPickCoil";
            lblPickSlab.Size = new System.Drawing.Size(60, 30);
            lblPickSlab.TabIndex = 0;
            lblPickSlab.Visible = false;
            #endregion

            intScreenXMax = panel.Width;
            intScreenYMax = panel.Height;

            //양중기 위치라인을 제일 앞으로
            lblCrHor.BringToFront();
            // Raising the lines first and the pick label last keeps the pick image drawn over the
            // lines where they cross.
            lblCrVer.BringToFront();
            //양중기 크인위치는 제일 앞으로
            lblPickSlab.BringToFront();
        }

        #region 양중기 위치라인 이동
        /// <summary>
        /// Normal mode scales against the configured maxima. Approach mode maps an offset of ±10000
        /// around 10000 onto the panel. For example, at width 840 intCurX 5000 gives 5000 of
        /// 20000, 200 px before direction is applied.
        /// </summary>
        public void CraneMove(int intCurX, int intCurY, bool bVisible)
        {
            int intX = 0;
            int intY = 0;

            // The pick image's visibility follows bVisible on every call, whatever the position.
            lblPickSlab.Visible = bVisible;

            intY = GetYLocation(Common.strCabinDir, intScreenYMax, intCurY, Common.intMaxDY);

            if (!Common.m_bApproach)
            {
                intX = GetXLocation(Common.strCabinDir, intScreenXMax, intCurX, Common.intMaxDX);
                //가로,세로선 
                lblCrHor.Size = new System.Drawing.Size(panel.Width, 2);
                lblCrVer.Size = new System.Drawing.Size(2, panel.Height);
            }
            else
            {
                // In approach mode intCurX is an offset scaled against a fixed 20000 instead of
                // Common.intMaxDX. An offset of 0 becomes 10000 of 20000, the middle of the usable
                // width, before the direction margin is applied. The lines are drawn 5 pixels
                // thick instead of 2.
                intX = GetXLocation(Common.strCabinDir, intScreenXMax, 10000 - intCurX, 20000);
                //가로,세로선 
                lblCrHor.Size = new System.Drawing.Size(panel.Width, 5);
                lblCrVer.Size = new System.Drawing.Size(5, panel.Height);
            }

            //센터에 표시되도록 
            lblCrHor.Top = intY;
            // Only Top and Left move, so the lines keep spanning the panel and cross at (intX,
            // intY).
            lblCrVer.Left = intX;
            // Subtracting half of the 60x30 label size centres the pick image on the crossing.
            lblPickSlab.Location = new Point(intX - 30, intY - 15);
        }
        #endregion
    }

    /// <summary>
    /// Crane marker moved along X only: a frame of four lime bars, a number label and a distance
    /// readout. CraneCreate must run before CraneMove, because it adds the labels to the panel and
    /// records the size that the scaling uses.
    /// </summary>
    public class ImpactCrane : EquipDisp
    {
        private Panel panel;

        int intScreenXMax, intScreenYMax;

        private Label lblCrUp = new Label();
        private Label lblCrDn = new Label();
        private Label lblCrLeft = new Label();
        private Label lblCrRight = new Label();
        private Label lblNo = new Label();
        private Label lblLocation = new Label();

        public ImpactCrane(Panel panel)
        {
            this.panel = panel;
        }

        /// <summary>
        /// Builds the frame at intXPosi. The top and bottom bars are 20 pixels wide, at y 2 and at
        /// height - 22, and the side bars run between them at intXPosi and intXPosi + 20. The
        /// number label sits above the bottom bar and the readout sits below it.
        /// </summary>
        public void CraneCreate(int intXPosi)
        {
            #region Location
            this.panel.Controls.Add(this.lblLocation);
            this.lblLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblLocation.Font = new System.Drawing.Font("굴림체", 12F, System.Drawing.FontStyle.Bold,
                                                                  System.Drawing.GraphicsUnit.Point,
                                                                  ((byte)(129)));
            this.lblLocation.ForeColor = System.Drawing.Color.White;
            this.lblLocation.Location = new System.Drawing.Point(intXPosi - 10, this.panel.Height - 20);
            this.lblLocation.Name = "lblLoaction";
            this.lblLocation.Size = new System.Drawing.Size(60, 20);
            this.lblLocation.TabIndex = 6;
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            #endregion

            #region Line Up
            this.panel.Controls.Add(this.lblCrUp);
            this.lblCrUp.BackColor = System.Drawing.Color.Lime;
            this.lblCrUp.Location = new System.Drawing.Point(intXPosi, 2);
            this.lblCrUp.Name = "lblCrUp";
            this.lblCrUp.Size = new System.Drawing.Size(20, 2);
            this.lblCrUp.TabIndex = 0;
            #endregion

            #region Line Down
            this.panel.Controls.Add(this.lblCrDn);
            this.lblCrDn.BackColor = System.Drawing.Color.Lime;
            this.lblCrDn.Location = new System.Drawing.Point(intXPosi, this.panel.Height - 22);
            this.lblCrDn.Name = "lblCrDn";
            this.lblCrDn.Size = new System.Drawing.Size(20, 2);
            this.lblCrDn.TabIndex = 2;
            #endregion

            #region Line Left
            this.panel.Controls.Add(this.lblCrLeft);
            this.lblCrLeft.BackColor = System.Drawing.Color.Lime;
            this.lblCrLeft.Location = new System.Drawing.Point(intXPosi, 2);
            this.lblCrLeft.Name = "lblCrLeft";
            this.lblCrLeft.Size = new System.Drawing.Size(2, this.panel.Height - 22);
            this.lblCrLeft.TabIndex = 3;
            #endregion

            #region Line Right
            this.panel.Controls.Add(this.lblCrRight);
            this.lblCrRight.BackColor = System.Drawing.Color.Lime;
            this.lblCrRight.Location = new System.Drawing.Point(intXPosi + 20, 2);
            this.lblCrRight.Name = "lblRight";
            this.lblCrRight.Size = new System.Drawing.Size(2, this.panel.Height - 22);
            this.lblCrRight.TabIndex = 4;
            #endregion

            #region Crane No
            this.panel.Controls.Add(this.lblNo);
            this.lblNo.BackColor = System.Drawing.Color.Gold;
            this.lblNo.Font = new System.Drawing.Font("굴림체", 9.75F, System.Drawing.FontStyle.Bold,
                                                                             System.Drawing.GraphicsUnit.Point,
                                                                             ((byte)(129)));
            this.lblNo.ForeColor = System.Drawing.Color.Black;
            this.lblNo.Location = new System.Drawing.Point(intXPosi, this.panel.Height - 80);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(22, 40);
            this.lblNo.TabIndex = 5;
            this.lblNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            #endregion

            // Set here and not in the constructor, so a CraneMove before CraneCreate scales
            // against a width of 0.
            this.intScreenXMax = panel.Width;
            this.intScreenYMax = panel.Height;

            this.lblNo.BringToFront();
            this.lblCrDn.BringToFront();
            this.lblCrUp.BringToFront();
            this.lblCrRight.BringToFront();
            this.lblCrLeft.BringToFront();
            this.lblLocation.BringToFront();
        }

        public void CraneVisible(bool bVisible)
        {
            #region Crane Line Visible 숨김
            this.lblCrUp.Visible = bVisible;
            this.lblCrDn.Visible = bVisible;
            this.lblCrRight.Visible = bVisible;
            this.lblCrLeft.Visible = bVisible;
            this.lblNo.Visible = bVisible;
            this.lblLocation.Visible = bVisible;
                    #endregion
        }

        #region Crane Move
        /// <summary>
        /// Moves the frame to the scaled X so it spans intX - 10 to intX + 12. The marker's
        /// vertical placement from CraneCreate is unchanged.
        /// </summary>
        public void CraneMove(int intCurX, int intDirection)
        {
            int intX = 0;

            intX = GetXLocation(Common.strCabinDir, intScreenXMax, intCurX, Common.intMaxDX);

            //Up
            this.lblCrUp.Left = intX - 10;
            //Down
            this.lblCrDn.Left = intX - 10;
            //Right
            this.lblCrRight.Left = intX + 10;
            //Left
            this.lblCrLeft.Left = intX - 10;
            //No
            this.lblNo.Left = intX - 10;

            // The readout moves only when intDirection is 3 or 9; for any other value it keeps its
            // last position while its text still updates.
            if (intDirection == 3)
            {
                lblLocation.Left = intX - 30;
            }

            if (intDirection == 9)
            {
                lblLocation.Left = intX - 30;
            }

            // Unsigned distance between intCurX and Common.intDX: 15000 against 12000 shows 3000.
            lblLocation.Text = Convert.ToString(Math.Abs(intCurX - Common.intDX));
        }
        #endregion

        #region Crane No
        public void CraneName(string strCrName)
        {
            lblNo.Text = strCrName;
        }
        #endregion
    }

    /// <summary>
    /// Target and product markers for the pick, put and ready phases. CreateControl must run first
    /// for any of the display methods to show something, since it adds both labels to the panel.
    /// </summary>
    public class LocationDisp : EquipDisp
    {
        private Panel panel;
        private ImageList imgList;

        //목표위치, 제품
        private Label lblTarget = new Label();
        private Label lblProduct = new Label();

        int intScreenXMax, intScreenYMax;

        public LocationDisp(Panel panel, ImageList imgList)
        {
            this.panel = panel;
            this.imgList = imgList;

            intScreenXMax = panel.Width;
            intScreenYMax = panel.Height;
        }


        /// <summary>
        /// Both labels start hidden at the origin. The product box is raised last, so it covers the
        /// target where they overlap.
        /// </summary>
        public void CreateControl()
        {
            #region 표시구간
            #region lblProduct
            this.panel.Controls.Add(this.lblProduct);
            this.lblProduct.BackColor = System.Drawing.Color.Yellow;
            this.lblProduct.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblProduct.Location = new System.Drawing.Point(0, 0);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(60, 30);
            this.lblProduct.TabIndex = 1;
            this.lblProduct.Visible = false;
            #endregion
            #region lblTaget
            this.panel.Controls.Add(this.lblTarget);
            this.lblTarget.BackColor = System.Drawing.Color.Red;
            this.lblTarget.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTarget.Location = new System.Drawing.Point(0, 0);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(10, 10); 
            this.lblTarget.TabIndex = 0;
            this.lblTarget.Visible = false;
            #endregion
            #endregion

            this.lblTarget.BringToFront();
            this.lblProduct.BringToFront();
        }

        #region 대기구간 표시
        public void WaitDisp()
        {
            //대기구간
            lblTarget.Visible = false;
            lblProduct.Visible = false;
        }
        #endregion

        #region Pick 표시
        /// <summary>
        /// When bVisible is true the target is shown in red. When it is false the target only turns
        /// light green and keeps its current visibility, so a target already on screen stays there.
        /// </summary>
        public void PickDisp(int intX, int intY, bool bVisible, int intOrdCnt)
        {
            if (bVisible)
            {
                lblTarget.Visible = bVisible;
                lblTarget.BackColor = System.Drawing.Color.Red;
            }   
            else
            {
                lblTarget.BackColor = System.Drawing.Color.LightGreen;
            }

            int intX2 = 0;
            int intY2 = GetYLocation(Common.strCabinDir, intScreenYMax, intY, Common.intMaxDY);

            // Normal mode places an 8-pixel square around the scaled point. Approach mode ignores
            // intX and pins a 15-pixel square to the panel's horizontal centre, with Y still
            // scaled.
            if (!Common.m_bApproach)
            {
                intX2 = GetXLocation(Common.strCabinDir, intScreenXMax, intX, Common.intMaxDX);
                this.lblTarget.Size = new System.Drawing.Size(8, 8);
                this.lblTarget.Location = new System.Drawing.Point(intX2 - 3, intY2 - 3);
            }
            else
            {
                intX2 = intScreenXMax / 2;

                this.lblTarget.Size = new System.Drawing.Size(15, 15);
                this.lblTarget.Location = new System.Drawing.Point(intX2 - 5, intY2 - 5);
            }
        }
        #endregion

        #region Put 표시
        /// <summary>
        /// Uses the same placement as PickDisp and also clears the product image.
        /// </summary>
        public void PutDisp(int intX, int intY, bool bVisible) 
        {
            if (bVisible)
            {
                lblTarget.Visible = bVisible;
                lblTarget.BackColor = System.Drawing.Color.Red;
            } 
            else
            {
                lblTarget.BackColor = System.Drawing.Color.LightGreen;
            }

            int intX2 = 0;
            int intY2 = GetYLocation(Common.strCabinDir, intScreenYMax, intY, Common.intMaxDY);

            if (!Common.m_bApproach)
            {
                intX2 = GetXLocation(Common.strCabinDir, intScreenXMax, intX, Common.intMaxDX);
                this.lblTarget.Size = new System.Drawing.Size(8, 8);
                this.lblTarget.Location = new System.Drawing.Point(intX2 - 3, intY2 - 3);
            }
            else
            {
                intX2 = intScreenXMax / 2;

                this.lblTarget.Size = new System.Drawing.Size(15, 15);
                this.lblTarget.Location = new System.Drawing.Point(intX2 - 5, intY2 - 5);
            }

            lblProduct.Image = null;
        }
        #endregion

        #region 준비구간 표시
        /// <summary>
        /// Sets both labels' visibility straight from bVisible and uses normal scaling whatever the
        /// approach flag. The 10-pixel target is offset by 5 and the 60x30 product box by half its
        /// size, so both are centred on the point.
        /// </summary>
        public void ReadyDisp(int intX, int intY, bool bVisible)
        {
            this.lblTarget.Visible = bVisible;
            this.lblProduct.Visible = bVisible;

            int intX2 = GetXLocation(Common.strCabinDir, intScreenXMax, intX, Common.intMaxDX);
            int intY2 = GetYLocation(Common.strCabinDir, intScreenYMax, intY, Common.intMaxDY);

            lblTarget.Location  = new Point(intX2 - 5, intY2 - 5);
            lblProduct.Location = new Point(intX2 - 30, intY2 - 15);
            lblProduct.Image = null;
        }
        #endregion
    }
}
