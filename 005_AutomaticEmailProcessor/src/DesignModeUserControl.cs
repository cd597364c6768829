using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

/// <summary>
/// Base control that can tell whether it is being hosted by a designer, including from its
/// constructor.
/// </summary>
public class DesignModeUserControl : UserControl
{
	private System.ComponentModel.IContainer components;

	public DesignModeUserControl()
	{
		InitializeComponent();
	}

	public bool IsInDesignMode() 
	{
		// The usage-mode check covers constructor time, before any Site is assigned.
		if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return true;

		// A control placed inside a designed parent has no Site of its own, so walk up the parent
		// chain.
		for (Control ctrl=this; ctrl != null; ctrl = ctrl.Parent) 
		{
			if (ctrl.Site != null && ctrl.Site.DesignMode) return true;
		}

		return false;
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

	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.SuspendLayout();
		// 
		// DesignModeUserControl
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.Name = "AccessibleScrollButton";
		this.Size = new System.Drawing.Size(575, 137);
		this.ResumeLayout(false);

	}
	#endregion

}
