using System.Globalization;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;

namespace AutomaticEmailProcessor.Controls;

public partial class TimeInput : UserControl
{
    public static readonly StyledProperty<TimeSpan> TimeProperty =
        AvaloniaProperty.Register<TimeInput, TimeSpan>(
            nameof(Time),
            TimeSpan.Zero,
            defaultBindingMode: BindingMode.TwoWay,
            coerce: static (_, value) => CoerceTime(value));

    static TimeInput()
    {
        // Every accepted change, from a binding or from typing, goes through
        // OnTimePropertyChanged, after coercion.
        TimeProperty.Changed.AddClassHandler<TimeInput>((c, e) => c.OnTimePropertyChanged((TimeSpan)e.NewValue!));
    }

    private bool _suppressTextSync;

    public TimeInput()
    {
        InitializeComponent();

        // Auto-Select bei Focus UND Tap (Mouse) — Avalonia-TextBox hat keine
        // eingebaute "Click selects all"-Logik. GotFocus deckt Tab/Keyboard ab;
        // der Tapped-Handler ist explizit verdrahtet, damit der User sicher von
        // jeder Stelle aus auf „Ganzen Inhalt markieren" klicken kann.
        HourBox.GotFocus   += SelectAllOnFocus;
        MinuteBox.GotFocus += SelectAllOnFocus;
        HourBox.Tapped     += SelectAllOnTap;
        MinuteBox.Tapped   += SelectAllOnTap;

        // Live-Filter gegen Characters, die das InputElement über PreviewTextInput durchwinkt
        // (Paste-Pfade, IME). TextChanging fängt Paste-Aktionen ab, in denen direkt ein String gesetzt wird.
        HourBox.TextChanging   += FilterNonDigits;
        MinuteBox.TextChanging += FilterNonDigits;

        // ':' im Hour-Feld triggert Carry-Over zum Minute-Feld (FEATURE_ROADMAP §0.3 §1.1.2).
        // ':' ist kein Digit, kann also nur via Paste oder IME reinkommen.
        HourBox.TextChanged    += OnHourTextChanged;

        // Backspace im leeren Minute-Feld springt zurück zum Hour-Feld.
        MinuteBox.KeyDown      += OnMinuteKeyDown;

        // Beim Verlassen den Wert clampen + ungültigen Zustand räumen.
        HourBox.LostFocus      += OnFieldLostFocus;
        MinuteBox.LostFocus    += OnFieldLostFocus;

        // The default Time does not raise Changed, so the boxes are filled once here.
        SyncTextBoxesFromProperty(Time);
    }

    /// <summary>
    /// Clamps to one day and drops seconds: -5 min gives 00:00, 1.02:00 gives 23:59, 10:15:42 gives
    /// 10:15.
    /// </summary>
    private static TimeSpan CoerceTime(TimeSpan value)
    {
        if (value < TimeSpan.Zero)
            return TimeSpan.Zero;
        if (value >= TimeSpan.FromDays(1))
            return new TimeSpan(23, 59, 0);
        return new TimeSpan(value.Hours, value.Minutes, 0);
    }

    public TimeSpan Time
    {
        get => GetValue(TimeProperty);
        set => SetValue(TimeProperty, value);
    }

    public event EventHandler<TimeSpan>? TimeChanged;

    private void OnTimePropertyChanged(TimeSpan newValue)
    {
        if (!_suppressTextSync)
            SyncTextBoxesFromProperty(newValue);
        TimeChanged?.Invoke(this, newValue);
    }

    private void SyncTextBoxesFromProperty(TimeSpan t)
    {
        // Writing Text raises TextChanged and LostFocus-sensitive handlers; the flag stops them
        // from treating this as user input.
        _suppressTextSync = true;
        try
        {
            // Two-digit form, e.g. 7:05 shows as "07" and "05".
            HourBox.Text   = $"{t.Hours:00}";
            MinuteBox.Text = $"{t.Minutes:00}";
        }
        finally
        {
            _suppressTextSync = false;
        }
    }

