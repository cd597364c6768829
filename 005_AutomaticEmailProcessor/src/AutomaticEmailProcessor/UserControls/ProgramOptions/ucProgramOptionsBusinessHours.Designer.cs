namespace AutomaticEmailProcessor.UserControls.ProgramOptions
{
   partial class ucProgramOptionsBusinessHours
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.TabControl tcMain;
      private System.Windows.Forms.TabPage tpgBusinessDays;
      private System.Windows.Forms.TabPage tpgHolidays1stYear;
      private System.Windows.Forms.Label label15;
      private System.Windows.Forms.Panel pnlHSpace;
      private System.Windows.Forms.TabPage tpgHolidays2ndYear;
      private System.Windows.Forms.TabPage tpgHolidays3rdYear;
      private System.Windows.Forms.TabPage tpgTemplate;
      private ucHolidayTemplates vwHolidayTemplates;
      private ucHolidayTemplates vwHolidaysCurrentYear;
      private ucHolidayTemplates vwHolidaysNextYear;
      private ucHolidayTemplates vwHolidaysYearAfterNext;
      private System.Windows.Forms.TabPage tpgProcessingHours;
      private System.Windows.Forms.TableLayoutPanel tpnlProcessingHours;
      private System.Windows.Forms.CheckBox chkLimitProcessingWindow;
      private ucBusinessDays vwProcessingDays;
      private System.Windows.Forms.TableLayoutPanel tpnlBusinessHours;
      private ucBusinessDays vwBusinessDays;
      private System.Windows.Forms.CheckBox chkObserveBusinessHours;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProgramOptionsBusinessHours));
         this.tcMain = new System.Windows.Forms.TabControl();
         this.tpgProcessingHours = new System.Windows.Forms.TabPage();
         this.tpnlProcessingHours = new System.Windows.Forms.TableLayoutPanel();
         this.vwProcessingDays = new AutomaticEmailProcessor.UserControls.ucBusinessDays();
         this.chkLimitProcessingWindow = new System.Windows.Forms.CheckBox();
         this.tpgBusinessDays = new System.Windows.Forms.TabPage();
         this.tpnlBusinessHours = new System.Windows.Forms.TableLayoutPanel();
         this.vwBusinessDays = new AutomaticEmailProcessor.UserControls.ucBusinessDays();
         this.chkObserveBusinessHours = new System.Windows.Forms.CheckBox();
         this.tpgTemplate = new System.Windows.Forms.TabPage();
         this.vwHolidayTemplates = new AutomaticEmailProcessor.UserControls.ucHolidayTemplates();
         this.tpgHolidays1stYear = new System.Windows.Forms.TabPage();
         this.vwHolidaysCurrentYear = new AutomaticEmailProcessor.UserControls.ucHolidayTemplates();
         this.tpgHolidays2ndYear = new System.Windows.Forms.TabPage();
         this.vwHolidaysNextYear = new AutomaticEmailProcessor.UserControls.ucHolidayTemplates();
         this.tpgHolidays3rdYear = new System.Windows.Forms.TabPage();
         this.vwHolidaysYearAfterNext = new AutomaticEmailProcessor.UserControls.ucHolidayTemplates();
         this.label15 = new System.Windows.Forms.Label();
         this.pnlHSpace = new System.Windows.Forms.Panel();
         this.tcMain.SuspendLayout();
         this.tpgProcessingHours.SuspendLayout();
         this.tpnlProcessingHours.SuspendLayout();
         this.tpgBusinessDays.SuspendLayout();
         this.tpnlBusinessHours.SuspendLayout();
         this.tpgTemplate.SuspendLayout();
         this.tpgHolidays1stYear.SuspendLayout();
         this.tpgHolidays2ndYear.SuspendLayout();
         this.tpgHolidays3rdYear.SuspendLayout();
         this.SuspendLayout();
         // 
         // tcMain
         // 
         resources.ApplyResources(this.tcMain, "tcMain");
         this.tcMain.Controls.Add(this.tpgProcessingHours);
         this.tcMain.Controls.Add(this.tpgBusinessDays);
         this.tcMain.Controls.Add(this.tpgTemplate);
         this.tcMain.Controls.Add(this.tpgHolidays1stYear);
         this.tcMain.Controls.Add(this.tpgHolidays2ndYear);
         this.tcMain.Controls.Add(this.tpgHolidays3rdYear);
         this.tcMain.Name = "tcMain";
         this.tcMain.SelectedIndex = 0;
         // 
         // tpgProcessingHours
         // 
         resources.ApplyResources(this.tpgProcessingHours, "tpgProcessingHours");
         this.tpgProcessingHours.Controls.Add(this.tpnlProcessingHours);
         this.tpgProcessingHours.Name = "tpgProcessingHours";
         this.tpgProcessingHours.UseVisualStyleBackColor = true;
         // 
         // tpnlProcessingHours
         // 
         resources.ApplyResources(this.tpnlProcessingHours, "tpnlProcessingHours");
         this.tpnlProcessingHours.Controls.Add(this.vwProcessingDays, 0, 1);
         this.tpnlProcessingHours.Controls.Add(this.chkLimitProcessingWindow, 0, 0);
         this.tpnlProcessingHours.Name = "tpnlProcessingHours";
         // 
         // vwProcessingDays
         // 
         resources.ApplyResources(this.vwProcessingDays, "vwProcessingDays");
         this.vwProcessingDays.BackColor = System.Drawing.SystemColors.Window;
         this.vwProcessingDays.Name = "vwProcessingDays";
         // 
         // chkLimitProcessingWindow
         // 
         resources.ApplyResources(this.chkLimitProcessingWindow, "chkLimitProcessingWindow");
         this.chkLimitProcessingWindow.Name = "chkLimitProcessingWindow";
         this.chkLimitProcessingWindow.UseVisualStyleBackColor = true;
         // 
         // tpgBusinessDays
         // 
         resources.ApplyResources(this.tpgBusinessDays, "tpgBusinessDays");
         this.tpgBusinessDays.Controls.Add(this.tpnlBusinessHours);
         this.tpgBusinessDays.Name = "tpgBusinessDays";
         this.tpgBusinessDays.UseVisualStyleBackColor = true;
         // 
         // tpnlBusinessHours
         // 
         resources.ApplyResources(this.tpnlBusinessHours, "tpnlBusinessHours");
         this.tpnlBusinessHours.Controls.Add(this.vwBusinessDays, 0, 1);
         this.tpnlBusinessHours.Controls.Add(this.chkObserveBusinessHours, 0, 0);
         this.tpnlBusinessHours.Name = "tpnlBusinessHours";
         // 
         // vwBusinessDays
         // 
         resources.ApplyResources(this.vwBusinessDays, "vwBusinessDays");
         this.vwBusinessDays.BackColor = System.Drawing.SystemColors.Window;
         this.vwBusinessDays.Name = "vwBusinessDays";
         // 
         // chkObserveBusinessHours
         // 
         resources.ApplyResources(this.chkObserveBusinessHours, "chkObserveBusinessHours");
         this.chkObserveBusinessHours.Name = "chkObserveBusinessHours";
         this.chkObserveBusinessHours.UseVisualStyleBackColor = true;
         // 
         // tpgTemplate
         // 
         resources.ApplyResources(this.tpgTemplate, "tpgTemplate");
         this.tpgTemplate.Controls.Add(this.vwHolidayTemplates);
         this.tpgTemplate.Name = "tpgTemplate";
         this.tpgTemplate.UseVisualStyleBackColor = true;
         // 
         // vwHolidayTemplates
         // 
         resources.ApplyResources(this.vwHolidayTemplates, "vwHolidayTemplates");
         this.vwHolidayTemplates.BackColor = System.Drawing.SystemColors.Window;
         this.vwHolidayTemplates.Name = "vwHolidayTemplates";
         this.vwHolidayTemplates.OnChanged = null;
         this.vwHolidayTemplates.OnItemAdded = null;
         this.vwHolidayTemplates.OnItemRemoved = null;
         // 
         // tpgHolidays1stYear
         // 
         resources.ApplyResources(this.tpgHolidays1stYear, "tpgHolidays1stYear");
         this.tpgHolidays1stYear.Controls.Add(this.vwHolidaysCurrentYear);
         this.tpgHolidays1stYear.Name = "tpgHolidays1stYear";
         this.tpgHolidays1stYear.UseVisualStyleBackColor = true;
         // 
         // vwHolidaysCurrentYear
         // 
         resources.ApplyResources(this.vwHolidaysCurrentYear, "vwHolidaysCurrentYear");
         this.vwHolidaysCurrentYear.BackColor = System.Drawing.SystemColors.Window;
         this.vwHolidaysCurrentYear.Name = "vwHolidaysCurrentYear";
         this.vwHolidaysCurrentYear.OnChanged = null;
         this.vwHolidaysCurrentYear.OnItemAdded = null;
         this.vwHolidaysCurrentYear.OnItemRemoved = null;
         // 
         // tpgHolidays2ndYear
         // 
         resources.ApplyResources(this.tpgHolidays2ndYear, "tpgHolidays2ndYear");
         this.tpgHolidays2ndYear.Controls.Add(this.vwHolidaysNextYear);
         this.tpgHolidays2ndYear.Name = "tpgHolidays2ndYear";
         this.tpgHolidays2ndYear.UseVisualStyleBackColor = true;
         // 
         // vwHolidaysNextYear
         // 
         resources.ApplyResources(this.vwHolidaysNextYear, "vwHolidaysNextYear");
         this.vwHolidaysNextYear.BackColor = System.Drawing.SystemColors.Window;
         this.vwHolidaysNextYear.Name = "vwHolidaysNextYear";
         this.vwHolidaysNextYear.OnChanged = null;
         this.vwHolidaysNextYear.OnItemAdded = null;
         this.vwHolidaysNextYear.OnItemRemoved = null;
         // 
         // tpgHolidays3rdYear
         // 
         resources.ApplyResources(this.tpgHolidays3rdYear, "tpgHolidays3rdYear");
         this.tpgHolidays3rdYear.Controls.Add(this.vwHolidaysYearAfterNext);
         this.tpgHolidays3rdYear.Name = "tpgHolidays3rdYear";
         this.tpgHolidays3rdYear.UseVisualStyleBackColor = true;
         // 
         // vwHolidaysYearAfterNext
         // 
         resources.ApplyResources(this.vwHolidaysYearAfterNext, "vwHolidaysYearAfterNext");
         this.vwHolidaysYearAfterNext.BackColor = System.Drawing.SystemColors.Window;
         this.vwHolidaysYearAfterNext.Name = "vwHolidaysYearAfterNext";
         this.vwHolidaysYearAfterNext.OnChanged = null;
         this.vwHolidaysYearAfterNext.OnItemAdded = null;
         this.vwHolidaysYearAfterNext.OnItemRemoved = null;
         // 
         // label15
         // 
         resources.ApplyResources(this.label15, "label15");
         this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
         this.label15.ForeColor = System.Drawing.Color.DimGray;
         this.label15.Name = "label15";
         // 
         // pnlHSpace
         // 
         resources.ApplyResources(this.pnlHSpace, "pnlHSpace");
         this.pnlHSpace.Name = "pnlHSpace";
         // 
         // ucProgramOptionsBusinessHours
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.SystemColors.Window;
         this.Controls.Add(this.tcMain);
         this.Controls.Add(this.pnlHSpace);
         this.Controls.Add(this.label15);
         this.DoubleBuffered = true;
         this.Name = "ucProgramOptionsBusinessHours";
         this.tcMain.ResumeLayout(false);
         this.tpgProcessingHours.ResumeLayout(false);
         this.tpnlProcessingHours.ResumeLayout(false);
         this.tpnlProcessingHours.PerformLayout();
         this.tpgBusinessDays.ResumeLayout(false);
         this.tpnlBusinessHours.ResumeLayout(false);
         this.tpnlBusinessHours.PerformLayout();
         this.tpgTemplate.ResumeLayout(false);
         this.tpgHolidays1stYear.ResumeLayout(false);
         this.tpgHolidays2ndYear.ResumeLayout(false);
         this.tpgHolidays3rdYear.ResumeLayout(false);
         this.ResumeLayout(false);
      }

      #endregion
   }
}
