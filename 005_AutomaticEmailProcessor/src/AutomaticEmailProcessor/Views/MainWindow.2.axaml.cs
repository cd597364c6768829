/*
 * Builds the main window's visual tree in code and ties the window's open and close events to
 * loading and saving profiles. The constructor calls InitializeComponent, which fills a DockPanel
 * from static factory methods: a toolbar docked at the top, a status bar docked at the bottom, and
 * a main area that fills the rest. Each factory returns a detached control and reads no window
 * state. When the window opens, it gives the view model a single-file picker delegate and then
 * awaits profile deserialization. Closing the window serializes profiles synchronously. Both steps
 * are skipped when the app runs elevated.
 */
using Avalonia;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Styling;
using Avalonia.Threading;
using AutomaticEmailProcessor.Dialogs;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Models;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.ViewModels;
using System;
using System.IO;
using EmailProcessor;
using Avalonia.Controls;
using Avalonia.Platform.Storage;
using AutomaticEmailProcessor.Views;

namespace AutomaticEmailProcessor.Views
{
    /// <summary>
    /// Main window.
    /// </summary>
    public partial class MainWindow : Window
    {
        #region ViewModel accessor

        /// <summary>
        /// Casts DataContext with the null-forgiving operator. If DataContext is unset or is not a
        /// MainViewModel, the cast fails at runtime, so it should only be read once DataContext has
        /// been assigned, as OnOpened does.
        /// </summary>
        private MainViewModel VM => (MainViewModel)DataContext!;

        #endregion

        #region Constructor

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is an async void override, so an exception thrown after the await never reaches a
        /// caller and surfaces on the UI dispatcher instead. base.OnOpened runs before the picker
        /// delegate is assigned and profiles are loaded.
        /// </summary>
        protected override async void OnOpened(EventArgs e)
        {
            base.OnOpened(e);

            // Give VM access to this window for file pickers (async, cross-platform)
            VM.PickPortableFileAsync = async () =>
            {
                // The picker allows a single selection and offers two filters: one for "*.ibex"
                // and one whose "*" pattern accepts any file.
                var files = await StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
                {
                    AllowMultiple = false,
                    FileTypeFilter = new[]
                    {
                        new FilePickerFileType("IBEX Files") { Patterns = new[] { "*.ibex" } },
                        new FilePickerFileType("All Files") { Patterns = new[] { "*" } },
                    }
                });

                // When the user cancels, the picker returns an empty list, so a count of zero
                // becomes null instead of indexing an element that does not exist.
                var file = files.Count == 0 ? null : files[0];

                // TryGetLocalPath can return null for storage items that have no local path, so
                // the URI's LocalPath is used as the fallback. The delegate returns null when no
                // file was chosen, and callers must handle that.
                return file is null ? null : (file.TryGetLocalPath() ?? file.Path.LocalPath);
            };

            // The same elevation check guards serialization in OnClosed, so an elevated session
            // neither loads nor saves profiles; the status bar gets a message instead.
            if (!App.IsStartedElevated)
            {
                await VM.DeserializeProfilesAsync();
            }
            else
            {
                VM.StatusMessage = UIStrings.MainWindow_SerializingRuningElevated;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Mirrors the elevation check in OnOpened, keeping loading and saving symmetric.
            if (!App.IsStartedElevated)
            {
                // Serialization runs before the window's close returns, so the process cannot exit
                // in the middle of the write; it reads ProfileManager.ProfilesList directly rather
                // than the view model.
                ProfileSerializer.Serialize(ProfileManager.ProfilesList);
            }
        }

        #endregion

        #region Layout

        /// <summary>
        /// In a DockPanel the last child fills the remaining space, so the main area must stay the
        /// last child added; the toolbar and status bar set their own dock sides inside their
        /// factories. With MinHeight 450, the main grid's fixed 300-px log row and 3-px splitter
        /// leave the profile area at most 147 px, minus the toolbar and status bar heights.
        /// </summary>
        private void InitializeComponent()
        {
            MinWidth = 700;
            MinHeight = 450;
            FontSize = 12;

            var root = new DockPanel();
            Content = root;

            root.Children.Add(CreateToolbar());
            root.Children.Add(CreateStatusBar());
            root.Children.Add(CreateMainArea());
        }