    /// <summary>
    /// Beim Verlassen eines Eingabefelds: paddings anwenden oder ungültige Eingabe verwerfen
    /// (FEATURE_ROADMAP §1.1.2 — Ungültig-Flash).
    /// </summary>
    private void OnFieldLostFocus(object? sender, RoutedEventArgs e)
    {
        // A sync or property write is already in progress; re-reading the boxes here would feed
        // half-written text back into Time.
        if (_suppressTextSync) return;

        var tb = sender as TextBox;
        if (tb is null) return;
        // Which box lost focus decides the upper bound: 23 for hours, 59 for minutes.
        var max = ReferenceEquals(tb, HourBox) ? 23 : 59;

        var raw = tb.Text ?? string.Empty;
        // TryNormalizeComponent liefert null für ungültige Eingaben — nur
        // erfolgreiche Normalisierungen schreiben wir in das TextBox zurück.
        var normalized = TryNormalizeComponent(raw, 0, max);
        if (normalized is not null)
        {
            if (tb.Text != normalized) tb.Text = normalized;
        }
        else
        {
            // Kept before the box is cleared so the hint can quote what the user typed.
            var badValue = raw;
            tb.Text = string.Empty;
            // Bewusst kurzes Feedback: ein temporärer roter Text unter dem Feld,
            // damit der Nutzer weiß warum der Wert verschwunden ist.
            ShowResetHint(tb, badValue);
        }

        // A failed parse leaves 0, so an empty or cleared box counts as zero; both boxes are read
        // so the time is rebuilt from the current pair.
        int.TryParse(HourBox.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var hours);
        int.TryParse(MinuteBox.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var minutes);
        var newTime = new TimeSpan(hours, minutes, 0);
        if (newTime != Time)
        {
            // Suppressed so OnTimePropertyChanged does not overwrite the boxes being edited;
            // TimeChanged is still raised.
            _suppressTextSync = true;
            try { SetValue(TimeProperty, newTime); }
            finally { _suppressTextSync = false; }
        }
    }

    private static void ShowResetHint(Control target, string badValue)
    {
        var msg = string.Format(
            CultureInfo.CurrentCulture,
            Localization.UIStrings.TI_UngueltigZurueckgesetzt,
            badValue);
        var flyout = new Flyout
        {
            Content = new TextBlock
            {
                Text = msg,
                Foreground = new Avalonia.Media.SolidColorBrush(Avalonia.Media.Color.FromRgb(204, 51, 51)),
                MaxWidth = 320,
                TextWrapping = Avalonia.Media.TextWrapping.Wrap,
                Margin = new Thickness(4),
                VerticalAlignment = Avalonia.Layout.VerticalAlignment.Center
            },
            Placement = PlacementMode.Bottom,
            ShowMode = FlyoutShowMode.Standard
        };
        // If the flyout cannot be shown, no close timer is started.
        try { flyout.ShowAt(target); }
        catch { return; }

        // Nach 5 Sekunden schließen — kurzer Hinweis, kein permanenter UI-Eindruck.
        DispatcherTimer.RunOnce(() =>
        {
            // Hiding may fail if the flyout was already closed or detached; that is ignored.
            try { flyout.Hide(); }
            catch { }
        }, TimeSpan.FromSeconds(5));
    }

    /// <summary>
    /// Fängt nicht-ziffernbetonte Paste-Eingaben ab. Reine Ziffernsequenzen sowie
    /// Texte aus Ziffern mit höchstens einem ':' passieren unverändert (das separate
    /// OnHourTextChanged teilt sie auf). Bei anderen Strings (z.B. "12-30"/"12 30")
    /// wird auf Digits reduziert.
    /// </summary>
    private static void FilterNonDigits(object? sender, TextChangingEventArgs e)
    {
        if (sender is not TextBox tb) return;
        var text = tb.Text ?? string.Empty;
        if (text.Length == 0) return;
        // Only a text that still holds non-digits is changed further.
        if (text.All(char.IsDigit)) return;

        // Doppelpunkt erlauben (Paste wie "12:30") — wir normalisieren in OnHourTextChanged.
        var colonCount = text.Count(c => c == ':');
        // Digits with at most one ':' pass so OnHourTextChanged can split them; "12:30:00" or
        // "12-30" fall through and are reduced to digits.
        if (colonCount <= 1 && text.All(c => char.IsDigit(c) || c == ':'))
            return;

        var filtered = new string(text.Where(char.IsDigit).ToArray());
        var caret = tb.CaretIndex;
        tb.Text = filtered;
        // The caret is kept where it was, but not beyond the shorter text.
        tb.CaretIndex = Math.Min(caret, filtered.Length);
    }

