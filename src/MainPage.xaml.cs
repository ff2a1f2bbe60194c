/*
 * Builds the whole UI in code: a sidebar of tab buttons beside a detail pane chosen by
 * SelectedTab, with an add-phrase overlay stacked above both. Views are replaced rather than
 * updated, while texts that follow the language bind to AppLanguage through converters, so they
 * are recomputed when it changes. Taps on cards and buttons play a short scale animation and then
 * run SpeakCommand or set a view model property. The overlay is created once in the constructor
 * and only shown and hidden, so its inputs and chosen icon keep their values across rebuilds.
 */
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using System.Linq;

namespace BridaVel;

public partial class MainPage : ContentPage
{
    /// <summary>
    /// The page builds its views in code rather than XAML. A change to SelectedTab, AppLanguage,
    /// SelectedCategoryId, CustomPhrases or IsProUser rebuilds both panes through RefreshAll.
    /// </summary>
    private readonly SuperAppViewModel _viewModel;
    /// <summary>
    /// The two hosts live as long as the page; RefreshAll only swaps their Content, so the grid
    /// columns and the overlay are never recreated.
    /// </summary>
    private readonly ContentView _sidebarHost;
    private readonly ContentView _detailHost;

    /// <summary>
    /// Built once by CreateAddPhraseOverlay; the input, picker and category id are fields so
    /// OpenAddPhraseModal can reset them on each open.
    /// </summary>
    private Grid _addPhraseOverlay;
    private Entry _newPhraseInput;
    /// <summary>
    /// Set when the modal opens and whenever the picker changes; it is the category Save passes to
    /// AddCustomPhrase.
    /// </summary>
    private Guid _newPhraseCatId;
    private Picker _newPhraseCatPicker;
    /// <summary>
    /// Holds the list handler attached by the latest BuildSettings call, so the next call can
    /// detach it before attaching its own.
    /// </summary>
    private System.ComponentModel.PropertyChangedEventHandler? _settingsListHandler;
    /// <summary>
    /// Kept equal to the first entry of emojis. Its button is highlighted when the overlay is
    /// created, so the highlight and the saved icon agree.
    /// </summary>
    private string _newPhraseEmoji = "⭐";

