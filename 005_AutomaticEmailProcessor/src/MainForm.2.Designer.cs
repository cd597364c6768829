using System;
using System.Windows.Forms;
using CysaVik;
using System.Net.Mail;
using Microsoft.Win32;
using System.Collections.Concurrent;

public sealed partial class MainForm : System.Windows.Forms.Form
{
	private bool exitRequested;
	private System.Windows.Forms.ToolStripButton hiddenToolbarButton;
	void OnExitClicked(object sender, EventArgs e)
	{
		exitRequested = true;
		Application.Exit();
	}
	void Hide_Button_Click(object sender, EventArgs e)
	{
		hiddenToolbarButton.Visible = true;
	}
}
