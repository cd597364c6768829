using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Avalonia.Markup.Xaml;
using AutomaticEmailProcessor.Localization;
using CysaVik;

namespace AutomaticEmailProcessor.Controls
{
    /// <summary>
    /// Master-Category-Eingabe mit Autovervollständigung.
    ///
    /// Drop-down mechanics: picking a suggestion INSTANTLY adds it as a chip (or removes
    /// it again if it is already selected) and the typed text resets, so you can keep
    /// choosing. Pressing «Enter» commits whatever has been typed as its own chip
    /// (also works for ad-hoc names that are not in the master list).
    /// Angewählte Kategorien erscheinen als farbige Chips darunter;
    /// ein Klick auf das ✕ im Chip entfernt die Kategorie wieder aus der Selektion.
    /// </summary>
    public partial class MasterCategoryChipsControl : UserControl
    {
        private readonly ObservableCollection<EmailMasterCategory> _selectedCategories = new();

        /// <summary>
        /// Master-Lookup: Kategorie-Name → EmailMasterCategory (mit bekannter Farbe).
        /// Wird genutzt, um Chips mit der Master-Farbe zu dekorieren. Wird durch
        /// <see cref="SetSuggestions"/> oder nach einem asynchronen Laden aktualisiert.
        /// </summary>
        private Dictionary<string, EmailMasterCategory> _masterByName =
            new Dictionary<string, EmailMasterCategory>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Die zuletzt durchsuchten Master-Kategorien, dekoriert mit
        /// <see cref="CategorySuggestionItem.IsAlreadySelected"/>, damit Items in der
        /// Vorschlagsliste farblich markiert werden können.
        /// </summary>
        private List<CategorySuggestionItem> _suggestionItems = new List<CategorySuggestionItem>();

        /// <summary>
        /// Cancellation-Source für den asynchronen Profil-Ladevorgang (optionaler Hintergrund).
        /// </summary>
        private CancellationTokenSource? _suggestionsCts;

        /// <summary>
        /// Top-Level-Fenster, an dem der Wheel-Handler hängt, der die offene Dropdown-Liste
        /// schließt, sobald außerhalb der Autovervollständigung gescrollt wird.
        /// </summary>
        private TopLevel? _hostTopLevel;

        /// <summary>
        /// Schild gegen rekursive AutoComplete-SelectionChanged-Ereignisse, die durch das
        /// Zurücksetzen der <see cref="AutoCompleteBox.SelectedItem"/>-Eigenschaft und des
        /// Texts ausgelöst werden.
        /// </summary>
        private bool _isResettingAutoComplete;
        private bool _hasGraphAccount;

        public MasterCategoryChipsControl()
        {
            InitializeComponent();
            CategoryChipList.ItemsSource = _selectedCategories;
            CategoryAutoComplete.ValueMemberBinding = new Avalonia.Data.Binding("Name");
            CategoryAutoComplete.KeyDown += OnAutoCompleteKeyDown;
            CategoryAutoComplete.GotFocus += OnAutoCompleteGotFocus;
            CategoryAutoComplete.Tapped += OnAutoCompleteTapped;
            CategoryAutoComplete.SelectionChanged += OnAutoCompleteSelectionChanged;
        }

        protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnAttachedToVisualTree(e);
            _hostTopLevel = TopLevel.GetTopLevel(this);
            // Tunnel routing lets the top-level window see wheel events before any scrollable
            // child handles them, so an open drop-down closes even when an outer ScrollViewer
            // would otherwise consume the scroll.
            _hostTopLevel?.AddHandler(
                InputElement.PointerWheelChangedEvent,
                OnHostPointerWheel,
                RoutingStrategies.Tunnel,
                handledEventsToo: false);
        }