        /// <summary>
        /// Returns a border with a one-pixel bottom edge that separates the toolbar from the area
        /// below it.
        /// </summary>
        private static Control CreateToolbar()
        {
            var toolbar = new Border
            {
                BorderThickness = new Thickness(0, 0, 0, 1),
                Padding = new Thickness(4)
            };
            // The dock side is set on the returned control so that the window's DockPanel places
            // it at the top once it is added.
            DockPanel.SetDock(toolbar, Dock.Top);

            var toolbarDock = new DockPanel();
            toolbar.Child = toolbarDock;

            var buttons = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4 };
            DockPanel.SetDock(buttons, Dock.Left);
            // Buttons are docked to the left inside the toolbar's own DockPanel.
            toolbarDock.Children.Add(buttons);

            buttons.Children.Add(CreateMainMenuButton());
            buttons.Children.Add(CreateGuidesButton());
            buttons.Children.Add(CreateUpdateButton());

            // This empty Border is the last child, so it takes the remaining toolbar width to the
            // right of the buttons.
            toolbarDock.Children.Add(new Border());

            return toolbar;
        }

        private static Button CreateMainMenuButton()
        {
            var menu = new MenuFlyout { Placement = PlacementMode.BottomEdgeAlignedLeft };
            // The bool argument decides whether an entry gets a 14-px PathIcon; every entry in the
            // nested submenu below is created without one.
            menu.Items.Add(CreateMenuItem(UIStrings.MW_Optionen, true));
            menu.Items.Add(CreateMenuItem(UIStrings.MW_LizenzschluesselEingeben, true));
            menu.Items.Add(new MenuItem());
            menu.Items.Add(CreateMenuItem(UIStrings.MW_Hilfe, true));
            menu.Items.Add(CreateMenuItem(UIStrings.MW_Anleitungen, false));
            menu.Items.Add(CreateMenuItem(UIStrings.MW_Ueber, true));
            menu.Items.Add(new MenuItem());

            // This item holds its own Items collection, so its entries open as a submenu within
            // the main menu flyout.
            var more = CreateMenuItem(UIStrings.MW_Weiteres, false);
            more.Items.Add(CreateMenuItem(UIStrings.MW_FehlerberichtErzeugen, false));
            more.Items.Add(CreateMenuItem(UIStrings.MW_FehlerprotokolleLeeren, false));
            more.Items.Add(new MenuItem());
            more.Items.Add(CreateMenuItem(UIStrings.MW_AnwendungsdatenOrdnerOeffnen, false));
            more.Items.Add(CreateMenuItem(UIStrings.MW_AnwendungsdatenSichern, false));
            more.Items.Add(CreateMenuItem(UIStrings.MW_AnwendungsdatenWiederherstellen, false));
            more.Items.Add(new MenuItem());
            more.Items.Add(CreateMenuItem(UIStrings.MW_SupportSicherungErstellen, false));
            more.Items.Add(new MenuItem());
            more.Items.Add(CreateMenuItem(UIStrings.MW_AnhaengeWiederherstellen, false));
            more.Items.Add(CreateMenuItem(UIStrings.MW_AuslagerungspfadAnpassen, false));
            more.Items.Add(new MenuItem());
            more.Items.Add(CreateMenuItem(UIStrings.MW_LogDbZuruecksetzen, false));
            menu.Items.Add(more);

            menu.Items.Add(new MenuItem());
            menu.Items.Add(CreateMenuItem(UIStrings.MW_Beenden, false));

            var content = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 6 };
            content.Children.Add(new TextBlock
            {
                FontSize = 14,
                VerticalAlignment = VerticalAlignment.Center,
                Opacity = 0.8
            });
            content.Children.Add(new TextBlock
            {
                Text = UIStrings.MW_Menue,
                VerticalAlignment = VerticalAlignment.Center
            });
            content.Children.Add(CreateDropDownGlyph());

