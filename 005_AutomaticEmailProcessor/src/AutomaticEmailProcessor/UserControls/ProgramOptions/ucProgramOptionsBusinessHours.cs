/*
 * Maps options.BusinessHours onto this page: two day views for processing and business days, one
 * holiday template view, and three holiday views for the current year and the two after it. A year
 * with no stored holidays is seeded from a copy of the template items. Once SetControlValues has
 * wired the template callbacks, each template add, remove or change runs OnTemplatesChanged, which
 * merges the template into all three year views. GetControlValues writes every view back, passing
 * the year lists through AddOrUpdate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CysaVik;

namespace AutomaticEmailProcessor.UserControls.ProgramOptions
{
   public partial class ucProgramOptionsBusinessHours : UserControl, Interfaces.IProgramOptionsView
   {
      public ucProgramOptionsBusinessHours()
      {
         InitializeComponent();
      }

      public void GetControlValues(Options options)
      {
          options.BusinessHours.LimitProcessingWindow = chkLimitProcessingWindow.Checked;
          options.BusinessHours.ObserveBusinessHours = chkObserveBusinessHours.Checked;
          options.BusinessHours.ProcessingDays = vwProcessingDays.Days;
          options.BusinessHours.BusinessDays = vwBusinessDays.Days;
          options.BusinessHours.HolidayTemplate = vwHolidayTemplates.Holidays;
          // Only the three displayed years are passed to AddOrUpdate here.
          options.BusinessHours.AddOrUpdate(vwHolidaysCurrentYear.Holidays);
          options.BusinessHours.AddOrUpdate(vwHolidaysNextYear.Holidays);
          options.BusinessHours.AddOrUpdate(vwHolidaysYearAfterNext.Holidays);
      }

      public void SetControlValues(Options options)
      {
         chkLimitProcessingWindow.Checked = options.BusinessHours.LimitProcessingWindow;
         vwProcessingDays.Days = options.BusinessHours.ProcessingDays;

         chkObserveBusinessHours.Checked = options.BusinessHours.ObserveBusinessHours;
         vwBusinessDays.Days = options.BusinessHours.BusinessDays;

         var year = DateTime.Today.Year;
         vwHolidayTemplates.Year = year;
         vwHolidayTemplates.IsTemplate = true;
         vwHolidayTemplates.Holidays = options.BusinessHours.HolidayTemplate;
         vwHolidayTemplates.AddButtonText = GlobalStrings.Hinzufügen;
         // All three template events go to the same merge, so any template edit reaches every year
         // view.
         vwHolidayTemplates.OnItemAdded = (s, e) => OnTemplatesChanged();
         vwHolidayTemplates.OnItemRemoved = (s, e) => OnTemplatesChanged();
         vwHolidayTemplates.OnChanged = (s, e) => OnTemplatesChanged();

         // The local function reads the captured year at call time. With today in year Y, the
         // three calls below show Y, Y+1 and Y+2, because year is incremented between them.
         void SetHolidaysControlOfYear(ucHolidayTemplates vwHolidaysOfYear, TabPage tpg)
         {
            tpg.Text = GlobalStrings.Feiertage + string.Format(" ({0})", year);
            vwHolidaysOfYear.Year = year;
            vwHolidaysOfYear.IsTemplate = false;
            vwHolidaysOfYear.AddButtonText = GlobalStrings.EinmaligenFeiertagHinzufügen;

            if (!options.BusinessHours.TryGetHolidaysOfYear(year, out CysaVik.Holidays holidays))
            {
               holidays = new CysaVik.Holidays
               {
                  Items = options.BusinessHours.HolidayTemplate.GetCopyOfHolidays(),
                  Year = year
               };
            }

            vwHolidaysOfYear.Holidays = holidays;
         }

         SetHolidaysControlOfYear(vwHolidaysCurrentYear, tpgHolidays1stYear);
         year++;
         SetHolidaysControlOfYear(vwHolidaysNextYear, tpgHolidays2ndYear);
         year++;
         SetHolidaysControlOfYear(vwHolidaysYearAfterNext, tpgHolidays3rdYear);
      }

      private void OnTemplatesChanged()
      {
         CysaVik.Holidays templates = vwHolidayTemplates.Holidays;

         void AddHolidaysFromTemplates(ucHolidayTemplates vwHolidaysOfYear)
         {
            CysaVik.Holidays holidaysOfYear = vwHolidaysOfYear.Holidays;

            // Template items are merged into the year's existing list, and the list is then
            // assigned back to the view.
            holidaysOfYear.AddOrUpdateHolidaysFromTemplate(templates.Items);

            vwHolidaysOfYear.Holidays = holidaysOfYear;
         }

         new List<ucHolidayTemplates> { vwHolidaysCurrentYear, vwHolidaysNextYear, vwHolidaysYearAfterNext }.ForEach(v => AddHolidaysFromTemplates(v));
      }
   }
}