        protected override void OnDetachedFromVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnDetachedFromVisualTree(e);
            // The handler is removed from the same top-level it was added to; the reference is
            // cleared afterwards so a later attach registers on the new host.
            _hostTopLevel?.RemoveHandler(
                InputElement.PointerWheelChangedEvent,
                OnHostPointerWheel);
            _hostTopLevel = null;
        }

        /// <summary>
        /// Bricht den offenen asynchronen Ladevorgang ab und gibt Ressourcen frei.
        /// Wird aufgerufen, wenn das Control aus dem logischen Baum entfernt wird.
        /// </summary>
        protected override void OnDetachedFromLogicalTree(LogicalTreeAttachmentEventArgs e)
        {
            base.OnDetachedFromLogicalTree(e);
            // Disposal may already have happened in LoadInternalAsync; that case is ignored so
            // detaching never throws.
            try
            {
                _suggestionsCts?.Cancel();
                _suggestionsCts?.Dispose();
            }
            catch (ObjectDisposedException) { /* bereits gedisposed — ignorieren */ }
            _suggestionsCts = null;
        }

        /// <summary>
        /// Gewählte Kategorie-Namen — wird vom Host-ViewModel genutzt.
        /// </summary>
        public List<string> Categories
        {
            get => _selectedCategories.Select(c => c.Name).ToList();
            // Replaces the whole selection without raising CategoriesChanged. Null clears it, and
            // blank names are skipped. Colours come from the current master lookup, so they are
            // filled in later by ReconcileChipColors if suggestions load afterwards.
            set
            {
                _selectedCategories.Clear();
                if (value != null)
                {
                    foreach (var name in value)
                    {
                        if (!string.IsNullOrWhiteSpace(name))
                        {
                            _selectedCategories.Add(MakeChip(name));
                        }
                    }
                }

                UpdateSuggestionSelection();
            }
        }

        public event EventHandler? CategoriesChanged;

        /// <summary>
        /// Lädt die Master-Kategorien-Liste asynchron aus <paramref name="accounts"/>
        /// (gefiltert auf <paramref name="profile"/>.MonitoredAccounts). Das Ergebnis
        /// wird in die <see cref="CategoryAutoComplete"/>-Vorschläge übernommen;
        /// Fehler werden protokolliert und in der Statuszeile angezeigt.
        /// </summary>
        public Task LoadSuggestionsForProfileAsync(Profile profile, EmailAccounts accounts)
        {
            if (profile?.MonitoredAccounts == null || accounts?.Accounts == null)
            {
                return LoadInternalAsync(Enumerable.Empty<EmailAccountSettings>());
            }

            // Only monitored accounts that are Microsoft Graph accounts contribute suggestions; an
            // id listed several times is counted once.
            var accountIds = profile.MonitoredAccounts
                .Select(ma => ma.EmailAccountId)
                .Distinct()
                .ToHashSet();

            var graphAccounts = accounts.Accounts
                .Where(a => accountIds.Contains(a.Id) && a.ProviderType == EmailProviderType.Graph);

            return LoadInternalAsync(graphAccounts);
        }

        /// <summary>
        /// Wie <see cref="LoadSuggestionsForProfileAsync"/>, lädt aber für alle
        /// konfigurierten Graph-Konten (ohne Profil-Auswahl).
        /// </summary>
        public Task LoadSuggestionsForAllGraphAccountsAsync(EmailAccounts accounts)
        {
            if (accounts?.Accounts == null)
            {
                return LoadInternalAsync(Enumerable.Empty<EmailAccountSettings>());
            }

            var graphAccounts = accounts.Accounts
                .Where(a => a.ProviderType == EmailProviderType.Graph);

            return LoadInternalAsync(graphAccounts);
        }

        /// <summary>
        /// Synchron mit einer vorkonfigurierten Liste belegen - z. B. aus einem
        /// bereits geladenen Cache fuer instantanes Tippen, ohne dass erneut ein
        /// Graph-Aufruf ausgeloest wird.
        /// </summary>
        public void SetSuggestions(List<EmailMasterCategory>? suggestions, bool hasGraphAccount = true)
        {
            _hasGraphAccount = hasGraphAccount;
            if (suggestions != null && suggestions.Count > 0)
            {
                // ToDictionary throws on names that differ only by case; the caller is expected to
                // pass case-unique names.
                _masterByName = suggestions
                    .ToDictionary(c => c.Name, c => c, StringComparer.OrdinalIgnoreCase);
                RefreshSuggestionItems(suggestions);
                ReconcileChipColors();
                ShowStatus(null);
                CategoryClickHintLabel.IsVisible = true;
            }
            else
            {
                _masterByName = new Dictionary<string, EmailMasterCategory>(StringComparer.OrdinalIgnoreCase);
                _suggestionItems = new List<CategorySuggestionItem>();
                CategoryAutoComplete.ItemsSource = null;
                ShowStatus(_hasGraphAccount ? UIStrings.MC_KategorienVorschlaegeNichtVerfuegbar : null);
                CategoryClickHintLabel.IsVisible = false;
            }
        }

        /// <summary>
        /// Aktualisiert die im Autovervollständigungs-ItemsSource aufgelisteten Items,
        /// dekoriert mit <see cref="CategorySuggestionItem.IsAlreadySelected"/>. Der
        /// Vorschlags-DropDown öffnet sich bei Fokus oder Klick auf das leere Feld
        /// (siehe <see cref="OnAutoCompleteGotFocus"/>/
        /// <see cref="OnAutoCompleteTapped"/>).
        /// </summary>
        private void RefreshSuggestionItems(IEnumerable<EmailMasterCategory> source)
        {
            // Set of currently-selected category names — used to colour suggestion items.
            var selectedNames = new HashSet<string>(_selectedCategories.Select(c => c.Name),
                StringComparer.OrdinalIgnoreCase);
            // Null or blank entries are dropped, and the list is sorted by current-culture name
            // ignoring case. A missing colour preset becomes an empty string so the converter
            // never receives null.
            _suggestionItems = source
                .Where(c => c is not null && !string.IsNullOrWhiteSpace(c.Name))
                .OrderBy(c => c.Name, StringComparer.CurrentCultureIgnoreCase)
                .Select(c => new CategorySuggestionItem
                {
                    Name = c.Name,
                    ColorPreset = c.ColorPreset ?? string.Empty,
                    IsAlreadySelected = selectedNames.Contains(c.Name)
                })
                .ToList();
            CategoryAutoComplete.ItemsSource = _suggestionItems;
        }

        /// <summary>
        /// Update the <see cref="CategorySuggestionItem.IsAlreadySelected"/> flag on
        /// every suggestion item without rebuilding the whole source.
        /// </summary>
        private void UpdateSuggestionSelection()
        {
            // With no suggestions there is nothing to mark; the selection is applied when the
            // items are next built.
            if (_suggestionItems.Count == 0) return;
            var selectedNames = new HashSet<string>(_selectedCategories.Select(c => c.Name),
                StringComparer.OrdinalIgnoreCase);
            foreach (var item in _suggestionItems)
            {
                item.IsAlreadySelected = selectedNames.Contains(item.Name);
            }
        }

        private async Task LoadInternalAsync(IEnumerable<EmailAccountSettings> graphAccounts)
        {
            // Only one load is in flight at a time: starting a new one cancels and disposes the
            // previous source, so an older result that arrives late is dropped at the
            // IsCancellationRequested check.
            _suggestionsCts?.Cancel();
            _suggestionsCts?.Dispose();
            _suggestionsCts = new CancellationTokenSource();
            var ct = _suggestionsCts.Token;

            var accountList = graphAccounts?.ToList() ?? new List<EmailAccountSettings>();
            // The hint line depends on this flag: with no Graph account the control stays silent
            // instead of showing "loading" or "unavailable".
            _hasGraphAccount = accountList.Any(a => a != null && a.ProviderType == EmailProviderType.Graph);

            ShowStatus(_hasGraphAccount ? UIStrings.MC_KategorienVorschlaegeLaden : null);

            try
            {
                var aggregator = new MasterCategoryAggregator();
                // The aggregator is started on the thread pool so the UI thread is not blocked;
                // the same token is passed both to the work and to Task.Run.
                var list = await Task.Run(() => aggregator.GetForAccountsAsync(accountList, ct), ct);
                // A newer load or a detach may have cancelled this token while the aggregator ran;
                // returning here keeps a stale list from overwriting newer suggestions.
                if (ct.IsCancellationRequested) return;

                // Chips, suggestion items and status labels are UI-bound, so the result from the
                // background task is applied only on the UI thread.
                await Dispatcher.UIThread.InvokeAsync(() =>
                {
                    if (list != null && list.Count > 0)
                    {
                        _masterByName = list
                            .ToDictionary(c => c.Name, c => c, StringComparer.OrdinalIgnoreCase);
                        RefreshSuggestionItems(list);
                        // Update chip colours for categories that were already added before profiles loaded,
                        // then refresh the Selected state so list items are colored correctly.
                        ReconcileChipColors();
                        ShowStatus(null);
                        CategoryClickHintLabel.IsVisible = true;
                    }
                    else
                    {
                        _masterByName = new Dictionary<string, EmailMasterCategory>(StringComparer.OrdinalIgnoreCase);
                        _suggestionItems = new List<CategorySuggestionItem>();
                        CategoryAutoComplete.ItemsSource = null;
                        ShowStatus(_hasGraphAccount ? UIStrings.MC_KategorienVorschlaegeNichtVerfuegbar : null);
                        CategoryClickHintLabel.IsVisible = false;
                    }
                });
            }
            catch (OperationCanceledException) { /* benign */ }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                await Dispatcher.UIThread.InvokeAsync(() =>
                {
                    ShowStatus(_hasGraphAccount ? UIStrings.MC_KategorienVorschlaegeNichtVerfuegbar : null);
                });
            }
        }

        /// <summary>
        /// Profil-Vorschläge sind verfügbar geworden, aber einige vorhandene Chip-Kategorien
        /// tragen möglicherweise noch die falsche Farbe (z.B. wenn Chips hinzugefügt
        /// wurden, bevor die Vorschläge geladen waren). Jeden vorhandenen
        /// Chip gegen <see cref="_masterByName"/> abgleichen und durch eine korrekt
        /// eingefärbte Kopie ersetzen.
        /// </summary>
        private void ReconcileChipColors()
        {
            // Re-materialise the list with master-defined colours.
            var names = _selectedCategories.Select(c => c.Name).ToList();
            // Chips are rebuilt rather than edited because MakeChip creates new objects; clearing
            // and re-adding keeps the order and makes the chip list pick up the master colour and
            // canonical name casing.
            _selectedCategories.Clear();
            foreach (var name in names)
            {
                _selectedCategories.Add(MakeChip(name));
            }
            UpdateSuggestionSelection();
        }

        /// <summary>
        /// A name found in the master lookup takes the master's spelling and colour, so "inbox"
        /// becomes the master "Inbox". An unknown name keeps its typed form with an empty colour
        /// preset.
        /// </summary>
        private EmailMasterCategory MakeChip(string name)
        {
            if (_masterByName.TryGetValue(name, out var master))
            {
                return new EmailMasterCategory(master.Name, master.ColorPreset);
            }
            return new EmailMasterCategory(name, string.Empty);
        }

        private void ShowStatus(string? text)
        {
            if (string.IsNullOrEmpty(text))
            {
                CategorySuggestionStatusLabel.IsVisible = false;
            }
            else
            {
                CategorySuggestionStatusLabel.Text = text;
                CategorySuggestionStatusLabel.IsVisible = true;
            }
        }

        private void OnAutoCompleteKeyDown(object? sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                CommitTypedText();
                e.Handled = true;
            }
        }

        private void OnAutoCompleteGotFocus(object? sender, GotFocusEventArgs e)
        {
            if (CategoryAutoComplete.ItemsSource is null) return;
            if (!string.IsNullOrEmpty(CategoryAutoComplete.Text)) return;
            // Opening is posted rather than done directly, so it runs after the box finishes its
            // own focus and tap handling, which could otherwise close the list again.
            Dispatcher.UIThread.Post(() =>
            {
                CategoryAutoComplete.IsDropDownOpen = true;
            });
        }

        private void OnAutoCompleteSelectionChanged(object? sender, SelectionChangedEventArgs e)
        {
            if (_isResettingAutoComplete) return;
            if (CategoryAutoComplete.SelectedItem is not CategorySuggestionItem item) return;
            if (string.IsNullOrWhiteSpace(item.Name)) return;
            if (item.IsAlreadySelected)
            {
                RemoveChipByName(item.Name);
            }
            else
            {
                AddChip(item.Name, item.ColorPreset);
            }

            // The guard must be set before clearing SelectedItem and Text, because that reset
            // raises SelectionChanged again; without it the handler would run once more on the
            // cleared item.
            _isResettingAutoComplete = true;
            try
            {
                ResetAutoComplete();
            }
            finally
            {
                _isResettingAutoComplete = false;
            }
        }

        private void OnAutoCompleteTapped(object? sender, TappedEventArgs e)
        {
            if (CategoryAutoComplete.ItemsSource is null) return;
            // An already open list is left alone, and typed text keeps its own filtered list.
            if (CategoryAutoComplete.IsDropDownOpen) return;
            if (!string.IsNullOrEmpty(CategoryAutoComplete.Text)) return;
            Dispatcher.UIThread.Post(() =>
            {
                CategoryAutoComplete.IsDropDownOpen = true;
            });
        }

        /// <summary>
        /// A highlighted suggestion takes precedence over the raw text, so Enter on a highlighted
        /// item toggles it just as a click does. Otherwise the trimmed text is added;
        /// whitespace-only input does nothing.
        /// </summary>
        private void CommitTypedText()
        {
            // When a suggestion item is highlighted in the dropdown, fall back to that
            // selection rather than the raw text so the master colour is preserved.
            if (CategoryAutoComplete.SelectedItem is CategorySuggestionItem item
                && !string.IsNullOrWhiteSpace(item.Name))
            {
                if (item.IsAlreadySelected)
                {
                    RemoveChipByName(item.Name);
                }
                else
                {
                    AddChip(item.Name, item.ColorPreset);
                }
            }
            else
            {
                var name = (CategoryAutoComplete.Text ?? string.Empty).Trim();
                if (string.IsNullOrEmpty(name)) return;
                if (_masterByName.TryGetValue(name, out var master))
                {
                    AddChip(master.Name, master.ColorPreset);
                }
                else
                {
                    AddChip(name, string.Empty);
                }
            }
            ResetAutoComplete();
        }

        private void AddChip(string name, string colorPreset)
        {
            if (string.IsNullOrWhiteSpace(name)) return;
            // Chip names are unique, compared ordinally and ignoring case, so adding "Work" when
            // "work" exists is a no-op and raises no event.
            if (_selectedCategories.Any(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))) return;
            _selectedCategories.Add(new EmailMasterCategory(name, colorPreset ?? string.Empty));
            UpdateSuggestionSelection();
            // CategoriesChanged is raised only by user add and remove actions. Setting Categories
            // or reconciling colours does not raise it.
            CategoriesChanged?.Invoke(this, EventArgs.Empty);
        }

        private void RemoveChipByName(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return;
            var existing = _selectedCategories.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
            if (existing == null) return;
            _selectedCategories.Remove(existing);
            UpdateSuggestionSelection();
            CategoriesChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ResetAutoComplete()
        {
            CategoryAutoComplete.SelectedItem = null;
            CategoryAutoComplete.Text = string.Empty;
            CategoryAutoComplete.IsDropDownOpen = false;
        }

        /// <summary>
        /// Scrolling inside the drop-down itself must keep it open; only wheel events elsewhere
        /// close it, and they are marked handled so that one wheel step closes the list without
        /// also scrolling the page.
        /// </summary>
        private void OnHostPointerWheel(object? sender, PointerWheelEventArgs e)
        {
            if (!CategoryAutoComplete.IsDropDownOpen) return;
            if (IsWithinAutoComplete(e.Source)) return;
            CategoryAutoComplete.IsDropDownOpen = false;
            e.Handled = true;
        }

        /// <summary>
        /// The popup content may not be a visual descendant of the box, so both the visual and the
        /// logical parent chains are walked; either one reaching the box counts as inside.
        /// </summary>
        private bool IsWithinAutoComplete(object? source)
        {
            if (source is Visual v)
            {
                for (Visual? current = v; current != null; current = current.GetVisualParent())
                {
                    if (ReferenceEquals(current, CategoryAutoComplete)) return true;
                }
            }
            if (source is ILogical l)
            {
                for (ILogical? current = l; current != null; current = current.LogicalParent)
                {
                    if (ReferenceEquals(current, CategoryAutoComplete)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The chip's Tag holds its Name through the item template binding, so removal goes by name
        /// and not by the chip object.
        /// </summary>
        private void OnRemoveChipClick(object? sender, RoutedEventArgs e)
        {
            if (sender is Button btn && btn.Tag is string name)
            {
                RemoveChipByName(name);
            }
        }
    }
}
