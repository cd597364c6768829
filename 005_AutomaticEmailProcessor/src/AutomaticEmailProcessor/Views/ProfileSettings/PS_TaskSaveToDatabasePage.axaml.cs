/*
 * Builds, in code, an Avalonia page for configuring a task that stores email data in a database.
 * The page has a Database tab for picking a connection, database and table, a Fields tab,
 * attachment and embedded-image filter tabs, and an Options tab. Most inputs are bound by
 * property-name paths to the DataContext. The filter combo boxes and number boxes are wired to
 * handlers that show or hide value inputs and then ask Main.Instance to apply the matching
 * settings. The connection buttons open the save-to-database dialog and then reload the page
 * through LoadFromConnection with _isLoadingFromTask set, so the filter handlers skip the change
 * events that loading raises. The control fields are assigned only in InitializeComponent, so it
 * must run before any handler fires.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Styling;
using Avalonia.Threading;
using AutomaticEmailProcessor.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static AutomaticEmailProcessor.ProfileSettings.EmailProfile;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskSaveToDatabasePage : UserControl
{
    // ══════════════════════════════════════════════════════════
    //  Layout
    // ══════════════════════════════════════════════════════════

    private ComboBox ConnectionComboBox = null!;
    /// <summary>
    /// Fields tab; FieldsPanel inside it is the container for per-field rows and starts empty.
    /// </summary>
    private TabItem FieldsTab = null!;
    private StackPanel FieldsPanel = null!;
    private TabItem AttachmentFilterTab = null!;
    /// <summary>
    /// Operator for the attachment file-size filter; the item tags "kein", "kleiner", "groesser"
    /// and "zwischen" decide which of the five controls after it are visible.
    /// </summary>
    private ComboBox DatabaseTaskFileSizeOperatorComboBox = null!;
    /// <summary>
    /// Value 1 and unit 1 show for any operator other than "kein"; the "bis" label, value 2 and
    /// unit 2 show only for "zwischen". Values range from 0 to 999999.
    /// </summary>
    private NumericUpDown AttachmentFileSizeValue1NUD = null!;
    private ComboBox AttachmentFileSizeValue1UnitComboBox = null!;
    private TextBlock AttachmentFileSizeAndLabel = null!;
    private NumericUpDown AttachmentFileSizeValue2NUD = null!;
    private ComboBox AttachmentFileSizeValue2UnitComboBox = null!;
    /// <summary>
    /// E-invoice filter operator with tags "kein", "enthaelt" and "enthaeltnicht"; the type box
    /// after it (tags "ZUGFeRD", "XRechnung", "beide") starts hidden.
    /// </summary>
    private ComboBox DatabaseTaskEInvoiceOperatorComboBox = null!;
    private ComboBox DatabaseTaskEInvoiceTypeComboBox = null!;
    /// <summary>
    /// Embedded-images tab, created hidden.
    /// </summary>
    private TabItem InlineImagesTab = null!;
    /// <summary>
    /// Placed in the embedded-images tab, where it is the operator for the Inline file-size row and
    /// is handled by OnInlineFileSizeOperatorChanged.
    /// </summary>
    private ComboBox AttachmentFileSizeOperatorComboBox = null!;
    private NumericUpDown InlineFileSizeValue1NUD = null!;
    private ComboBox InlineFileSizeValue1UnitComboBox = null!;
    private TextBlock InlineFileSizeAndLabel = null!;
    private NumericUpDown InlineFileSizeValue2NUD = null!;
    private ComboBox InlineFileSizeValue2UnitComboBox = null!;
    /// <summary>
    /// Width and height operators also offer "genau"; their number boxes accept 0 to 99999 and have
    /// no unit box.
    /// </summary>
    private ComboBox DatabaseTaskInlineImageWidthOperatorComboBox = null!;
    private NumericUpDown InlineImageWidthValue1NUD = null!;
    private TextBlock InlineImageWidthAndLabel = null!;
    private NumericUpDown InlineImageWidthValue2NUD = null!;
    private ComboBox DatabaseTaskInlineImageHeightOperatorComboBox = null!;
    private NumericUpDown InlineImageHeightValue1NUD = null!;
    private TextBlock InlineImageHeightAndLabel = null!;
    private NumericUpDown InlineImageHeightValue2NUD = null!;
    /// <summary>
    /// Bound to InlineCheckEnable; its IsCheckedChanged event goes to OnInlineCheckChanged.
    /// </summary>
    private CheckBox DatabaseTaskInlineCheckEnable = null!;
    /// <summary>
    /// Starts hidden; holds the optional-primary-attachment checkbox and its hint text.
    /// </summary>
    private StackPanel InlinePrimAttachmentPanel = null!;
    private CheckBox DatabaseTaskInlinePrimAttachmentOptional = null!;
    /// <summary>
    /// Items tagged "0" and "1" carry the localized overwrite and cancel texts;
    /// OnEntryExistsChanged colours the box by the selected text.
    /// </summary>
    private ComboBox DatabaseTaskEntryExistsComboBox = null!;

    /// <summary>
    /// Named sets a control's Name and registers it in a local NameScope; that scope is attached to
    /// the page and completed only at the end, so lookups by name resolve against this page
    /// afterwards. Item builds entries whose Tag is the value the handlers compare against and
    /// whose Content is the localized text. The other helpers make TextBoxes and CheckBoxes bound
    /// by path to the DataContext, plus hidden number, unit and "bis" label controls that the
    /// operator handlers reveal.
    /// </summary>
    private void InitializeComponent()
    {
        var nameScope = new NameScope();

        T Named<T>(T control, string name) where T : Control
        {
            control.Name = name;
            nameScope.Register(name, control);
            return control;
        }

        static ComboBoxItem Item(string tag, object? content) => new ComboBoxItem { Tag = tag, Content = content };

        static TextBox BoundTextBox(string path)
        {
            var textBox = new TextBox();
            textBox.Bind(TextBox.TextProperty, new Binding(path));
            return textBox;
        }

        static CheckBox BoundCheckBox(object? content, string path)
        {
            var checkBox = new CheckBox { Content = content };
            checkBox.Bind(ToggleButton.IsCheckedProperty, new Binding(path));
            return checkBox;
        }

        static StackPanel LabeledTextBox(string? label, string path) => new StackPanel
        {
            Spacing = 4,
            Children = { new TextBlock { Text = label }, BoundTextBox(path) }
        };

        static NumericUpDown HiddenNumber(decimal maximum) => new NumericUpDown
        {
            Minimum = 0,
            Maximum = maximum,
            IsVisible = false
        };

        static ComboBox HiddenUnitComboBox() => new ComboBox
        {
            Width = 70,
            IsVisible = false,
            Items = { Item("KB", "KB"), Item("MB", "MB"), Item("GB", "GB") }
        };

        static TextBlock HiddenToLabel() => new TextBlock
        {
            Text = UIStrings.SA_Bis,
            IsVisible = false,
            VerticalAlignment = VerticalAlignment.Center
        };

        static StackPanel Section(string? header, Control row, Thickness margin) => new StackPanel
        {
            Spacing = 4,
            Margin = margin,
            Children =
            {
                new TextBlock { Text = header, FontWeight = FontWeight.SemiBold },
                row
            }
        };

        // ── Styles ───────────────────────────────────────────
        Styles.Add(new Style(x => x.OfType<TabItem>())
        {
            Setters =
            {
                new Setter(TemplatedControl.FontSizeProperty, 12d),
                new Setter(TemplatedControl.PaddingProperty, new Thickness(8, 2, 8, 2)),
                new Setter(Layoutable.MinHeightProperty, 0d),
                new Setter(Layoutable.MarginProperty, new Thickness(0, 0, 2, 0)),
                new Setter(TemplatedControl.BackgroundProperty, new DynamicResourceExtension("TabItemBackgroundBrush")),
                new Setter(TemplatedControl.BorderBrushProperty, new DynamicResourceExtension("TabItemBorderBrush")),
                new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(1, 1, 1, 0)),
                new Setter(TemplatedControl.CornerRadiusProperty, new CornerRadius(4, 4, 0, 0)),
            }
        });
        Styles.Add(new Style(x => x.OfType<TabItem>().Template().OfType<ContentPresenter>().Name("PART_ContentPresenter"))
        {
            Setters =
            {
                new Setter(ContentPresenter.PaddingProperty, new Thickness(8, 2, 8, 2)),
            }
        });
        Styles.Add(new Style(x => x.OfType<TabItem>().Class(":selected"))
        {
            Setters =
            {
                new Setter(TemplatedControl.BackgroundProperty, new DynamicResourceExtension("TabItemSelectedBackgroundBrush")),
                new Setter(TemplatedControl.BorderBrushProperty, new DynamicResourceExtension("TabItemSelectedBorderBrush")),
                new Setter(TemplatedControl.FontWeightProperty, FontWeight.SemiBold),
            }
        });

        var tabs = new TabControl { Padding = new Thickness(0), Margin = new Thickness(0) };
        Content = tabs;

        // ── Database tab ─────────────────────────────────────
        ConnectionComboBox = Named(new ComboBox { Width = 320 }, nameof(ConnectionComboBox));
        ConnectionComboBox.SelectionChanged += OnConnectionChanged;

        var newConnectionButton = new Button { Content = UIStrings.DB_NeueVerbindung };
        newConnectionButton.Click += OnNewConnection;

        var databaseTextBox = BoundTextBox("SelectedDatabaseName");
        databaseTextBox.Width = 300;
        var selectDatabaseButton = new Button { Content = UIStrings.DB_Waehlen };
        selectDatabaseButton.Click += OnSelectDatabase;

        var tableTextBox = BoundTextBox("SelectedTableName");
        tableTextBox.Width = 300;
        var selectTableButton = new Button { Content = UIStrings.DB_Waehlen };
        selectTableButton.Click += OnSelectTable;
        var createTableButton = new Button { Content = UIStrings.DB_NeueTabelleAnlegen };
        createTableButton.Click += OnCreateTable;

        tabs.Items.Add(new TabItem
        {
            Header = UIStrings.DB_Datenbank,
            Content = new ScrollViewer
            {
                Content = new StackPanel
                {
                    Spacing = 12,
                    Margin = new Thickness(0, 8, 16, 0),
                    Children =
                    {
                        BoundCheckBox(UIStrings.SA_AufgabeAktiv, "DatabaseTaskExecute"),
                        new Separator(),
                        new StackPanel
                        {
                            Spacing = 4,
                            Children =
                            {
                                new TextBlock { Text = UIStrings.DB_Verbindung },
                                new StackPanel
                                {
                                    Orientation = Orientation.Horizontal,
                                    Spacing = 8,
                                    Children = { ConnectionComboBox, newConnectionButton }
                                },
                                new TextBlock
                                {
                                    Text = UIStrings.DB_VerbindungHinweis,
                                    FontSize = 11,
                                    Opacity = 0.7,
                                    TextWrapping = TextWrapping.Wrap,
                                    Margin = new Thickness(0, 2, 0, 0)
                                }
                            }
                        },
                        new StackPanel
                        {
                            Spacing = 4,
                            Children =
                            {
                                new TextBlock { Text = UIStrings.DB_Datenbank },
                                new StackPanel
                                {
                                    Orientation = Orientation.Horizontal,
                                    Spacing = 8,
                                    Children = { databaseTextBox, selectDatabaseButton }
                                }
                            }
                        },
                        new StackPanel
                        {
                            Spacing = 4,
                            Children =
                            {
                                new TextBlock { Text = UIStrings.DB_Tabelle },
                                new StackPanel
                                {
                                    Orientation = Orientation.Horizontal,
                                    Spacing = 8,
                                    Children = { tableTextBox, selectTableButton, createTableButton }
                                }
                            }
                        }
                    }
                }
            }
        });

        // ── Fields tab ───────────────────────────────────────
        FieldsPanel = Named(new StackPanel { Spacing = 2 }, nameof(FieldsPanel));
        var fieldsBorder = new Border
        {
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(4),
            Padding = new Thickness(8),
            Child = FieldsPanel
        };
        fieldsBorder.Bind(Border.BorderBrushProperty, new DynamicResourceExtension("TabItemBorderBrush"));

        FieldsTab = Named(new TabItem
        {
            Header = UIStrings.DB_Felder,
            Content = new ScrollViewer
            {
                Content = new StackPanel
                {
                    Spacing = 4,
                    Margin = new Thickness(0, 8, 16, 0),
                    Children = { fieldsBorder }
                }
            }
        }, nameof(FieldsTab));
        tabs.Items.Add(FieldsTab);

        // ── Attachment filter tab ────────────────────────────
        DatabaseTaskFileSizeOperatorComboBox = Named(new ComboBox
        {
            Width = 140,
            Items =
            {
                Item("kein", UIStrings.SA_KeinFilter),
                Item("kleiner", UIStrings.SA_KleinerAls),
                Item("groesser", UIStrings.SA_GroesserAls),
                Item("zwischen", UIStrings.SA_Zwischen)
            }
        }, nameof(DatabaseTaskFileSizeOperatorComboBox));
        DatabaseTaskFileSizeOperatorComboBox.SelectionChanged += OnFileSizeOperatorChanged;

        AttachmentFileSizeValue1NUD = Named(HiddenNumber(999999), nameof(AttachmentFileSizeValue1NUD));
        AttachmentFileSizeValue1NUD.ValueChanged += OnFileSizeValue1Changed;
        AttachmentFileSizeValue1UnitComboBox = Named(HiddenUnitComboBox(), nameof(AttachmentFileSizeValue1UnitComboBox));
        AttachmentFileSizeValue1UnitComboBox.SelectionChanged += OnFileSizeUnit1Changed;
        AttachmentFileSizeAndLabel = Named(HiddenToLabel(), nameof(AttachmentFileSizeAndLabel));
        AttachmentFileSizeValue2NUD = Named(HiddenNumber(999999), nameof(AttachmentFileSizeValue2NUD));
        AttachmentFileSizeValue2NUD.ValueChanged += OnFileSizeValue2Changed;
        AttachmentFileSizeValue2UnitComboBox = Named(HiddenUnitComboBox(), nameof(AttachmentFileSizeValue2UnitComboBox));
        AttachmentFileSizeValue2UnitComboBox.SelectionChanged += OnFileSizeUnit2Changed;

        DatabaseTaskEInvoiceOperatorComboBox = Named(new ComboBox
        {
            Width = 140,
            Items =
            {
                Item("kein", UIStrings.SA_KeinFilter),
                Item("enthaelt", UIStrings.SA_Enthaelt),
                Item("enthaeltnicht", UIStrings.SA_EnthaeltNicht)
            }
        }, nameof(DatabaseTaskEInvoiceOperatorComboBox));
        DatabaseTaskEInvoiceOperatorComboBox.SelectionChanged += OnEInvoiceOperatorChanged;

        DatabaseTaskEInvoiceTypeComboBox = Named(new ComboBox
        {
            Width = 200,
            IsVisible = false,
            Items =
            {
                Item("ZUGFeRD", UIStrings.SA_ZUGFeRDRechnung),
                Item("XRechnung", UIStrings.SA_XRechnung),
                Item("beide", UIStrings.SA_ZUGFeRDOderXRechnung)
            }
        }, nameof(DatabaseTaskEInvoiceTypeComboBox));
        DatabaseTaskEInvoiceTypeComboBox.SelectionChanged += OnEInvoiceTypeChanged;

        var attachmentWhitespaceCheckBox = BoundCheckBox(UIStrings.SA_LeerzeichenBeruecksichtigen, "DatabaseTaskOnlyWhole");
        attachmentWhitespaceCheckBox.Margin = new Thickness(0, 8, 0, 0);

        AttachmentFilterTab = Named(new TabItem
        {
            Header = UIStrings.SA_Anlagenfilter,
            Content = new ScrollViewer
            {
                Content = new StackPanel
                {
                    Spacing = 12,
                    Margin = new Thickness(0, 8, 16, 0),
                    Children =
                    {
                        LabeledTextBox(UIStrings.SA_DateinameMussEnthalten, "DatabaseTaskFileNameMustContain"),
                        LabeledTextBox(UIStrings.SA_DateinameDarfNichtEnthalten, "DatabaseTaskFileNameMustNotContain"),
                        LabeledTextBox(UIStrings.SA_DateitypMussEnthalten, "DatabaseTaskFileTypeMustContain"),
                        LabeledTextBox(UIStrings.SA_DateitypDarfNichtEnthalten, "DatabaseTaskFileTypeMustNotContain"),
                        Section(UIStrings.SA_Dateigroesse, new StackPanel
                        {
                            Orientation = Orientation.Horizontal,
                            Spacing = 8,
                            Children =
                            {
                                DatabaseTaskFileSizeOperatorComboBox,
                                AttachmentFileSizeValue1NUD,
                                AttachmentFileSizeValue1UnitComboBox,
                                AttachmentFileSizeAndLabel,
                                AttachmentFileSizeValue2NUD,
                                AttachmentFileSizeValue2UnitComboBox
                            }
                        }, new Thickness(0, 8, 0, 0)),
                        Section(UIStrings.SA_ERechnungstyp, new StackPanel
                        {
                            Orientation = Orientation.Horizontal,
                            Spacing = 8,
                            Children = { DatabaseTaskEInvoiceOperatorComboBox, DatabaseTaskEInvoiceTypeComboBox }
                        }, new Thickness(0)),
                        attachmentWhitespaceCheckBox
                    }
                }
            }
        }, nameof(AttachmentFilterTab));
        tabs.Items.Add(AttachmentFilterTab);

        // ── Embedded images tab ──────────────────────────────
        AttachmentFileSizeOperatorComboBox = Named(new ComboBox
        {
            Width = 140,
            Items =
            {
                Item("kein", UIStrings.SA_KeinFilter),
                Item("kleiner", UIStrings.SA_KleinerAls),
                Item("groesser", UIStrings.SA_GroesserAls),
                Item("zwischen", UIStrings.SA_Zwischen)
            }
        }, nameof(AttachmentFileSizeOperatorComboBox));
        AttachmentFileSizeOperatorComboBox.SelectionChanged += OnInlineFileSizeOperatorChanged;

        InlineFileSizeValue1NUD = Named(HiddenNumber(999999), nameof(InlineFileSizeValue1NUD));
        InlineFileSizeValue1NUD.ValueChanged += OnInlineFileSizeValue1Changed;
        InlineFileSizeValue1UnitComboBox = Named(HiddenUnitComboBox(), nameof(InlineFileSizeValue1UnitComboBox));
        InlineFileSizeValue1UnitComboBox.SelectionChanged += OnInlineFileSizeUnit1Changed;
        InlineFileSizeAndLabel = Named(HiddenToLabel(), nameof(InlineFileSizeAndLabel));
        InlineFileSizeValue2NUD = Named(HiddenNumber(999999), nameof(InlineFileSizeValue2NUD));
        InlineFileSizeValue2NUD.ValueChanged += OnInlineFileSizeValue2Changed;
        InlineFileSizeValue2UnitComboBox = Named(HiddenUnitComboBox(), nameof(InlineFileSizeValue2UnitComboBox));
        InlineFileSizeValue2UnitComboBox.SelectionChanged += OnInlineFileSizeUnit2Changed;

        DatabaseTaskInlineImageWidthOperatorComboBox = Named(new ComboBox
        {
            Width = 140,
            Items =
            {
                Item("kein", UIStrings.SA_KeinFilter),
                Item("kleiner", UIStrings.SA_KleinerAls),
                Item("genau", UIStrings.SA_Genau),
                Item("groesser", UIStrings.SA_GroesserAls),
                Item("zwischen", UIStrings.SA_Zwischen)
            }
        }, nameof(DatabaseTaskInlineImageWidthOperatorComboBox));
        DatabaseTaskInlineImageWidthOperatorComboBox.SelectionChanged += OnInlineImageWidthOperatorChanged;

        InlineImageWidthValue1NUD = Named(HiddenNumber(99999), nameof(InlineImageWidthValue1NUD));
        InlineImageWidthValue1NUD.ValueChanged += OnInlineImageWidthValue1Changed;
        InlineImageWidthAndLabel = Named(HiddenToLabel(), nameof(InlineImageWidthAndLabel));
        InlineImageWidthValue2NUD = Named(HiddenNumber(99999), nameof(InlineImageWidthValue2NUD));
        InlineImageWidthValue2NUD.ValueChanged += OnInlineImageWidthValue2Changed;

        DatabaseTaskInlineImageHeightOperatorComboBox = Named(new ComboBox
        {
            Width = 140,
            Items =
            {
                Item("kein", UIStrings.SA_KeinFilter),
                Item("kleiner", UIStrings.SA_KleinerAls),
                Item("genau", UIStrings.SA_Genau),
                Item("groesser", UIStrings.SA_GroesserAls),
                Item("zwischen", UIStrings.SA_Zwischen)
            }
        }, nameof(DatabaseTaskInlineImageHeightOperatorComboBox));
        DatabaseTaskInlineImageHeightOperatorComboBox.SelectionChanged += OnInlineImageHeightOperatorChanged;

        InlineImageHeightValue1NUD = Named(HiddenNumber(99999), nameof(InlineImageHeightValue1NUD));
        InlineImageHeightValue1NUD.ValueChanged += OnInlineImageHeightValue1Changed;
        InlineImageHeightAndLabel = Named(HiddenToLabel(), nameof(InlineImageHeightAndLabel));
        InlineImageHeightValue2NUD = Named(HiddenNumber(99999), nameof(InlineImageHeightValue2NUD));
        InlineImageHeightValue2NUD.ValueChanged += OnInlineImageHeightValue2Changed;

        var inlineWhitespaceCheckBox = BoundCheckBox(UIStrings.SA_LeerzeichenBeruecksichtigen, "AttachmentOnlyWhole");
        inlineWhitespaceCheckBox.Margin = new Thickness(0, 8, 0, 0);

        InlineImagesTab = Named(new TabItem
        {
            Header = UIStrings.TP_EingebetteteBilder,
            IsVisible = false,
            Content = new ScrollViewer
            {
                Content = new StackPanel
                {
                    Spacing = 12,
                    Margin = new Thickness(0, 8, 16, 0),
                    Children =
                    {
                        LabeledTextBox(UIStrings.SA_DateinameMussEnthalten, "AttachmentFileNameMustContain"),
                        LabeledTextBox(UIStrings.SA_DateinameDarfNichtEnthalten, "AttachmentFileNameMustNotContain"),
                        LabeledTextBox(UIStrings.SA_DateitypMussEnthalten, "AttachmentFileTypeMustContain"),
                        LabeledTextBox(UIStrings.SA_DateitypDarfNichtEnthalten, "AttachmentFileTypeMustNotContain"),
                        Section(UIStrings.SA_Dateigroesse, new StackPanel
                        {
                            Orientation = Orientation.Horizontal,
                            Spacing = 8,
                            Children =
                            {
                                AttachmentFileSizeOperatorComboBox,
                                InlineFileSizeValue1NUD,
                                InlineFileSizeValue1UnitComboBox,
                                InlineFileSizeAndLabel,
                                InlineFileSizeValue2NUD,
                                InlineFileSizeValue2UnitComboBox
                            }
                        }, new Thickness(0, 8, 0, 0)),
                        Section(UIStrings.SA_BildbreitePixel, new StackPanel
                        {
                            Orientation = Orientation.Horizontal,
                            Spacing = 8,
                            Children =
                            {
                                DatabaseTaskInlineImageWidthOperatorComboBox,
                                InlineImageWidthValue1NUD,
                                InlineImageWidthAndLabel,
                                InlineImageWidthValue2NUD
                            }
                        }, new Thickness(0)),
                        Section(UIStrings.SA_BildhoehePixel, new StackPanel
                        {
                            Orientation = Orientation.Horizontal,
                            Spacing = 8,
                            Children =
                            {
                                DatabaseTaskInlineImageHeightOperatorComboBox,
                                InlineImageHeightValue1NUD,
                                InlineImageHeightAndLabel,
                                InlineImageHeightValue2NUD
                            }
                        }, new Thickness(0)),
                        inlineWhitespaceCheckBox
                    }
                }
            }
        }, nameof(InlineImagesTab));
        tabs.Items.Add(InlineImagesTab);

        // ── Options tab ──────────────────────────────────────
        DatabaseTaskInlineCheckEnable = Named(BoundCheckBox(UIStrings.DB_InlineAnhaengeVerarbeiten, "InlineCheckEnable"), nameof(DatabaseTaskInlineCheckEnable));
        DatabaseTaskInlineCheckEnable.IsCheckedChanged += OnInlineCheckChanged;

        DatabaseTaskInlinePrimAttachmentOptional = Named(BoundCheckBox(UIStrings.DB_PrimaererAnhangOptional, "InlinePrimAttachmentOptional"), nameof(DatabaseTaskInlinePrimAttachmentOptional));

        InlinePrimAttachmentPanel = Named(new StackPanel
        {
            Spacing = 2,
            IsVisible = false,
            Children =
            {
                DatabaseTaskInlinePrimAttachmentOptional,
                new TextBlock
                {
                    Text = UIStrings.DB_PrimaererAnhangOptionalHinweis,
                    FontSize = 11,
                    Opacity = 0.7,
                    TextWrapping = TextWrapping.Wrap,
                    Margin = new Thickness(24, 0, 0, 0)
                }
            }
        }, nameof(InlinePrimAttachmentPanel));

        DatabaseTaskEntryExistsComboBox = Named(new ComboBox
        {
            Width = 200,
            HorizontalAlignment = HorizontalAlignment.Left,
            Items =
            {
                Item("0", UIStrings.DB_Ueberschreiben),
                Item("1", UIStrings.DB_Abbrechen)
            }
        }, nameof(DatabaseTaskEntryExistsComboBox));
        DatabaseTaskEntryExistsComboBox.SelectionChanged += OnEntryExistsChanged;

        tabs.Items.Add(new TabItem
        {
            Header = UIStrings.DB_Optionen,
            Content = new ScrollViewer
            {
                Content = new StackPanel
                {
                    Spacing = 12,
                    Margin = new Thickness(0, 8, 16, 0),
                    Children =
                    {
                        DatabaseTaskInlineCheckEnable,
                        BoundCheckBox(UIStrings.DB_KopfzeilenEntfernen, "InlineRemoveHeader"),
                        InlinePrimAttachmentPanel,
                        new StackPanel
                        {
                            Spacing = 4,
                            Children =
                            {
                                new TextBlock { Text = UIStrings.DB_BeiExistierendenEintraegen },
                                DatabaseTaskEntryExistsComboBox
                            }
                        }
                    }
                }
            }
        });

        NameScope.SetNameScope(this, nameScope);
        nameScope.Complete();
    }

    // ══════════════════════════════════════════════════════════
    //  Connection management
    // ══════════════════════════════════════════════════════════

    private async void OnConnectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        // The body is wrapped because this is async void: an exception here cannot reach a caller,
        // so it is logged instead.
        try
        {
            var conn = SelectedConnection;
            // With no connection selected nothing happens, not even a status refresh.
            if (conn == null) return;

            // Load tables for this connection
            if (conn.Connector != null && conn.Connector.IsConnected)
            {
                // The table list is reloaded only when a connector exists and is connected;
                // otherwise it keeps its previous entries.
                TableList.Clear();
                // Table names are read on a pool thread so the UI is not blocked, then added in
                // sorted order, e.g. "Orders", "Accounts" becomes "Accounts", "Orders".
                var tables = await Task.Run(() => conn.Connector.GetTableNames());
                foreach (var t in tables.OrderBy(t => t))
                    TableList.Add(t);
            }
            
            // Runs even when the table list was not reloaded.
            RefreshStatusIndicators();
        }
        catch(Exception ex)
        {
            _main?.AddToLog($"{ex.Message}", LogType.Error);
        }

    }

    private void OnNewConnection(object? sender, RoutedEventArgs e)
    {
        try
        {
            // Starts a fresh collection holding one connection named
            // DLG_DSTD.DefaultConnectionName, so the dialog, constructed with true, has an entry
            // to edit.
            var dlgColl = new DialogSaveToDatabaseCollection();
            // Create a default connection
            dlgColl.MyConnConnections.Add(new DcsConnection() { MyName = DLG_DSTD.DefaultConnectionName });

            // Open the connection dialog
            var dlg = new DlgDialogSaveToDatabase(true, dlgColl);
            dlg.ShowDialog(Main.Instance);

            // Sync any new connections from DDC back to our list
            SyncConnectionsFromDdc(dlg.MyDialogSaveToDatabaseCollection);

            // Switch to the connection selected in the dialog if it differs from the current one
            var renamed = dlg.MyDialogSaveToDatabaseCollection.MyConnConnections
                .FirstOrDefault(c => c.MyName == dlg.MyDialogSaveToDatabase.DLG_DT_CBX_SelectConnection.Text);
            // The dialog's chosen connection is found by matching names against the text of
            // DLG_DT_CBX_SelectConnection. If it differs from the current selection it becomes the
            // selection; otherwise the results are placed again through PlaceAllResultsAsync.
            if (renamed != null && renamed != SelectedConnection)
            {
                SelectedConnection = renamed;
                RefreshStatusIndicators();
            }
            else
            {
                PlaceAllResultsAsync();
            }
        }
        catch(Exception ex)
        {
            // Errors from building or showing the dialog are logged rather than rethrown.
            _main?.AddToLog($"{ex.Message}", LogType.Error);
        }
    }

    /// <summary>
    /// The dialog works on tempConn, a DcsConnection built from the selected connection and placed
    /// in its own one-item collection.
    /// </summary>
    private void OnSelectDatabase(object? sender, RoutedEventArgs e)
    {
        var conn = SelectedConnection;
        if (conn == null) return;

        var dlg = new DlgDialogSaveToDatabase(false);
        var collection = new DialogSaveToDatabaseCollection();
        var tempConn = new DcsConnection(conn);
        collection.MyConnConnections.Add(tempConn);
        dlg.MyDialogSaveToDatabaseCollection = collection;
        // DialogResults is seeded with tempConn, its name and its connector's errors (null when
        // there is no connector), and the connection text is set, before
        // DLG_DT_ResultChoice_Loaded is called.
        dlg.DLG_DSTD.DialogResults = new EmailProcessor.DialogSaveToDatabaseResults(tempConn, tempConn.MyName, tempConn.MyConnector?.Errors);
        dlg.DLG_DSTD.DLG_DT_CBX_SelectConnection.Text = tempConn.MyName;
        dlg.DLG_DSTD.DLG_DT_ResultChoice_Loaded();

        // Pre-select the current database / file from the connection
        var dce = tempConn.mDbConnection;
        var dlgTab = dlg.DLG_DSTD.DLG_DT_DatabaseSelectTab;
        // The database tab is pre-filled by connection kind. Excel and CSV use their file path,
        // SQLite opens the file stored in MyServer.MyDocumentServer, and anything else is treated
        // as a server database.
        if (dce is DC_Excel)
        {
            dlgTab.MyDbType = DialogSaveToDatabaseDb.Excel;
            dlgTab.ExcelFilePathTextBox.Text = dce.MyFilePath;
        }
        else if (dce is DC_CSV)
        {
            dlgTab.MyDbType = DialogSaveToDatabaseDb.CSV;
            dlgTab.CSVFilePathTextBox.Text = dce.MyFilePath;
        }
        else if (dce.MyDatabaseType == DatabaseType.Sqlite)
        {
            // For SQLite MyDocumentServer holds the .sqlite file path
            dlgTab.MyDbType = DialogSaveToDatabaseDb.Sqlite;
            dlg.DLG_DSTD.DLG_DT_OpenSQLiteFileConnection(dce.MyServer.MyDocumentServer);
            dlgTab.MyDbType = DialogSaveToDatabaseDb.Sqlite; // restore after init
        }
        else
        {
            dlgTab.MyDbType = DialogSaveToDatabaseDb.Database;
            // Pre-fill server + authentication so connecting doesn't require re-entering credentials
            if (!string.IsNullOrWhiteSpace(dce.MyServer.MyDocumentServer))
                dlgTab.ServerAddressComboBox.SelectedItem = dce.MyServer.MyDocumentServer;
            // The two credential checkboxes are set as opposites: Integrated true checks Windows
            // auth and unchecks alternate credentials. A null user or password becomes an empty
            // string.
            dlgTab.UseWindowAuthCheckBox.IsChecked      = dce.MyServer.Integrated;
            dlgTab.UseAlternateCredentialsCheckBox.IsChecked = !dce.MyServer.Integrated;
            dlgTab.UserNameTextBox.Text                 = dce.MyServer.MyUser     ?? "";
            dlgTab.PasswordTextBox.Text                 = dce.MyServer.MyPassword ?? "";
            // Only a non-blank database name is pre-selected.
            if (!string.IsNullOrWhiteSpace(dce.MyDatabase))
            {
                // Populate the database ComboBox first, then set the selected item
                if (dlgTab.ServerAddressComboBox.SelectedItem is not null)
                    dlgTab.CbxServer_SelectionChanged(null!, null!);

                // The match ignores case, so "sales" selects an existing "Sales" entry; with no
                // match the name is written into the box's text instead.
                var existing = dlgTab.DatabaseComboBox.Items
                    .OfType<string>()
                    .FirstOrDefault(i => string.Equals(i, dce.MyDatabase, StringComparison.OrdinalIgnoreCase));
                if (existing != null)
                    dlgTab.DatabaseComboBox.SelectedItem = existing;
                else
                    dlgTab.DatabaseComboBox.Text = dce.MyDatabase;
            }
        }

        dlg.ShowDialog(Main.Instance);

        // LoadFromConnection runs with _isLoadingFromTask true, so the filter handlers return
        // early on the change events it triggers.
        _isLoadingFromTask = true;
        // Sync DDC results back into components so the header indicators update
        LoadFromConnection();
        _isLoadingFromTask = false;
    }

    private void OnCreateTable(object? sender, RoutedEventArgs e)
    {
        var conn = SelectedConnection;
        if (conn == null) return;

        // Create a default entry in Results
        var dr = new EmailProcessor.DialogSaveToDatabaseResults { Connection = conn };
        // One placeholder column is supplied in the "name: type: length" format, e.g. "Spalte1: "
        // followed by DLG_DSTD.DialogResultcolumn and ": 500".
        dr.AllResults.Add(new EmailProcessor.DialogSaveToDatabaseResults.DialogSaveToDatabaseResult
        {
            // Feldformat: "FeldName: Datentyp: Länge"
            FieldValue = $"Spalte1: {DLG_DSTD.DialogResultcolumn}: 500"
        });
        // Replaces any results the connection held before the dialog opens.
        conn.Results = dr;

        DialogSaveToDatabase.ShowWithDCSConnections(
            new List<DcsConnection> { conn },
            Main.Instance);

        _isLoadingFromTask = true;
        LoadFromConnection();
        _isLoadingFromTask = false;
    }

    private void OnSelectTable(object? sender, RoutedEventArgs e)
    {
        var conn = SelectedConnection;
        // Needs both a connection and a non-empty table name.
        if (conn == null || string.IsNullOrEmpty(SelectedTableName)) return;

        // Pass the current column header as existing column definitions
        var existingColumns = new EmailProcessor.DialogSaveToDatabaseResults();
        // The current column header is passed as a single result entry.
        existingColumns.AllResults.Add(new EmailProcessor.DialogSaveToDatabaseResults.DialogSaveToDatabaseResult
        {
            FieldValue = GetColumnHeader()
        });

        DialogSaveToDatabase.ShowWithDCSConnections(
            new List<DcsConnection> { conn },
            Main.Instance,
            SelectedTableName,
            existingColumns);

        _isLoadingFromTask = true;
        LoadFromConnection();
        _isLoadingFromTask = false;
    }

    // ══════════════════════════════════════════════════════════
    //  Attachment filter
    // ══════════════════════════════════════════════════════════

    private void OnFileSizeOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        // Ignores events raised while values are being loaded.
        if (_isLoadingFromTask) return;
        var op = GetSelectedTag(DatabaseTaskFileSizeOperatorComboBox);
        bool betwn = op == "zwischen";

        // Visibility by tag: "kein" hides all five value controls; "kleiner" or "groesser" shows
        // value 1 and unit 1; "zwischen" also shows the "bis" label, value 2 and unit 2.
        var show = op != "kein";
        AttachmentFileSizeValue1NUD.IsVisible      = show;
        AttachmentFileSizeValue1UnitComboBox.IsVisible = show;
        AttachmentFileSizeAndLabel.IsVisible          = betwn;
        AttachmentFileSizeValue2NUD.IsVisible      = betwn;
        AttachmentFileSizeValue2UnitComboBox.IsVisible = betwn;

        // Settings are applied only after visibility is set, and are skipped when Main.Instance is
        // null.
        Main.Instance?.ApplyTaskFileSizeTab();
    }

    /// <summary>
    /// The value and unit handlers only forward to ApplyTaskFileSizeTab when no load is in
    /// progress.
    /// </summary>
    private void OnFileSizeValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_isLoadingFromTask) return;
        Main.Instance?.ApplyTaskFileSizeTab();
    }

    private void OnFileSizeValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_isLoadingFromTask) return;
        Main.Instance?.ApplyTaskFileSizeTab();
    }

    private void OnFileSizeUnit1Changed(object? sender, SelectionChangedEventArgs e)
    {
        if (_isLoadingFromTask) return;
        Main.Instance?.ApplyTaskFileSizeTab();
    }

    private void OnFileSizeUnit2Changed(object? sender, SelectionChangedEventArgs e)
    {
        if (_isLoadingFromTask) return;
        Main.Instance?.ApplyTaskFileSizeTab();
    }

    /// <summary>
    /// Same scheme as the file-size row, but "genau" also shows just value 1, and there is no unit
    /// box.
    /// </summary>
    private void OnInlineImageWidthOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_isLoadingFromTask) return;
        var op = GetSelectedTag(DatabaseTaskInlineImageWidthOperatorComboBox);
        bool betwn = op == "zwischen";
        var show = op != "kein";
        InlineImageWidthValue1NUD.IsVisible      = show;
        InlineImageWidthAndLabel.IsVisible          = betwn;
        InlineImageWidthValue2NUD.IsVisible      = betwn;
        Main.Instance?.ApplyTaskInlineTab();
    }

    private void OnInlineImageWidthValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    { if (!_isLoadingFromTask) Main.Instance?.ApplyTaskInlineTab(); }

    private void OnInlineImageWidthValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    { if (!_isLoadingFromTask) Main.Instance?.ApplyTaskInlineTab(); }

    private void OnInlineImageHeightOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_isLoadingFromTask) return;
        var op = GetSelectedTag(DatabaseTaskInlineImageHeightOperatorComboBox);
        bool betwn = op == "zwischen";
        var show = op != "kein";
        InlineImageHeightValue1NUD.IsVisible      = show;
        InlineImageHeightAndLabel.IsVisible           = betwn;
        InlineImageHeightValue2NUD.IsVisible      = betwn;
        Main.Instance?.ApplyTaskInlineTab();
    }

    private void OnInlineImageHeightValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    { if (!_isLoadingFromTask) Main.Instance?.ApplyTaskInlineTab(); }

    private void OnInlineImageHeightValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    { if (!_isLoadingFromTask) Main.Instance?.ApplyTaskInlineTab(); }

    // ══════════════════════════════════════════════════════════
    //  Embedded image file-size handlers
    // ══════════════════════════════════════════════════════════

    private void OnInlineFileSizeOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        // Mirrors OnFileSizeOperatorChanged for the embedded-image size controls, and it also
        // calls ApplyTaskFileSizeTab.
        if (_isLoadingFromTask) return;
        var op = GetSelectedTag(AttachmentFileSizeOperatorComboBox);
        bool betwn = op == "zwischen";

        var show = op != "kein";
        InlineFileSizeValue1NUD.IsVisible      = show;
        InlineFileSizeValue1UnitComboBox.IsVisible = show;
        InlineFileSizeAndLabel.IsVisible          = betwn;
        InlineFileSizeValue2NUD.IsVisible      = betwn;
        InlineFileSizeValue2UnitComboBox.IsVisible = betwn;

        Main.Instance?.ApplyTaskFileSizeTab();
    }

    private void OnInlineFileSizeValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_isLoadingFromTask) return;
        Main.Instance?.ApplyTaskFileSizeTab();
    }

    private void OnInlineFileSizeValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_isLoadingFromTask) return;
        Main.Instance?.ApplyTaskFileSizeTab();
    }

    private void OnInlineFileSizeUnit1Changed(object? sender, SelectionChangedEventArgs e)
    {
        if (_isLoadingFromTask) return;
        Main.Instance?.ApplyTaskFileSizeTab();
    }

    private void OnInlineFileSizeUnit2Changed(object? sender, SelectionChangedEventArgs e)
    {
        if (_isLoadingFromTask) return;
        Main.Instance?.ApplyTaskFileSizeTab();
    }

    // ══════════════════════════════════════════════════════════
    //  e-invoice filter UI handlers
    // ══════════════════════════════════════════════════════════

    private void OnEInvoiceOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        // The type box's visibility is updated first, then the e-invoice settings are applied.
        if (_isLoadingFromTask) return;
        UpdateEInvoiceTypeVisibility();
        Main.Instance?.ApplyTaskEInvoiceTab();
    }

    private void OnEInvoiceTypeChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_isLoadingFromTask) return;
        Main.Instance?.ApplyTaskEInvoiceTab();
    }

    private void OnEntryExistsChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_isLoadingFromTask) return;

        try
        {
            var control = DatabaseTaskEntryExistsComboBox;
            var item = control.SelectedItem as ComboBoxItem;
            // Returning here also skips RefreshStatusIndicators, because the return exits the
            // whole method.
            if (item is null)
                return;

            // The displayed localized text is compared, not the tag. The overwrite item turns the
            // box red, and the other item, tag "1", turns it blue.
            if (item.Content?.ToString() == UIStrings.DB_Ueberschreiben)
            {
                control.Background = Brushes.IndianRed;
                control.BorderBrush = Brushes.DarkRed;
            }
            else
            {
                control.Background = Brushes.LightBlue;
                control.BorderBrush = Brushes.DarkBlue;
            }
        }
        catch (Exception ex)
        {
            _main?.AddToLog(ex.Message, LogType.Error);
        }

        // Also reached after an exception has been logged.
        RefreshStatusIndicators();
    }
}