    public MainPage()
    {
        InitializeComponent();

        _viewModel = new SuperAppViewModel();
        // Every view placed under this page inherits the view model as BindingContext, which lets
        // string paths such as AppLanguage, GreetingText and FilteredPhrases resolve.
        BindingContext = _viewModel;
        BackgroundColor = Color.FromArgb("#121212");

        _sidebarHost = new ContentView();
        _detailHost = new ContentView();

        // A fixed 280-unit sidebar column on the left; the detail column takes the remaining
        // width.
        var mainGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(280)),
                new ColumnDefinition(GridLength.Star)
            }
        };

        Grid.SetColumn(_sidebarHost, 0);
        Grid.SetColumn(_detailHost, 1);
        mainGrid.Children.Add(_sidebarHost);
        mainGrid.Children.Add(_detailHost);

        _addPhraseOverlay = CreateAddPhraseOverlay();

        // The overlay is added after mainGrid in the same cell, so when visible it is drawn over
        // both panes.
        var rootOverlay = new Grid();
        rootOverlay.Children.Add(mainGrid);
        rootOverlay.Children.Add(_addPhraseOverlay);

        Content = rootOverlay;

        _viewModel.PropertyChanged += OnViewModelPropertyChanged;
        // Draws whichever tab SelectedTab holds at construction; after that, only property changes
        // trigger rebuilds.
        RefreshAll();
    }

    private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Counter changes rebuild only the sidebar. A speak by a non-Pro user raises both names,
        // so the sidebar is rebuilt twice for each phrase.
        if (e.PropertyName == nameof(_viewModel.DailySpeakCount) || e.PropertyName == nameof(_viewModel.SpeaksLeft))
        {
            // BeginInvokeOnMainThread makes the rebuild run on the UI thread, whichever thread
            // raised the change.
            MainThread.BeginInvokeOnMainThread(() => _sidebarHost.Content = BuildSidebar());
        }
        else if (e.PropertyName == nameof(_viewModel.SelectedTab) || 
                 e.PropertyName == nameof(_viewModel.AppLanguage) ||
                 e.PropertyName == nameof(_viewModel.SelectedCategoryId) ||
                 e.PropertyName == nameof(_viewModel.CustomPhrases) ||
                 e.PropertyName == nameof(_viewModel.IsProUser))
        {
            // These five names replace both panes. Names not listed, such as FilteredPhrases,
            // GreetingText or the voice settings, reach the screen only through bindings and the
            // Settings list handler.
            MainThread.BeginInvokeOnMainThread(RefreshAll);
        }
    }

    /// <summary>
    /// Each call discards the old views, so anything held only in a view, such as text typed in the
    /// Communicator entry or a scroll position, is lost on every rebuild.
    /// </summary>
    private void RefreshAll()
    {
        _sidebarHost.Content = BuildSidebar();
        // An unrecognised tab value falls back to the dashboard instead of leaving the pane empty.
        _detailHost.Content = _viewModel.SelectedTab switch
        {
            AppTab.Dashboard => BuildDashboard(),
            AppTab.Communicator => BuildCommunicator(),
            AppTab.Sos => BuildSos(),
            AppTab.Settings => BuildSettings(),
            _ => BuildDashboard()
        };
    }

    private View BuildSidebar()
    {
        var sidebar = new VerticalStackLayout
        {
            Padding = 16,
            Spacing = 20,
            BackgroundColor = Color.FromArgb("#1C1C1E")
        };

        sidebar.Children.Add(new Label
        {
            Text = "Obriro",
            FontSize = 24,
            FontAttributes = FontAttributes.Bold,
            TextColor = Colors.White
        });

        var tabs = new[] { AppTab.Dashboard, AppTab.Communicator, AppTab.Sos, AppTab.Settings };
        foreach (var tab in tabs)
        {
            var btn = new Button
            {
                BackgroundColor = Colors.Transparent,
                TextColor = Colors.White,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 18,
                Margin = new Thickness(0, 5)
            };
            // The binding passes the tab to its converter and re-evaluates each time AppLanguage
            // is raised, so the label follows the language without a rebuild.
            btn.SetBinding(Button.TextProperty, new Binding("AppLanguage", converter: new TabNameConverter(tab, _viewModel)));
            // Each iteration captures its own tab. Clicking the tab already shown does nothing,
            // because SetField raises no event for an equal value.
            btn.Clicked += (s, e) => _viewModel.SelectedTab = tab;
            sidebar.Children.Add(btn);
        }

        return sidebar;
    }

    private void OpenAddPhraseModal()
    {
        // The text is cleared on each open, but the last chosen icon is kept and its button stays
        // highlighted.
        _newPhraseInput.Text = "";
        // First() throws InvalidOperationException when Categories is empty, so the modal can only
        // open with at least one category. It opens at the first one, and so does the picker,
        // whose names follow the current language.
        _newPhraseCatId = _viewModel.Categories.First().Id;
        _newPhraseCatPicker.ItemsSource = _viewModel.Categories.Select(c => c.LocalizedName(_viewModel.AppLanguage)).ToList();
        _newPhraseCatPicker.SelectedIndex = 0;
        // Making the overlay visible is all it takes to open it; it sits outside both hosts, so a
        // RefreshAll while it is open leaves it and its inputs untouched.
        _addPhraseOverlay.IsVisible = true;
    }

    private Grid CreateAddPhraseOverlay()
    {
        // Starts hidden; the 0.8-alpha black fill dims the page behind the centred card.
        var overlay = new Grid
        {
            BackgroundColor = Color.FromRgba(0, 0, 0, 0.8),
            IsVisible = false
        };

        var stack = new VerticalStackLayout { Spacing = 20 };
        var modalBorder = new Border
        {
            BackgroundColor = Color.FromArgb("#2C2C2E"),
            Padding = 30,
            WidthRequest = 450,
            StrokeShape = new RoundRectangle { CornerRadius = 24 },
            Stroke = Colors.Transparent,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Content = stack,
            Shadow = new Shadow
            {
                Brush = Colors.Black,
                Opacity = 0.5f,
                Radius = 15,
                Offset = new Point(0, 5)
            }
        };

        var titleLabel = new Label { FontSize = 24, FontAttributes = FontAttributes.Bold, TextColor = Colors.White };
        // The overlay is never rebuilt, so its texts follow the language through AppLanguage
        // bindings rather than through RefreshAll.
        titleLabel.SetBinding(Label.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_create_phrase", _viewModel)));

        _newPhraseInput = new Entry { BackgroundColor = Color.FromArgb("#1C1C1E"), TextColor = Colors.White, FontSize = 20, HeightRequest = 60 };
        _newPhraseInput.SetBinding(Entry.PlaceholderProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_type_here", _viewModel)));

        var catLabel = new Label { TextColor = Colors.Gray };
        catLabel.SetBinding(Label.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_category", _viewModel)));

        // The names are taken once here in the current language; OpenAddPhraseModal reloads them
        // on every open, which is where a language change is picked up.
        var catPicker = new Picker
        {
            BackgroundColor = Color.FromArgb("#1C1C1E"),
            TextColor = Colors.White,
            FontSize = 18,
            ItemsSource = _viewModel.Categories.Select(c => c.LocalizedName(_viewModel.AppLanguage)).ToList(),
            SelectedIndex = 0
        };
        _newPhraseCatPicker = catPicker;
        catPicker.SelectedIndexChanged += (s, e) =>
        {
            // The picker index is used directly as an index into Categories, which relies on
            // ItemsSource listing the categories in the same order. An index of -1, meaning no
            // selection, keeps the previous id.
            if (catPicker.SelectedIndex >= 0) _newPhraseCatId = _viewModel.Categories[catPicker.SelectedIndex].Id;
        };

        var emojiLabel = new Label { TextColor = Colors.Gray };
        emojiLabel.SetBinding(Label.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_icon", _viewModel)));

        var emojis = new[] { "⭐", "❤️", "⚠️", "☕", "🍴", "🛏️", "💊", "🚶", "🚗", "🏠", "🧸", "📺" };
        var emojiScroll = new ScrollView { Orientation = ScrollOrientation.Horizontal };
        var emojiStack = new HorizontalStackLayout { Spacing = 10 };
        
        foreach (var em in emojis)
        {
            var btn = new Button
            {
                Text = em,
                FontSize = 24,
                BackgroundColor = Colors.Transparent,
                HeightRequest = 50,
                WidthRequest = 50,
                CornerRadius = 25
            };
            // Each handler captures its own em and btn. Clearing every button before marking this
            // one keeps exactly one highlighted, and every child is one of these buttons, so the
            // cast holds.
            btn.Clicked += (s, e) => {
                _newPhraseEmoji = em;
                foreach(var child in emojiStack.Children) ((Button)child).BackgroundColor = Colors.Transparent;
                btn.BackgroundColor = Colors.Indigo;
            };
            emojiStack.Children.Add(btn);
        }
        // Marks the first icon at creation to match the starting _newPhraseEmoji; the count check
        // covers an empty icon array.
        if(emojiStack.Children.Count > 0) ((Button)emojiStack.Children[0]).BackgroundColor = Colors.Indigo;
        emojiScroll.Content = emojiStack;

        var btnRow = new Grid { ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star) }, ColumnSpacing = 15 };
        var cancelBtn = new Button { BackgroundColor = Color.FromArgb("#444444"), TextColor = Colors.White, CornerRadius = 12, HeightRequest = 50 };
        cancelBtn.SetBinding(Button.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_cancel", _viewModel)));
        // Cancel only hides the overlay; the typed text stays until the next open clears it.
        cancelBtn.Clicked += (s, e) => overlay.IsVisible = false;
        
        var saveBtn = new Button { BackgroundColor = Colors.Indigo, TextColor = Colors.White, FontAttributes = FontAttributes.Bold, CornerRadius = 12, HeightRequest = 50 };
        saveBtn.SetBinding(Button.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_save", _viewModel)));
        saveBtn.Clicked += (s, e) =>
        {
            // Blank text keeps the overlay open and saves nothing. AddCustomPhrase raises
            // CustomPhrases, which rebuilds the panes through OnViewModelPropertyChanged, so the
            // Settings list shows the new phrase.
            if (!string.IsNullOrWhiteSpace(_newPhraseInput.Text))
            {
                _viewModel.AddCustomPhrase(_newPhraseInput.Text, _newPhraseCatId, _newPhraseEmoji);
                overlay.IsVisible = false;
            }
        };

        Grid.SetColumn(cancelBtn, 0);
        Grid.SetColumn(saveBtn, 1);
        btnRow.Children.Add(cancelBtn);
        btnRow.Children.Add(saveBtn);

        stack.Children.Add(titleLabel);
        
        stack.Children.Add(_newPhraseInput);
        stack.Children.Add(catLabel);
        stack.Children.Add(catPicker);
        stack.Children.Add(emojiLabel);
        stack.Children.Add(emojiScroll);
        stack.Children.Add(btnRow);

        overlay.Children.Add(modalBorder);
        return overlay;
    }

    private View BuildDashboard()
    {
        var content = new VerticalStackLayout { Padding = 40, Spacing = 25 };
        var greeting = new Label { FontSize = 42, FontAttributes = FontAttributes.Bold, TextColor = Colors.White };
        // GreetingText reads the clock each time the binding evaluates. It changes when the view
        // model raises it, for example on a language change or RefreshUI, not when the hour
        // passes.
        greeting.SetBinding(Label.TextProperty, new Binding("GreetingText"));
        // The negative top margin pulls the question 15 units up toward the greeting.
        var question = new Label { FontSize = 20, TextColor = Colors.Gray, Margin = new Thickness(0, -15, 0, 10) };
        question.SetBinding(Label.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_how_feeling", _viewModel)));

        content.Children.Add(greeting);
        content.Children.Add(question);

        var moodGrid = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star) },
            RowSpacing = 15,
            ColumnSpacing = 15
        };

        var c1 = CreateMoodCard("😄", "mood_great", "#32D74B", _viewModel);
        var c2 = CreateMoodCard("😐", "mood_okay", "#0A84FF", _viewModel);
        var c3 = CreateMoodCard("😔", "mood_tired", "#FF9F0A", _viewModel);
        var c4 = CreateMoodCard("🤕", "mood_pain", "#FF453A", _viewModel);

        // Great and okay go on the top row, tired and pain on the row below.
        Grid.SetRow(c1, 0); Grid.SetColumn(c1, 0);
        Grid.SetRow(c2, 0); Grid.SetColumn(c2, 1);
        Grid.SetRow(c3, 1); Grid.SetColumn(c3, 0);
        Grid.SetRow(c4, 1); Grid.SetColumn(c4, 1);

        moodGrid.Children.Add(c1); moodGrid.Children.Add(c2);
        moodGrid.Children.Add(c3); moodGrid.Children.Add(c4);
        content.Children.Add(moodGrid);

        var actionsLabel = new Label { FontSize = 13, FontAttributes = FontAttributes.Bold, TextColor = Colors.Gray, Margin = new Thickness(0, 20, 0, 5) };
        actionsLabel.SetBinding(Label.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_quick_actions", _viewModel)));
        content.Children.Add(actionsLabel);

        // Each action card only switches the tab; the rebuild that follows comes from
        // OnViewModelPropertyChanged.
        content.Children.Add(CreateActionCard("💬", "ui_action_comm_title", "ui_action_comm_sub", "#5E5CE6", "#5ac8fa", () => _viewModel.SelectedTab = AppTab.Communicator, _viewModel));
        content.Children.Add(CreateActionCard("🆘", "ui_action_sos_title", "ui_action_sos_sub", "#FF3B30", "#FF453A", () => _viewModel.SelectedTab = AppTab.Sos, _viewModel));

        // Wrapped in a ScrollView so the cards stay reachable when the window is shorter than the
        // content.
        return new ScrollView { Content = content };
    }

    private View CreateMoodCard(string emoji, string textKey, string colorHex, SuperAppViewModel vm)
    {
        var textLabel = new Label { FontSize = 18, TextColor = Colors.White, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center };
        textLabel.SetBinding(Label.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter(textKey, vm)));

        var innerStack = new VerticalStackLayout { Spacing = 10, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
        innerStack.Children.Add(new Label { Text = emoji, FontSize = 40, HorizontalOptions = LayoutOptions.Center });
        innerStack.Children.Add(textLabel);

        var card = new Border
        {
            StrokeShape = new RoundRectangle { CornerRadius = 20 },
            BackgroundColor = Color.FromArgb("#1C1C1E"),
            Stroke = Color.FromArgb(colorHex),
            StrokeThickness = 2,
            HeightRequest = 130,
            Content = innerStack
        };

        var tap = new TapGestureRecognizer();
        tap.Tapped += async (s, e) =>
        {
            // The sender is the tapped Border; the pattern check skips both animation and speech
            // if it is not a VisualElement.
            if (s is VisualElement view)
            {
                // Shrinks to 90% over 100 ms, then speaks. Execute does not wait for the speech
                // because the command wraps an async lambda, so the card scales back while the
                // voice is still playing.
                await view.ScaleToAsync(0.9, 100, Easing.CubicOut);
                // The spoken text is looked up from the key at tap time, so it matches the
                // language current then.
                vm.SpeakCommand.Execute(Loc.T(textKey, vm.AppLanguage));
                await view.ScaleToAsync(1, 100, Easing.CubicIn);
            }
        };
        card.GestureRecognizers.Add(tap);

        return card;
    }

    private View CreateActionCard(string emoji, string titleKey, string subKey, string startColorHex, string endColorHex, Action onClick, SuperAppViewModel vm)
    {
        var titleLabel = new Label { FontSize = 20, TextColor = Colors.White, FontAttributes = FontAttributes.Bold };
        titleLabel.SetBinding(Label.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter(titleKey, vm)));
        var subLabel = new Label { FontSize = 14, TextColor = Colors.White.WithAlpha(0.8f) };
        subLabel.SetBinding(Label.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter(subKey, vm)));

        var textStack = new VerticalStackLayout { VerticalOptions = LayoutOptions.Center };
        textStack.Children.Add(titleLabel);
        textStack.Children.Add(subLabel);

        var iconLabel = new Label { Text = emoji, FontSize = 32, VerticalOptions = LayoutOptions.Center };
        var chevronLabel = new Label { Text = "❯", FontSize = 20, TextColor = Colors.White.WithAlpha(0.5f), VerticalOptions = LayoutOptions.Center };

        // Columns: a 64-unit icon, the text taking the rest, and a 28-unit chevron.
        var innerGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(64)),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(28))
            },
            ColumnSpacing = 20,
            Padding = 20
        };

        Grid.SetColumn(iconLabel, 0);
        Grid.SetColumn(textStack, 1);
        Grid.SetColumn(chevronLabel, 2);
        innerGrid.Children.Add(iconLabel);
        innerGrid.Children.Add(textStack);
        innerGrid.Children.Add(chevronLabel);

        // The gradient runs from the start colour at the top-left corner to the end colour at the
        // bottom-right, in coordinates relative to the card.
        var gradientBrush = new LinearGradientBrush(new GradientStopCollection
        {
            new GradientStop(Color.FromArgb(startColorHex), 0),
            new GradientStop(Color.FromArgb(endColorHex), 1)
        }, new Point(0, 0), new Point(1, 1));

        var card = new Border
        {
            StrokeShape = new RoundRectangle { CornerRadius = 20 },
            Background = gradientBrush,
            Stroke = Colors.Transparent,
            HeightRequest = 100,
            Content = innerGrid,
            Shadow = new Shadow
            {
                Brush = Colors.Black,
                Opacity = 0.3f,
                Radius = 10,
                Offset = new Point(0, 5)
            }
        };

        var tap = new TapGestureRecognizer();
        tap.Tapped += async (s, e) =>
        {
            if (s is VisualElement view)
            {
                await view.ScaleToAsync(0.95, 100, Easing.CubicOut);
                // Runs between the two animations. Here it changes SelectedTab, which rebuilds the
                // detail pane, so the closing animation may run on a card that is no longer shown.
                onClick?.Invoke();
                await view.ScaleToAsync(1, 100, Easing.CubicIn);
            }
        };
        card.GestureRecognizers.Add(tap);

        return card;
    }

    private View BuildCommunicator()
    {
        // Three rows: entry and speak button, the category strip, and the phrase grid, which takes
        // the remaining height.
        var content = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star)
            },
            Padding = new Thickness(30)
        };

        var inputArea = new Grid
        {
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) },
            ColumnSpacing = 15,
            Margin = new Thickness(0, 0, 0, 20)
        };

        var inputEntry = new Entry
        {
            FontSize = 24,
            BackgroundColor = Color.FromArgb("#2C2C2E"),
            TextColor = Colors.White,
            HeightRequest = 70
        };
        inputEntry.SetBinding(Entry.PlaceholderProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_type_here", _viewModel)));
        Grid.SetColumn(inputEntry, 0);

        var speakBtn = new Button
        {
            BackgroundColor = Color.FromArgb("#0A84FF"),
            TextColor = Colors.White,
            CornerRadius = 35,
            WidthRequest = 200,
            FontAttributes = FontAttributes.Bold,
            FontSize = 18
        };
        speakBtn.SetBinding(Button.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_speak", _viewModel)));
        speakBtn.Clicked += async (s, e) =>
        {
            if (s is VisualElement view)
            {
                await view.ScaleToAsync(0.9, 100, Easing.CubicOut);
                // The entry text is handed to the command and cleared at once. Empty or whitespace
                // text still reaches SpeakAsync, which returns without speaking.
                _viewModel.SpeakCommand.Execute(inputEntry.Text);
                inputEntry.Text = string.Empty;
                await view.ScaleToAsync(1, 100, Easing.CubicIn);
            }
        };
        Grid.SetColumn(speakBtn, 1);

        inputArea.Children.Add(inputEntry);
        inputArea.Children.Add(speakBtn);
        Grid.SetRow(inputArea, 0);

        var catsScroll = new ScrollView { Orientation = ScrollOrientation.Horizontal, Margin = new Thickness(0, 0, 0, 20) };
        var catsStack = new HorizontalStackLayout { Spacing = 15 };

        // Buttons follow Categories order, and each captures its own cat for its click handler.
        foreach (var cat in _viewModel.Categories)
        {
            var catBtn = new Button
            {
                CornerRadius = 25,
                BackgroundColor = Color.FromArgb("#1C1C1E"),
                TextColor = Colors.White,
                FontSize = 16,
                HeightRequest = 50,
                Padding = new Thickness(20, 0)
            };
            catBtn.SetBinding(Button.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter(cat.NameKey, _viewModel, $"{cat.Icon} ")));
            catBtn.Clicked += async (s, e) =>
            {
                if (s is VisualElement view)
                {
                    await view.ScaleToAsync(0.9, 100, Easing.CubicOut);
                    // Setting the id raises SelectedCategoryId, which makes RefreshAll rebuild
                    // this whole view, so the button is replaced while its animation is still
                    // running.
                    _viewModel.SelectedCategoryId = cat.Id;
                    await view.ScaleToAsync(1, 100, Easing.CubicIn);
                }
            };
            catsStack.Children.Add(catBtn);
        }
        catsScroll.Content = catsStack;
        Grid.SetRow(catsScroll, 1);

        // Three columns growing downward, one 180-unit card per phrase.
        var collectionView = new CollectionView
        {
            ItemsSource = _viewModel.FilteredPhrases,
            ItemsLayout = new GridItemsLayout(3, ItemsLayoutOrientation.Vertical)
            {
                HorizontalItemSpacing = 20,
                VerticalItemSpacing = 20
            },
            ItemTemplate = new DataTemplate(() =>
            {
                var emojiLabel = new Label { FontSize = 64, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
                emojiLabel.SetBinding(Label.TextProperty, "Emoji");

                var textLabel = new Label { TextColor = Colors.White, FontSize = 22, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.End, Margin = new Thickness(0, 0, 0, 15) };
                // The "." path hands the whole PhraseCard to PhraseTextConverter rather than one
                // of its properties.
                textLabel.SetBinding(Label.TextProperty, new Binding(".", converter: new PhraseTextConverter(_viewModel)));

                var innerGrid = new Grid();
                innerGrid.Children.Add(emojiLabel);
                innerGrid.Children.Add(textLabel);

                var card = new Border
                {
                    StrokeShape = new RoundRectangle { CornerRadius = 30 },
                    BackgroundColor = Color.FromArgb("#1C1C1E"),
                    Stroke = Colors.Transparent,
                    HeightRequest = 180,
                    Content = innerGrid
                };

                var tap = new TapGestureRecognizer();
                tap.Tapped += async (s, e) =>
                {
                    if (s is VisualElement view)
                    {
                        // Inside a template the card's BindingContext is its item, so the cast
                        // yields the tapped PhraseCard; any other context skips the tap.
                        var phraseCard = (view.BindingContext as PhraseCard);
                        if (phraseCard != null)
                        {
                            await view.ScaleToAsync(0.85, 100, Easing.CubicOut);
                            // Speaks the card's text for the current language, then springs back
                            // over 150 ms with SpringOut.
                            _viewModel.SpeakCommand.Execute(phraseCard.LocalizedText(_viewModel.AppLanguage));
                            await view.ScaleToAsync(1, 150, Easing.SpringOut);
                        }
                    }
                };
                card.GestureRecognizers.Add(tap);

                return card;
            })
        };
        // The binding replaces the value set above and refreshes the grid whenever the view model
        // raises FilteredPhrases, such as after adding or deleting a phrase.
        collectionView.SetBinding(CollectionView.ItemsSourceProperty, "FilteredPhrases");
        Grid.SetRow(collectionView, 2);

        content.Children.Add(inputArea);
        content.Children.Add(catsScroll);
        content.Children.Add(collectionView);

        return content;
    }

    private View BuildSos()
    {
        var content = new VerticalStackLayout { Padding = 40, Spacing = 30, VerticalOptions = LayoutOptions.Center };
        var icon = new Label { Text = "🆘", FontSize = 90, HorizontalOptions = LayoutOptions.Center };
        var warning = new Label { FontSize = 36, FontAttributes = FontAttributes.Bold, TextColor = Colors.White, HorizontalOptions = LayoutOptions.Center, Margin = new Thickness(0, 0, 0, 20) };
        warning.SetBinding(Label.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_emergency_msg", _viewModel)));
        content.Children.Add(icon);
        content.Children.Add(warning);

        var grid = new Grid
        {
            RowSpacing = 24,
            ColumnSpacing = 24,
            RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star) }
        };

        // Four buttons keyed sos_1 to sos_4, the same keys the view model lists in SosPhraseKeys.
        for (int i = 0; i < 4; i++)
        {
            // key is declared inside the loop, so each click handler keeps its own phrase.
            var key = $"sos_{i + 1}";
            var btn = new Button
            {
                BackgroundColor = Color.FromArgb("#FF3B30"),
                TextColor = Colors.White,
                FontSize = 22,
                FontAttributes = FontAttributes.Bold,
                CornerRadius = 24,
                HeightRequest = 140
            };
            btn.SetBinding(Button.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter(key, _viewModel)));
            btn.Clicked += async (s, e) =>
            {
                if (s is VisualElement view)
                {
                    await view.ScaleToAsync(0.9, 100, Easing.CubicOut);
                    // Looked up at tap time in the current language, matching the label bound to
                    // the same key.
                    _viewModel.SpeakCommand.Execute(Loc.T(key, _viewModel.AppLanguage));
                    await view.ScaleToAsync(1, 100, Easing.CubicIn);
                }
            };
            // i / 2 picks the row and i % 2 the column: 0 goes to (0,0), 1 to (0,1), 2 to (1,0), 3
            // to (1,1).
            Grid.SetRow(btn, i / 2);
            Grid.SetColumn(btn, i % 2);
            grid.Children.Add(btn);
        }

        content.Children.Add(grid);
        return content;
    }

    private View BuildSettings()
    {
        var root = new VerticalStackLayout { Padding = 40, Spacing = 30 };
        var title = new Label { FontSize = 36, TextColor = Colors.White, FontAttributes = FontAttributes.Bold };
        title.SetBinding(Label.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("tab_settings", _viewModel)));
        root.Children.Add(title);

        var languageStack = new VerticalStackLayout { Spacing = 15 };
        var languageCard = new Border
        {
            BackgroundColor = Color.FromArgb("#1C1C1E"),
            Padding = 20,
            StrokeShape = new RoundRectangle { CornerRadius = 20 },
            Stroke = Colors.Transparent,
            Content = languageStack
        };

        var languageTitle = new Label { FontSize = 20, FontAttributes = FontAttributes.Bold, TextColor = Colors.White };
        languageTitle.SetBinding(Label.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_appearance_lang", _viewModel)));
        
        var langPicker = new Picker
        {
            BackgroundColor = Color.FromArgb("#2C2C2E"),
            TextColor = Colors.White,
            FontSize = 18,
            Title = "Выберите язык"
        };
        // The picker shows the enum names in enum order, and langList keeps that order, so an
        // index maps straight back to a value.
        var langList = Enum.GetValues(typeof(AppLanguage)).Cast<AppLanguage>().ToList();
        langPicker.ItemsSource = langList.Select(l => l.ToString()).ToList();
        // Set before the handler is attached, so showing the current language does not write it
        // back; a value missing from the list gives -1 and no selection.
        langPicker.SelectedIndex = langList.IndexOf(_viewModel.AppLanguage);
        langPicker.SelectedIndexChanged += (s, e) =>
        {
            // Choosing a language saves it and raises AppLanguage, which rebuilds every pane, this
            // one included.
            if (langPicker.SelectedIndex >= 0) _viewModel.AppLanguage = langList[langPicker.SelectedIndex];
        };

        languageStack.Children.Add(languageTitle);
        languageStack.Children.Add(langPicker);
        root.Children.Add(languageCard);

        var voiceStack = new VerticalStackLayout { Spacing = 15 };
        var voiceCard = new Border
        {
            BackgroundColor = Color.FromArgb("#1C1C1E"),
            Padding = 20,
            StrokeShape = new RoundRectangle { CornerRadius = 20 },
            Stroke = Colors.Transparent,
            Content = voiceStack
        };

        var voiceTitle = new Label { FontSize = 20, FontAttributes = FontAttributes.Bold, TextColor = Colors.White };
        voiceTitle.SetBinding(Label.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_voice_tts", _viewModel)));
        
        var rateLabel = new Label { TextColor = Colors.Gray };
        rateLabel.SetBinding(Label.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_speech_rate", _viewModel)));
        // The range equals VoiceRate's clamp, and Value is set before ValueChanged is attached, so
        // building the page saves nothing.
        var rateSlider = new Slider { Minimum = 0.1, Maximum = 1.0, Value = _viewModel.VoiceRate, MinimumTrackColor = Colors.Indigo };
        // Each slider move writes to Preferences through the setter, which drops steps under
        // 0.001.
        rateSlider.ValueChanged += (s, e) => _viewModel.VoiceRate = e.NewValue;

        var pitchLabel = new Label { TextColor = Colors.Gray };
        pitchLabel.SetBinding(Label.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_voice_pitch", _viewModel)));
        // The range equals VoicePitch's 0.5 to 2.0 clamp.
        var pitchSlider = new Slider { Minimum = 0.5, Maximum = 2.0, Value = _viewModel.VoicePitch, MinimumTrackColor = Colors.Indigo };
        pitchSlider.ValueChanged += (s, e) => _viewModel.VoicePitch = e.NewValue;

        voiceStack.Children.Add(voiceTitle);
        voiceStack.Children.Add(rateLabel);
        voiceStack.Children.Add(rateSlider);
        voiceStack.Children.Add(pitchLabel);
        voiceStack.Children.Add(pitchSlider);
        root.Children.Add(voiceCard);

        var phrasesStack = new VerticalStackLayout { Spacing = 15 };
        var phrasesCard = new Border
        {
            BackgroundColor = Color.FromArgb("#1C1C1E"),
            Padding = 20,
            StrokeShape = new RoundRectangle { CornerRadius = 20 },
            Stroke = Colors.Transparent,
            Content = phrasesStack
        };

        var pHeaderGrid = new Grid { ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) } };
        var pTitle = new Label { FontSize = 20, FontAttributes = FontAttributes.Bold, TextColor = Colors.White, VerticalOptions = LayoutOptions.Center };
        pTitle.SetBinding(Label.TextProperty, new Binding("AppLanguage", converter: new LocalizedStringConverter("ui_phrase_mgmt", _viewModel)));
        
        var addBtn = new Button { Text = "+", BackgroundColor = Colors.Indigo, TextColor = Colors.White, CornerRadius = 15, WidthRequest = 50, HeightRequest = 40 };
        // Shows the shared overlay rather than pushing a page.
        addBtn.Clicked += (s, e) => OpenAddPhraseModal();
        
        Grid.SetColumn(pTitle, 0);
        Grid.SetColumn(addBtn, 1);
        pHeaderGrid.Children.Add(pTitle);
        pHeaderGrid.Children.Add(addBtn);
        phrasesStack.Children.Add(pHeaderGrid);

        var listContainer = new VerticalStackLayout { Spacing = 10 };
        // The handler of the previous build is detached, so only this list is refilled.
        _viewModel.PropertyChanged -= _settingsListHandler;
        _settingsListHandler = (s, e) => {
            // The list reacts to FilteredPhrases because AddCustomPhrase, DeleteCustomPhrase and
            // RefreshUI all raise that name. It lists every custom phrase, whichever category is
            // selected.
            if (e.PropertyName == nameof(_viewModel.FilteredPhrases)) {
                listContainer.Children.Clear();
                foreach (var phrase in _viewModel.CustomPhrases)
                {
                    var row = new Grid
                    {
                        ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) },
                        ColumnSpacing = 15,
                        Padding = 10,
                        BackgroundColor = Color.FromArgb("#2C2C2E")
                    };
                    var pEmoji = new Label { Text = phrase.Emoji, FontSize = 20, VerticalOptions = LayoutOptions.Center };
                    var pText = new Label { Text = phrase.Text, TextColor = Colors.White, FontSize = 18, VerticalOptions = LayoutOptions.Center };
                    var remBtn = new Button { Text = "❌", BackgroundColor = Colors.Transparent, Padding = 0 };
                    // Each row captures its own phrase. Deleting raises CustomPhrases and
                    // FilteredPhrases, so the panes are rebuilt and the list is refilled without
                    // it.
                    remBtn.Clicked += (ds, de) => _viewModel.DeleteCustomPhraseCommand.Execute(phrase);
                    
                    Grid.SetColumn(pEmoji, 0);
                    Grid.SetColumn(pText, 1);
                    Grid.SetColumn(remBtn, 2);
                    row.Children.Add(pEmoji);
                    row.Children.Add(pText);
                    row.Children.Add(remBtn);
                    listContainer.Children.Add(row);
                }
            }
        };
        // Stays subscribed after another tab is shown, until the next BuildSettings detaches it.
        _viewModel.PropertyChanged += _settingsListHandler;
        // RefreshUI raises FilteredPhrases synchronously, so the handler fills listContainer
        // before this method returns. None of the names it raises is in
        // OnViewModelPropertyChanged's rebuild list, which keeps this call from starting another
        // RefreshAll.
        _viewModel.RefreshUI(); 
        phrasesStack.Children.Add(listContainer);

        root.Children.Add(phrasesCard);
        // Scrolls because the three cards and the phrase list can be taller than the window.
        return new ScrollView { Content = root };
    }
}
