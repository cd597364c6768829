/*
 * Builds the profile list view entirely in code: a header with search box, filter checkboxes, a
 * counter, tool buttons and an import/export menu, then a read-only sortable grid with a
 * getting-started panel layered over it. Almost every text, command, enabled state and visibility
 * is bound to the DataContext. Small static helpers build the repeated buttons, menu items and
 * separators. The grid is finally registered under its name in a new NameScope.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Styling;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views;

/// <summary>
/// Tabelle aller Profile mit Suche, Filter und Profil-IO.
/// </summary>
public partial class ProfileListView : UserControl
{
    /// <summary>
    /// Set in InitializeComponent; null! only silences the nullable warning until then.
    /// </summary>
    private DataGrid ProfilesGrid = null!;

    public ProfileListView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The grid and the empty-state border share one Panel, so the border is drawn on top of the
    /// grid whenever its visibility binding is true.
    /// </summary>
    private void InitializeComponent()
    {
        var root = new DockPanel();
        Content = root;

        // ── Kopfzeile ──

        var header = new Border
        {
            BorderThickness = new Thickness(0, 0, 0, 1),
            Padding = new Thickness(4)
        };
        DockPanel.SetDock(header, Dock.Top);
        header.Classes.Add("unreadable-01");
        header.Bind(Border.BackgroundProperty, header.GetResourceObservable("unreadable-02"));
        header.Bind(Border.BorderBrushProperty, header.GetResourceObservable("unreadable-03"));
        root.Children.Add(header);

        var headerDock = new DockPanel();
        header.Child = headerDock;

        // Suche und Filter
        var filterPanel = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 6,
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(10, -4, 0, 0)
        };
        DockPanel.SetDock(filterPanel, Dock.Right);
        headerDock.Children.Add(filterPanel);

        filterPanel.Children.Add(new TextBlock
        {
            Text = UIStrings.PL_Suche,
            FontSize = 12,
            FontStyle = FontStyle.Italic,
            Opacity = 0.5,
            VerticalAlignment = VerticalAlignment.Center
        });

        var searchBox = new TextBox
        {
            Watermark = string.Empty,
            Width = 128,
            Padding = new Thickness(4, 2),
            FontSize = 12,
            MinHeight = 0,
            VerticalAlignment = VerticalAlignment.Center
        };
        searchBox.Bind(TextBox.TextProperty,
            new Binding("unreadable-04") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
        filterPanel.Children.Add(searchBox);

        filterPanel.Children.Add(CreateFilterCheckBox(UIStrings.PL_ExklusivAnzeigen, "unreadable-05"));
        filterPanel.Children.Add(CreateFilterCheckBox(UIStrings.PL_Markieren, "unreadable-06"));

        // Werkzeugleiste
        var toolbar = new WrapPanel { Orientation = Orientation.Horizontal };
        headerDock.Children.Add(toolbar);

        var countPanel = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 4,
            Margin = new Thickness(0, 0, 6, 0),
            VerticalAlignment = VerticalAlignment.Center
        };
        countPanel.Bind(Visual.IsVisibleProperty, new Binding("unreadable-07"));
        countPanel.Children.Add(new PathIcon
        {
            Data = FindIcon("unreadable-08"),
            Width = 12,
            Height = 12,
            Opacity = 0.6
        });
        var countText = new TextBlock
        {
            FontSize = 11,
            Opacity = 0.6,
            VerticalAlignment = VerticalAlignment.Center
        };
        countText.Bind(TextBlock.TextProperty, new Binding("unreadable-09"));
        countPanel.Children.Add(countText);
        toolbar.Children.Add(countPanel);

        toolbar.Children.Add(CreateToolButton(UIStrings.PL_NeuesProfil, "unreadable-10", "unreadable-11",
            "unreadable-12", 0xFF6B946Bu, true));
        toolbar.Children.Add(CreateToolButton(UIStrings.PL_Bearbeiten, "unreadable-13", "unreadable-11",
            "unreadable-14", 0xFF6B7A94u, true));
        toolbar.Children.Add(CreateToolButton(UIStrings.PL_Duplizieren, "unreadable-15", "unreadable-11",
            "unreadable-16", 0xFF6B8A94u, true));
        toolbar.Children.Add(CreateSeparator());
        toolbar.Children.Add(CreateToolButton(UIStrings.PL_Nachholen, "unreadable-18", null,
            "unreadable-19", 0xFF94896Bu, true));
        toolbar.Children.Add(CreateSeparator());
        toolbar.Children.Add(CreateToolButton(UIStrings.PL_Aktivieren, "unreadable-20", null,
            "unreadable-21", 0xFF6B946Bu, true));
        toolbar.Children.Add(CreateToolButton(UIStrings.PL_Deaktivieren, "unreadable-22", null,
            "unreadable-23", 0xFF947A7Au, true));
        toolbar.Children.Add(CreateSeparator());
        toolbar.Children.Add(CreateToolButton(UIStrings.Entfernen, "unreadable-24", "unreadable-11",
            "unreadable-25", 0xFF946B6Bu, false));
        toolbar.Children.Add(CreateSeparator());

        // Profil-Menü (Import/Export)
        var profileButton = new Button { Padding = new Thickness(6, 4) };
        ToolTip.SetTip(profileButton, UIStrings.PL_Profile);

        var profileMenu = new MenuFlyout { Placement = PlacementMode.BottomEdgeAlignedLeft };
        profileMenu.Items.Add(CreateBoundMenuItem("unreadable-26", "unreadable-30"));
        profileMenu.Items.Add(new MenuItem { Header = "unreadable-34" });
        profileMenu.Items.Add(CreateBoundMenuItem("unreadable-27", "unreadable-31"));
        profileMenu.Items.Add(CreateBoundMenuItem("unreadable-28", "unreadable-32"));
        profileMenu.Items.Add(CreateBoundMenuItem("unreadable-29", "unreadable-33"));
        profileMenu.Items.Add(new MenuItem { Header = "unreadable-34" });
        profileMenu.Items.Add(CreateMenuItem(UIStrings.PL_ProfileImportieren, "unreadable-35"));
        profileMenu.Items.Add(CreateMenuItem(UIStrings.PL_AlleProfileExportieren, "unreadable-36"));
        profileButton.Flyout = profileMenu;

        var profileContent = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4 };
        profileContent.Children.Add(new TextBlock
        {
            Text = "unreadable-37",
            FontFamily = new FontFamily("unreadable-38"),
            FontSize = 14,
            VerticalAlignment = VerticalAlignment.Center,
            Opacity = 0.8
        });
        profileContent.Children.Add(new TextBlock
        {
            Text = UIStrings.PL_Profile,
            VerticalAlignment = VerticalAlignment.Center
        });
        profileContent.Children.Add(new TextBlock
        {
            Text = "unreadable-39",
            FontSize = 8,
            VerticalAlignment = VerticalAlignment.Center,
            Opacity = 0.6
        });
        profileButton.Content = profileContent;
        toolbar.Children.Add(profileButton);

        // ── Tabelle ──

        var body = new Panel();
        root.Children.Add(body);

        ProfilesGrid = new DataGrid
        {
            Name = "ProfilesGrid",
            AutoGenerateColumns = false,
            IsReadOnly = true,
            CanUserSortColumns = true,
            CanUserResizeColumns = true,
            CanUserReorderColumns = false,
            SelectionMode = DataGridSelectionMode.Extended,
            GridLinesVisibility = DataGridGridLinesVisibility.Horizontal,
            HeadersVisibility = DataGridHeadersVisibility.Column
        };
        ProfilesGrid.Bind(DataGrid.SelectedItemProperty, new Binding("unreadable-41"));
        ProfilesGrid.DoubleTapped += OnGridDoubleTapped;

        var hideStyle = new Style(x => x.OfType<DataGridCell>().Class("unreadable-42")
            .Template().OfType<Grid>().Name("unreadable-43"));
        hideStyle.Setters.Add(new Setter(Visual.IsVisibleProperty, false));
        ProfilesGrid.Styles.Add(hideStyle);

        var contextMenu = new ContextMenu();
        contextMenu.Items.Add(CreateMenuItem(UIStrings.PL_Bearbeiten, "unreadable-13"));
        contextMenu.Items.Add(new MenuItem { Header = "unreadable-34" });
        var selectAll = new MenuItem { Header = UIStrings.PL_AllesAuswaehlen };
        selectAll.Click += OnSelectAll;
        contextMenu.Items.Add(selectAll);
        var selectNone = new MenuItem { Header = UIStrings.PL_NichtsAuswaehlen };
        selectNone.Click += OnSelectNone;
        contextMenu.Items.Add(selectNone);
        var invertSelection = new MenuItem { Header = UIStrings.PL_AuswahlUmkehren };
        invertSelection.Click += OnInvertSelection;
        contextMenu.Items.Add(invertSelection);
        contextMenu.Items.Add(new MenuItem { Header = "unreadable-34" });
        contextMenu.Items.Add(CreateMenuItem(UIStrings.PL_ProfilExportieren, "unreadable-44"));
        ProfilesGrid.ContextMenu = contextMenu;

        ProfilesGrid.Columns.Add(new DataGridTemplateColumn
        {
            Header = string.Empty,
            Width = Length("unreadable-45"),
            CanUserSort = true,
            SortMemberPath = "unreadable-46",
            CellTemplate = new FuncDataTemplate<object>((_, _) => BuildFirstCell())
        });
        ProfilesGrid.Columns.Add(new DataGridTemplateColumn
        {
            Header = UIStrings.PS_Name,
            SortMemberPath = "unreadable-47",
            CanUserSort = true,
            Width = Length("unreadable-48"),
            CellTemplate = new FuncDataTemplate<object>((_, _) => BuildNameCell())
        });
        ProfilesGrid.Columns.Add(new DataGridTemplateColumn
        {
            Header = UIStrings.PL_SpalteAufgabentyp,
            Width = Length("unreadable-49"),
            CanUserSort = false,
            CellTemplate = new FuncDataTemplate<object>((_, _) => BuildTaskTypeCell())
        });
        ProfilesGrid.Columns.Add(new DataGridTextColumn
        {
            Header = UIStrings.PL_SpalteErstelltGeaendert,
            Binding = new Binding("unreadable-50"),
            SortMemberPath = "unreadable-51",
            Width = Length("unreadable-52")
        });
        ProfilesGrid.Columns.Add(new DataGridTemplateColumn
        {
            Header = UIStrings.PL_SpalteLetzteAnwendung,
            SortMemberPath = "unreadable-53",
            CanUserSort = true,
            Width = Length("unreadable-54"),
            CellTemplate = new FuncDataTemplate<object>((_, _) => BuildLastRunCell())
        });
        ProfilesGrid.Columns.Add(new DataGridTextColumn
        {
            Header = UIStrings.PL_SpalteNachgeholt,
            Binding = new Binding("unreadable-55"),
            SortMemberPath = "unreadable-56",
            Width = Length("unreadable-52")
        });
        ProfilesGrid.Columns.Add(new DataGridTextColumn
        {
            Header = UIStrings.PL_SpalteVerzoegert,
            Binding = new Binding("unreadable-57"),
            SortMemberPath = "unreadable-58",
            Width = Length("unreadable-59")
        });
        ProfilesGrid.Columns.Add(new DataGridTextColumn
        {
            Header = UIStrings.PL_SpalteEmailOrdner,
            Binding = new Binding("unreadable-60"),
            Width = Length("unreadable-48")
        });
        ProfilesGrid.Columns.Add(new DataGridTextColumn
        {
            Header = UIStrings.PL_SpalteKommentar,
            Binding = new Binding("unreadable-61"),
            Width = Length("unreadable-62")
        });
        body.Children.Add(ProfilesGrid);

        // ── Erste Schritte (leere Liste) ──

        var emptyState = new Border
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            MaxWidth = 520,
            Margin = new Thickness(20, 44, 20, 8),
            Padding = new Thickness(20, 12),
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(6)
        };
        emptyState.Bind(Visual.IsVisibleProperty, new Binding("unreadable-63"));
        emptyState.Bind(Border.BackgroundProperty, emptyState.GetResourceObservable("unreadable-02"));
        emptyState.Bind(Border.BorderBrushProperty, emptyState.GetResourceObservable("unreadable-03"));
        body.Children.Add(emptyState);

        var scroll = new ScrollViewer { VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        emptyState.Child = scroll;

        var steps = new StackPanel { Spacing = 10, Margin = new Thickness(0, 0, 4, 0) };
        scroll.Content = steps;

        steps.Children.Add(new TextBlock
        {
            Text = UIStrings.ES_Titel,
            FontSize = 14,
            FontWeight = FontWeight.SemiBold,
            TextWrapping = TextWrapping.Wrap
        });

        // Schritt 1
        var step1 = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("24,*"),
            RowDefinitions = new RowDefinitions("Auto,Auto")
        };
        steps.Children.Add(step1);

        var step1Number = new TextBlock { Text = "unreadable-64", FontWeight = FontWeight.SemiBold };
        Grid.SetRow(step1Number, 0);
        Grid.SetColumn(step1Number, 0);
        step1.Children.Add(step1Number);

        var step1Text = new TextBlock { Text = UIStrings.ES_Schritt1, TextWrapping = TextWrapping.Wrap };
        Grid.SetRow(step1Text, 0);
        Grid.SetColumn(step1Text, 1);
        step1.Children.Add(step1Text);

        var step1Actions = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 8,
            Margin = new Thickness(0, 6, 0, 0)
        };
        Grid.SetRow(step1Actions, 1);
        Grid.SetColumn(step1Actions, 1);
        step1.Children.Add(step1Actions);

        var step1Button = new Button
        {
            Content = UIStrings.ES_Schritt1Button,
            Padding = new Thickness(12, 4)
        };
        step1Button.Bind(Button.CommandProperty, new Binding("unreadable-65"));
        step1Actions.Children.Add(step1Button);

        var step1Done = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 4,
            VerticalAlignment = VerticalAlignment.Center
        };
        step1Done.Bind(Visual.IsVisibleProperty, new Binding("unreadable-66"));
        var doneIcon = new PathIcon { Data = FindIcon("unreadable-67"), Width = 12, Height = 12 };
        doneIcon.Bind(TemplatedControl.ForegroundProperty, doneIcon.GetResourceObservable("unreadable-68"));
        step1Done.Children.Add(doneIcon);
        var doneText = new TextBlock
        {
            Text = UIStrings.ES_Erledigt,
            FontSize = 11,
            VerticalAlignment = VerticalAlignment.Center
        };
        doneText.Bind(TextBlock.ForegroundProperty, doneText.GetResourceObservable("unreadable-68"));
        step1Done.Children.Add(doneText);
        step1Actions.Children.Add(step1Done);

        // Schritt 2
        var step2 = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("24,*"),
            RowDefinitions = new RowDefinitions("Auto,Auto")
        };
        steps.Children.Add(step2);

        var step2Number = new TextBlock { Text = "unreadable-69", FontWeight = FontWeight.SemiBold };
        Grid.SetRow(step2Number, 0);
        Grid.SetColumn(step2Number, 0);
        step2.Children.Add(step2Number);

        var step2Text = new TextBlock { Text = UIStrings.ES_Schritt2, TextWrapping = TextWrapping.Wrap };
        Grid.SetRow(step2Text, 0);
        Grid.SetColumn(step2Text, 1);
        step2.Children.Add(step2Text);

        var step2Button = new Button
        {
            Content = UIStrings.ES_Schritt2Button,
            Padding = new Thickness(12, 4),
            Margin = new Thickness(0, 6, 0, 0),
            HorizontalAlignment = HorizontalAlignment.Left
        };
        Grid.SetRow(step2Button, 1);
        Grid.SetColumn(step2Button, 1);
        step2Button.Bind(Button.CommandProperty, new Binding("unreadable-10"));
        step2.Children.Add(step2Button);

        // Schritt 3
        var step3 = new Grid { ColumnDefinitions = new ColumnDefinitions("24,*") };
        steps.Children.Add(step3);

        var step3Number = new TextBlock { Text = "unreadable-70", FontWeight = FontWeight.SemiBold };
        Grid.SetColumn(step3Number, 0);
        step3.Children.Add(step3Number);

        var step3Text = new TextBlock { Text = UIStrings.ES_Schritt3, TextWrapping = TextWrapping.Wrap };
        Grid.SetColumn(step3Text, 1);
        step3.Children.Add(step3Text);

        // Link zur Anleitung
        var guideLink = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 5,
            Margin = new Thickness(24, 2, 0, 0),
            Opacity = 0.65,
            Cursor = new Cursor(StandardCursorType.Hand),
            Background = new ImmutableSolidColorBrush(0x00FFFFFFu)
        };
        guideLink.PointerPressed += OnFirstStepsGuidePressed;
        guideLink.Children.Add(new PathIcon { Data = FindIcon("unreadable-71"), Width = 12, Height = 12 });
        guideLink.Children.Add(new TextBlock
        {
            Text = UIStrings.ES_AnleitungLink,
            FontSize = 11,
            VerticalAlignment = VerticalAlignment.Center
        });
        steps.Children.Add(guideLink);

        var nameScope = new NameScope();
        nameScope.Register("ProfilesGrid", ProfilesGrid);
        NameScope.SetNameScope(this, nameScope);
        nameScope.Complete();
    }

    private static CheckBox CreateFilterCheckBox(string text, string isCheckedPath)
    {
        var checkBox = new CheckBox
        {
            Content = text,
            FontSize = 12,
            VerticalAlignment = VerticalAlignment.Center,
            Padding = new Thickness(4, 0),
            MinHeight = 0
        };
        checkBox.Bind(ToggleButton.IsCheckedProperty, new Binding(isCheckedPath));
        return checkBox;
    }

    /// <summary>
    /// iconColor is a packed ARGB value whose high byte is the alpha.
    /// </summary>
    private static Button CreateToolButton(string text, string commandPath, string? isEnabledPath,
        string iconKey, uint iconColor, bool spaced)
    {
        var button = new Button { Padding = new Thickness(6, 4) };
        // Only the remove button passes false and gets no 2-pixel right margin.
        if (spaced)
            button.Margin = new Thickness(0, 0, 2, 0);
        button.Bind(Button.CommandProperty, new Binding(commandPath));
        // With no path, IsEnabled stays unbound and only the command's CanExecute governs it.
        if (isEnabledPath != null)
            button.Bind(InputElement.IsEnabledProperty, new Binding(isEnabledPath));
        ToolTip.SetTip(button, text);

        var content = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4 };
        content.Children.Add(new PathIcon
        {
            Data = FindIcon(iconKey),
            Width = 12,
            Height = 12,
            Foreground = new ImmutableSolidColorBrush(iconColor)
        });
        content.Children.Add(new TextBlock
        {
            Text = text,
            VerticalAlignment = VerticalAlignment.Center
        });
        button.Content = content;
        return button;
    }

    private static Border CreateSeparator()
    {
        var separator = new Border { Width = 1, Margin = new Thickness(6, 2) };
        separator.Bind(Border.BackgroundProperty, separator.GetResourceObservable("unreadable-17"));
        return separator;
    }

    private static MenuItem CreateMenuItem(string header, string commandPath)
    {
        var item = new MenuItem { Header = header };
        item.Bind(MenuItem.CommandProperty, new Binding(commandPath));
        return item;
    }

    /// <summary>
    /// The header comes from a binding, so its text can change at runtime.
    /// </summary>
    private static MenuItem CreateBoundMenuItem(string headerPath, string commandPath)
    {
        var item = new MenuItem();
        item.Bind(MenuItem.HeaderProperty, new Binding(headerPath));
        item.Bind(MenuItem.CommandProperty, new Binding(commandPath));
        return item;
    }

    /// <summary>
    /// Yields null if there is no application, the key is missing or the resource is not a
    /// Geometry.
    /// </summary>
    private static Geometry? FindIcon(string key) =>
        Application.Current?.FindResource(key) as Geometry;

    /// <summary>
    /// Parses invariant strings such as "Auto", "*" or a pixel count.
    /// </summary>
    private static DataGridLength Length(string value) =>
        (DataGridLength)new DataGridLengthConverter().ConvertFromInvariantString(value)!;
}
