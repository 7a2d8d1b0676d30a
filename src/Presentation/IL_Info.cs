/*
 * Windows Forms dialog with no controls: the constructor runs InitializeComponent, which sets
 * font-based scaling, a 576×332 client area, the icon from the form's resources and the caption,
 * and Dispose releases the designer's component container.
 */
using System.ComponentModel;
using System.Drawing;

namespace CLTS.Presentation
{
	public class IL_Info : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;

		public IL_Info()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IL_Info));
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(576, 332);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "IL_Info";
			this.Text = "인터락 정보";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
