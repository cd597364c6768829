using System.Windows.Forms;
using System.ComponentModel;

namespace AutomaticEmailProcessor
{
	public class UserControlTemplate : System.Windows.Forms.UserControl
	{
        #region consructor
        public UserControlTemplate()
		{
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }
        #endregion
        
        #region designer code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// True when this control or any control above it is hosted in the Windows Forms designer.
        /// </summary>
        public bool IsDesignerHosted
        {
            get
            {
                //first check if we are in design mode (then we don't need to walk further)
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                {
                    return true;
                }

                //then try via walking up the parent chain
                //work around in case the handles check failed (the above might not work in every case)
                for (Control ctl = this; ctl != null; ctl = ctl.Parent)
                {
                    // UsageMode is only reliable while constructors run, so a control nested
                    // inside a designed form is found by checking each parent's site instead.
                    if (ctl.Site != null && ctl.Site.DesignMode)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// components stays null when the designer has added no components to this control.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControlTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UserControlTemplate";
            this.Size = new System.Drawing.Size(575, 137);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