    /// <summary>
    /// Nach dem Tippen im Stunden-Feld:
    /// <list type="bullet">
    /// <item><description>Doppelpunkt → Hour-Feld auf den Teil vor dem Doppelpunkt kürzen, Fokus zum Minuten-Feld.</description></item>
    /// <item><description>Zwei gültige Ziffern (Hour ≤ 23) → Fokus zum Minuten-Feld (Carry-Over).</description></item>
    /// </list>
    /// </summary>
    private void OnHourTextChanged(object? sender, TextChangedEventArgs e)
    {
        if (_suppressTextSync) return;
        // Reacts only to user edits in the focused box, not to text set from code.
        if (!HourBox.IsFocused) return;

        var text = HourBox.Text ?? string.Empty;

        // Doppelpunkt aufgefangen → Werte aufteilen. FilterNonDigits lässt ':' bewusst durch,
        // damit Paste "12:30" funktioniert.
        var colonIndex = text.IndexOf(':');
        if (colonIndex >= 0)
        {
            var hourPart = text[..colonIndex];
            // Only the part before ':' is kept; with MaxLength 2 the minutes of a paste like
            // "12:30" do not reach MinuteBox.
            HourBox.Text = hourPart;
            // Carry-Over: Fokus setzen.
            MinuteBox.Focus();
            MinuteBox.SelectAll();
            return;
        }

        // 2 gültige Ziffern (Hour ≤ 23) → Carry-Over.
        if (text.Length == 2 &&
            int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out var hour) &&
            hour >= 0 && hour <= 23)
        {
            MinuteBox.Focus();
            MinuteBox.SelectAll();
        }
    }

    /// <summary>
    /// Backspace im leeren Minuten-Feld → ein Feld zurück, Caret ans Ende der Stunden.
    /// Per Spec §1.1.2: "Backspace im leeren Minuten-Feld springt zurück."
    /// </summary>
    private void OnMinuteKeyDown(object? sender, KeyEventArgs e)
    {
        if (e.Key == Key.Back && string.IsNullOrEmpty(MinuteBox.Text))
        {
            // Handled stops the same Backspace from acting on the hour box.
            HourBox.Focus();
            // Caret ans Ende: nach längenbasiertem Set sicherstellen.
            HourBox.CaretIndex = HourBox.Text?.Length ?? 0;
            e.Handled = true;
        }
    }

    /// <summary>
    /// Bei keyboard-Focus den Inhalt vollständig selektieren. Per FEATURE_ROADMAP §1.1.2
    /// "Auto-Select bei Focus".
    /// </summary>
    private static void SelectAllOnFocus(object? sender, GotFocusEventArgs e)
    {
        if (sender is TextBox tb) tb.SelectAll();
    }

    /// <summary>
    /// Bei Maus-Tap den Inhalt vollständig selektieren. Avalonia's TextBox verhält
    /// sich nicht Windows-mäßig (Click selects all) wenn das Control bereits fokussiert
    /// wird, daher explizit hier.
    /// </summary>
    private static void SelectAllOnTap(object? sender, TappedEventArgs e)
    {
        if (sender is TextBox tb) tb.SelectAll();
    }

    /// <summary>
    /// Normalisiert eine User-Eingabe auf den Wert innerhalb [min,max] als "00".."NN".
    /// Leere Eingabe wird als "0" gewertet (FEATURE_ROADMAP §1.1.2). Ungültige werden nicht normalisiert (null).
    /// </summary>
    public static string? TryNormalizeComponent(string raw, int min, int max)
    {
        var s = (raw ?? string.Empty).Trim();
        // Empty input counts as zero, so a blank box becomes "00" and is never flagged invalid.
        if (s.Length == 0) return "00";
        // char.IsDigit also accepts non-ASCII digits; the NumberStyles.None parse below rejects
        // those and signs.
        if (!s.All(char.IsDigit)) return null;
        if (!int.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out var v)) return null;
        if (v < min || v > max) return null;
        // Valid values always come back two-digit: "7" gives "07".
        return v.ToString("00", CultureInfo.InvariantCulture);
    }
}