            // Assigning the flyout to the button makes a click open the menu.
            // BottomEdgeAlignedLeft places the menu below the button, aligned with its left edge.
            var button = new Button
            {
                Padding = new Thickness(8, 6, 8, 6),
                Flyout = menu,
                Content = content
            };
            ToolTip.SetTip(button, UIStrings.MW_Menue);
            return button;
        }

        private static Button CreateGuidesButton()
        {
            // Builds a MenuItem theme derived from the application's MenuItem theme, looked up by
            // type key. If there is no current Application or no such resource, BasedOn ends up
            // null.
            var itemTheme = new ControlTheme(typeof(MenuItem))
            {
                BasedOn = Application.Current?.FindResource(typeof(MenuItem)) as ControlTheme
            };

            // ItemContainerTheme applies the derived theme to the containers that this flyout
            // generates for its items.
            var menu = new MenuFlyout
            {
                Placement = PlacementMode.BottomEdgeAlignedLeft,
                ItemContainerTheme = itemTheme
            };

            var content = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 6 };
            content.Children.Add(new PathIcon { Width = 14, Height = 14, Opacity = 0.8 });
            content.Children.Add(new TextBlock
            {
                Text = UIStrings.MW_AnleitungenKurz,
                VerticalAlignment = VerticalAlignment.Center
            });
            content.Children.Add(CreateDropDownGlyph());

            var button = new Button
            {
                Padding = new Thickness(8, 6, 8, 6),
                Flyout = menu,
                Content = content
            };
            ToolTip.SetTip(button, UIStrings.MW_AnleitungenTooltip);
            return button;
        }

        /// <summary>
        /// Unlike the two other toolbar buttons, this one has no flyout; its tooltip repeats the
        /// label text.
        /// </summary>
        private static Button CreateUpdateButton()
        {
            var content = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 6 };
            content.Children.Add(new PathIcon { Width = 14, Height = 14 });
            content.Children.Add(new TextBlock
            {
                Text = UIStrings.MW_UpdateVerfuegbar,
                VerticalAlignment = VerticalAlignment.Center
            });

            var button = new Button
            {
                Padding = new Thickness(8, 6, 8, 6),
                Content = content
            };
            ToolTip.SetTip(button, UIStrings.MW_UpdateVerfuegbar);
            return button;
        }

        /// <summary>
        /// Builds the menu entry with the given header and attaches a 14-px PathIcon only when
        /// withIcon is true.
        /// </summary>
        private static MenuItem CreateMenuItem(string header, bool withIcon)
        {
            var item = new MenuItem { Header = header };
            if (withIcon)
            {
                item.Icon = new PathIcon { Width = 14, Height = 14 };
            }
            return item;
        }

        /// <summary>
        /// The small, semi-transparent text block placed after a button's label in both dropdown
        /// buttons.
        /// </summary>
        private static TextBlock CreateDropDownGlyph()
        {
            return new TextBlock
            {
                FontSize = 8,
                VerticalAlignment = VerticalAlignment.Center,
                Opacity = 0.6
            };
        }

        /// <summary>
        /// Returns a border with a one-pixel top edge, docked to the bottom of the window.
        /// </summary>
        private static Control CreateStatusBar()
        {
            var statusBar = new Border
            {
                BorderThickness = new Thickness(0, 1, 0, 0),
                Padding = new Thickness(8, 4, 8, 4)
            };
            DockPanel.SetDock(statusBar, Dock.Bottom);

            // Columns 0 to 2 size to their content. Column 3 takes all the leftover width. Column
            // 4 sizes to the action button, which keeps that button at the right edge.
            var grid = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,Auto,Auto,*,Auto") };
            statusBar.Child = grid;

            grid.Children.Add(CreateStatusItem(0, new Thickness(0, 0, 20, 0)));
            grid.Children.Add(CreateStatusItem(1, new Thickness(0, 0, 20, 0)));
            grid.Children.Add(CreateStatusItem(2, new Thickness(0, 0, 20, 0)));

            var lastItem = CreateStatusItem(3, new Thickness(0));
            // Left alignment keeps the last item's content next to its neighbours rather than
            // centred in the star column.
            lastItem.HorizontalAlignment = HorizontalAlignment.Left;
            grid.Children.Add(lastItem);

            var cancelContent = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4 };
            cancelContent.Children.Add(new PathIcon
            {
                Width = 10,
                Height = 10,
                Foreground = Brush.Parse("#946B6B")
            });
            cancelContent.Children.Add(new TextBlock
            {
                Text = UIStrings.MW_VerarbeitungAbbrechen,
                FontSize = 11,
                VerticalAlignment = VerticalAlignment.Center
            });

            var checkContent = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4 };
            checkContent.Children.Add(new PathIcon
            {
                Width = 10,
                Height = 10,
                Foreground = Brush.Parse("#6B946B")
            });
            checkContent.Children.Add(new TextBlock
            {
                Text = UIStrings.MW_SofortPruefen,
                FontSize = 11,
                VerticalAlignment = VerticalAlignment.Center
            });

            // A plain Panel lays out every child over the same area, so the cancel and check
            // contents overlap and the button is sized to the larger of the two.
            var actionPanel = new Panel();
            actionPanel.Children.Add(cancelContent);
            actionPanel.Children.Add(checkContent);

            var actionButton = new Button
            {
                Padding = new Thickness(6, 2, 6, 2),
                VerticalAlignment = VerticalAlignment.Center,
                Content = actionPanel
            };
            Grid.SetColumn(actionButton, 4);
            grid.Children.Add(actionButton);

            return statusBar;
        }

        /// <summary>
        /// Creates an icon-plus-text pair in the given grid column, dimmed to 70% opacity, with its
        /// icon dimmed further.
        /// </summary>
        private static StackPanel CreateStatusItem(int column, Thickness margin)
        {
            var item = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 4,
                Opacity = 0.7,
                Margin = margin,
                VerticalAlignment = VerticalAlignment.Center
            };
            Grid.SetColumn(item, column);

            item.Children.Add(new PathIcon { Width = 12, Height = 12, Opacity = 0.55 });
            item.Children.Add(new TextBlock { VerticalAlignment = VerticalAlignment.Center });
            return item;
        }

        private static Control CreateMainArea()
        {
            // Row 0 is the profile area and takes whatever height is left. Row 1 holds the
            // splitter at its own height. Row 2 starts the log view at 300 px.
            var mainGrid = new Grid { RowDefinitions = new RowDefinitions("*,Auto,300") };

            // Putting the notices in an Auto row under the star row means they take only their own
            // height and the profile list gets the rest.
            var profileArea = new Grid { RowDefinitions = new RowDefinitions("*,Auto") };
            Grid.SetRow(profileArea, 0);
            mainGrid.Children.Add(profileArea);

            var profileList = new ProfileListView();
            Grid.SetRow(profileList, 0);
            profileArea.Children.Add(profileList);

            var notices = new StackPanel();
            Grid.SetRow(notices, 1);
            profileArea.Children.Add(notices);

            // Of the five notice buttons, only the first has text and a tooltip; the others are
            // created with null text.
            notices.Children.Add(CreateNoticeButton("#C62828", UIStrings.MW_KeineKontenKonfiguriert));
            notices.Children.Add(CreateNoticeButton("#E65100", null));
            notices.Children.Add(CreateNoticeButton("#C62828", null));
            notices.Children.Add(CreateNoticeButton("#E65100", null));
            notices.Children.Add(CreateNoticeButton("#8A4444", null));

            var noticeContent = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 6,
                HorizontalAlignment = HorizontalAlignment.Center
            };
            noticeContent.Children.Add(new PathIcon
            {
                Width = 11,
                Height = 11,
                Foreground = Brushes.White,
                VerticalAlignment = VerticalAlignment.Center
            });
            noticeContent.Children.Add(new TextBlock
            {
                Foreground = Brushes.White,
                FontSize = 12,
                VerticalAlignment = VerticalAlignment.Center
            });

            // This last notice is a Border rather than a button, with the same colour and padding
            // as the fifth button, so it looks like a bar but is not clickable.
            notices.Children.Add(new Border
            {
                Background = Brush.Parse("#8A4444"),
                Padding = new Thickness(10, 3, 10, 3),
                Child = noticeContent
            });

            // With ResizeDirection Rows, dragging the splitter in row 1 moves height between the
            // profile area in row 0 and the log view in row 2.
            var splitter = new GridSplitter
            {
                Height = 3,
                MinHeight = 3,
                ResizeDirection = GridResizeDirection.Rows,
                BorderThickness = new Thickness(0)
            };
            Grid.SetRow(splitter, 1);
            mainGrid.Children.Add(splitter);

            var logView = new LogView();
            Grid.SetRow(logView, 2);
            mainGrid.Children.Add(logView);

            return mainGrid;
        }

        /// <summary>
        /// The background string is parsed into a brush. A zero border, zero corner radius and
        /// stretched width make each notice a full-width coloured bar, and the hand cursor marks it
        /// as clickable.
        /// </summary>
        private static Button CreateNoticeButton(string background, string? text)
        {
            var content = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 6 };
            content.Children.Add(new PathIcon
            {
                Width = 11,
                Height = 11,
                Foreground = Brushes.White,
                VerticalAlignment = VerticalAlignment.Center
            });
            content.Children.Add(new TextBlock
            {
                Text = text,
                Foreground = Brushes.White,
                FontSize = 12,
                VerticalAlignment = VerticalAlignment.Center
            });

            var button = new Button
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Background = Brush.Parse(background),
                Foreground = Brushes.White,
                BorderThickness = new Thickness(0),
                CornerRadius = new CornerRadius(0),
                Padding = new Thickness(10, 3, 10, 3),
                Cursor = new Cursor(StandardCursorType.Hand),
                Content = content
            };

            // The tooltip is set only for non-null text, so a button created without text shows no
            // tooltip.
            if (text != null)
            {
                ToolTip.SetTip(button, text);
            }

            return button;
        }

        #endregion
    }
}
