/*
 * A modal page that takes one line of text and adds it as a custom phrase through the view model.
 * Its labels are looked up once, in the language current when the page is built, so they do not
 * follow later language changes. Both buttons close it with PopModalAsync, so the page has to be
 * pushed modally.
 */
namespace BridaVel
{
    public sealed class AddPhrasePage : ContentPage
    {
        public AddPhrasePage(SuperAppViewModel viewModel)
        {
            BackgroundColor = Color.FromArgb("#15161A");

            var layout = new VerticalStackLayout
            {
                Padding = 40,
                Spacing = 20,
                VerticalOptions = LayoutOptions.Center
            };

            var title = new Label
            {
                Text = Loc.T("ui_create_phrase", viewModel.AppLanguage),
                FontSize = 24,
                FontAttributes = FontAttributes.Bold,
                TextColor = Colors.White,
                HorizontalTextAlignment = TextAlignment.Center
            };

            var input = new Entry
            {
                Placeholder = Loc.T("ui_type_here", viewModel.AppLanguage),
                TextColor = Colors.White,
                BackgroundColor = Color.FromArgb("#24262D"),
                FontSize = 20,
                HeightRequest = 60
            };

            var saveButton = new Button
            {
                Text = Loc.T("ui_save", viewModel.AppLanguage),
                BackgroundColor = Color.FromArgb("#4F46E5"),
                TextColor = Colors.White,
                FontAttributes = FontAttributes.Bold,
                HeightRequest = 50,
                CornerRadius = 12
            };

            saveButton.Clicked += async (_, _) =>
            {
                // Blank or whitespace-only text leaves the page open and adds nothing.
                if (string.IsNullOrWhiteSpace(input.Text))
                {
                    return;
                }

                // The phrase always goes into the first category with a star icon; with no
                // categories the id falls back to Guid.Empty instead of throwing.
                var firstCategory = viewModel.Categories.FirstOrDefault();
                viewModel.AddCustomPhrase(input.Text, firstCategory?.Id ?? Guid.Empty, "⭐");
                await Navigation.PopModalAsync();
            };

            var cancelButton = new Button
            {
                Text = Loc.T("ui_cancel", viewModel.AppLanguage),
                BackgroundColor = Color.FromArgb("#3A3D46"),
                TextColor = Colors.White,
                HeightRequest = 50,
                CornerRadius = 12
            };

            cancelButton.Clicked += async (_, _) => await Navigation.PopModalAsync();

            layout.Children.Add(title);
            layout.Children.Add(input);
            layout.Children.Add(saveButton);
            layout.Children.Add(cancelButton);
            Content = layout;
        }
    }
}
