/*
 * Binds the backup section of Options to this page's controls and back. SetControlValues loads
 * options.Backup into the check boxes, spinners and directory text box, then enables or disables
 * the settings panel from the main check box. GetControlValues copies the current control state
 * back into options.Backup. The folder dialog only fills the directory text box.
 */
using System;
using CysaVik;
using AutomaticEmailProcessor.Interfaces;
using System.Windows.Forms;

namespace AutomaticEmailProcessor.UserControls.ProgramOptions
{
   public partial class ucProgramOptionsBackup : UserControl, IProgramOptionsView
   {
      public ucProgramOptionsBackup()
      {
         InitializeComponent();
      }

      public void GetControlValues(Options options)
      {
         options.Backup.CreateBackups = chkCreateBackup.Checked;
         options.Backup.BackupEveryXHours = chkEveryXHours.Checked;
         // The NumericUpDown decimal is cast to int, which drops any fraction.
         options.Backup.HourlyInterval = (int)udHours.Value;
         options.Backup.BackupAfterProfileChanges = chkAfterProfileChanges.Checked;
         options.Backup.BackupDirectory = tbStorageDirectory.Text;
         options.Backup.MaxNumberOfBackups = (int)udNumberOfBackups.Value;
      }

      public void SetControlValues(Options options)
      {
         chkCreateBackup.Checked = options.Backup.CreateBackups;
         chkEveryXHours.Checked = options.Backup.BackupEveryXHours;
         udHours.Value = options.Backup.HourlyInterval;
         chkAfterProfileChanges.Checked = options.Backup.BackupAfterProfileChanges;
         tbStorageDirectory.Text = options.Backup.BackupDirectory;
         udNumberOfBackups.Value = options.Backup.MaxNumberOfBackups;

         // CheckedChanged only fires when the value really changes, so the panel's enabled state
         // is refreshed explicitly here.
         UpdateCtrlVisibility();
      }
      
      private void UpdateCtrlVisibility()
      {
         tpnlSettings.Enabled = chkCreateBackup.Checked;
      }

      private void chkCreateBackups_CheckedChanged(object sender, EventArgs e)
      {
         UpdateCtrlVisibility();
      }
      
      private void btnSelectStorageDirectory_Click(object sender, EventArgs e)
      {
         // The dialog opens at the path in the text box; on cancel the text box keeps its old
         // value.
         dlgSelectDirectory.SelectedPath = tbStorageDirectory.Text;
         if (dlgSelectDirectory.ShowDialog() == DialogResult.OK)
         {
            tbStorageDirectory.Text = dlgSelectDirectory.SelectedPath;
         }
      }
   }
}
