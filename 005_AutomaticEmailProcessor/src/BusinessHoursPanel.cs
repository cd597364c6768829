/*
 * Moves business-hours settings between an Options object and the panel's editors. LoadOptions
 * fills two checkboxes, two day editors, a holiday template editor and three per-year holiday
 * editors, and SaveOptions writes them back into opts.BusinessHours. The year editors cover the
 * current year and the two after it, so if today's year is Y they show Y, Y+1 and Y+2. LoadOptions
 * also wires the template editor's add, remove and change handlers to SetHolidays, which merges
 * template items into all three year lists. That merging happens only after LoadOptions has run.
 */
using CysaVik;
using System;
using System.Windows.Forms;

public sealed partial class BusinessHoursPanel : UserControl, IOptionsStore
{
    public BusinessHoursPanel()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The template is stored first, then each of the three year lists goes through AddOrUpdate,
    /// one call per year shown.
    /// </summary>
    public void SaveOptions(Options opts)
    {
        opts.BusinessHours.LimitProcessingWindow = cbBusinessHoursLimit.Checked;
        opts.BusinessHours.ObserveBusinessHours = checkBox1.Checked;
        opts.BusinessHours.ProcessingDays = PerferedProcessingDays.Days;
        opts.BusinessHours.BusinessDays = PerferedBusinessDays.Days;
        opts.BusinessHours.HolidayTemplate = PublicHolidays.HolidayList;
        opts.BusinessHours.AddOrUpdate(holidays1.HolidayList);
        opts.BusinessHours.AddOrUpdate(holidays2.HolidayList);
        opts.BusinessHours.AddOrUpdate(holidays3.HolidayList);

    }

    public void LoadOptions(Options opts)
    {
        // yr is incremented after each year editor is set up, so the three editors get the current
        // year and the two following.
        int yr = DateTime.Today.Year;
        cbBusinessHoursLimit.Checked = opts.BusinessHours.LimitProcessingWindow;
        PerferedProcessingDays.Days = opts.BusinessHours.ProcessingDays;
        checkBox1.Checked = opts.BusinessHours.ObserveBusinessHours;
        PerferedBusinessDays.Days = opts.BusinessHours.BusinessDays;
        PublicHolidays.Year = yr;
        PublicHolidays.AllowEdit = true;
        PublicHolidays.HolidayList = opts.BusinessHours.HolidayTemplate;
        PublicHolidays.SetAddButtonText(ResourceText.GetHolidayTemplateButtonText());
        // Any add, remove or change in the template is pushed into all three year lists through
        // SetHolidays.
        PublicHolidays.SetHolidayAddedHandler((sender, args) => SetHolidays());
        PublicHolidays.SetHolidayRemovedHandler((sender, args) => SetHolidays());
        PublicHolidays.SetHolidayChangedHandler((sender, args) => SetHolidays());
        tabPage5.Text = ResourceText.GetProjectHolidayOfYearLabelText() + String.Format(" (Year {0})", yr);
        holidays1.Year = yr;
        holidays1.AllowEdit = false;
        holidays1.SetAddButtonText(ResourceText.GetHolidayOfYearButtonText());
        Holidays ho;
        // A year with no stored list starts from the template's items via GetCopyOfHolidays,
        // stamped with that year.
        if (!opts.BusinessHours.TryGetHolidaysOfYear(yr, out ho))
        {
            ho = new Holidays()
            {
                Items = opts.BusinessHours.HolidayTemplate.GetCopyOfHolidays(),
                Year = yr
            };
        }
        holidays1.HolidayList = ho;
        yr++;
        tabPage7.Text = (ResourceText.GetProjectHolidayOfYearLabelText() + String.Format(" (Year {0})", yr));
        holidays2.Year = yr;
        holidays2.AllowEdit = false;
        holidays2.SetAddButtonText(ResourceText.GetHolidayOfYearButtonText());
        if (!opts.BusinessHours.TryGetHolidaysOfYear(yr, out ho))
        {
            ho = new Holidays()
            {
                Items = opts.BusinessHours.HolidayTemplate.GetCopyOfHolidays(),
                Year = yr
            };
        }
        holidays2.HolidayList = ho;
        yr++;
        tabPage9.Text = (ResourceText.GetProjectHolidayOfYearLabelText() + String.Format(" (Year {0})", yr));
        holidays3.Year = yr;
        holidays3.AllowEdit = false;
        holidays3.SetAddButtonText(ResourceText.GetHolidayOfYearButtonText());
        if (!opts.BusinessHours.TryGetHolidaysOfYear(yr, out ho))
        {
            ho = new Holidays()
            {
                Items = opts.BusinessHours.HolidayTemplate.GetCopyOfHolidays(),
                Year = yr
            };
        }
        holidays3.HolidayList = ho;
    }

    /// <summary>
    /// Reads each year editor's list, merges the current template items into it with
    /// AddOrUpdateHolidaysFromTemplate, and sets the result back on the same editor.
    /// </summary>
    void SetHolidays()
    {
        var holidaysToSet = PublicHolidays.HolidayList;
        Array.ForEach(new[] { holidays1, holidays2, holidays3 },
            r =>
            {
                Holidays yearHolidays = r.HolidayList;
                yearHolidays.AddOrUpdateHolidaysFromTemplate(holidaysToSet.Items);
                r.HolidayList = yearHolidays;
            });
    }

    /// <summary>
    /// Performs no checks and always reports the panel as valid.
    /// </summary>
    public bool ValidateMappings()
    {
        return true;
    }
}
