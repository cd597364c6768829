using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CysaVik;

namespace BrateVia
{
	/// <summary>
	/// The program's work: the link it is started with is an attachment link (".attlnk", written by
	/// AttachmentReplacementManager: UTF-8 text holding the path of the saved attachment), and the
	/// linked file is handed on as LinkDelegation.Tasks names. A missing or bad link throws, which
	/// Program.Run logs.
	/// </summary>
	public static class LinkDelegator
	{
		public static void ProcessLink()
		{
			string[] args = Environment.GetCommandLineArgs();
			ProcessLink(args.Length > 1 ? args[1] : null, LinkDelegation.Tasks.ShowMenu);
		}

		public static void ProcessLink(string link, LinkDelegation.Tasks task)
		{
			string target = File.ReadAllText(link);
			if (!File.Exists(target))
				throw new FileNotFoundException(null, target);

			switch (task)
			{
				case LinkDelegation.Tasks.ShowMenu:
					// Offers the other tasks at the mouse pointer; the program ends when the menu closes.
					// Restore is not offered: the tree does not tell what it restores.
					var menu = new ContextMenuStrip();
					menu.Items.Add(LinkDelegation.Tasks.Open.ToString()).Tag = LinkDelegation.Tasks.Open;
					menu.Items.Add(LinkDelegation.Tasks.SelectInExplorer.ToString()).Tag = LinkDelegation.Tasks.SelectInExplorer;
					menu.ItemClicked += (s, e) => ProcessLink(link, (LinkDelegation.Tasks)e.ClickedItem.Tag);
					menu.Closed += (s, e) => Application.ExitThread();
					menu.Show(Cursor.Position);
					Application.Run();
					break;
				case LinkDelegation.Tasks.Open:
					Open(target);
					break;
				case LinkDelegation.Tasks.SelectInExplorer:
					if (OperatingSystem.IsWindows())
						Process.Start("explorer.exe", $"/select,\"{target}\"");
					else
						Open(Path.GetDirectoryName(target));
					break;
			}
		}

		/// <summary>
		/// The desktop opens the file or folder with its program: the shell on Windows, xdg-open
		/// elsewhere (Mono's shell start runs only executable files).
		/// </summary>
		static void Open(string path)
		{
			if (OperatingSystem.IsWindows())
				Process.Start(new ProcessStartInfo { FileName = path, UseShellExecute = true });
			else
				Process.Start("xdg-open", $"\"{path}\"");
		}
	}
}
