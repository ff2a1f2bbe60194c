using System.Reflection;
using System.Text.Json;
using Microsoft.Maui.Storage;
using Xunit;

namespace BridaVel.Tests;

/// <summary>One test for each job of the app, through the start that its users use.</summary>
public class JobTests
{
    /// <summary>
    /// The locale id, pitch and rate that Speech prints for Russian with the settings of a fresh
    /// data folder; it is the tail of every expected Russian speak line.
    /// </summary>
    private const string Voice = "[ru-RU] pitch 1 rate 0.5";

    [Fact]
    public void Start_ShowsTheSidebarAndTheDashboardInRussian()
    {
        using var app = new AppRun();
        // The expected greeting follows the local hour: 7 gives the morning arm, while 23 and 0 to
        // 5 fall to the default arm.
        var greeting = DateTime.Now.Hour switch
        {
            >= 6 and <= 11 => "Доброе утро",
            >= 12 and <= 17 => "Добрый день",
            >= 18 and <= 22 => "Добрый вечер",
            _ => "Доброй ночи"
        };
        // The whole first screen is compared with carriage returns removed, so platform line
        // endings don't matter; numbering runs on from the sidebar into the page, so the mood
        // cards start at 5, and the raw string ends with an empty line because Print ends every
        // line.
        Assert.Equal($"""
            ----
            Obriro
            [1] button: Главная
            [2] button: Общение
            [3] button: Экстренная связь
            [4] button: Настройки
            {greeting}
            Как вы себя чувствуете сегодня?
            [5] tap: 😄 Отлично
            [6] tap: 😐 Нормально
            [7] tap: 😔 Устал(а)
            [8] tap: 🤕 Болит
            Быстрые действия
            [9] tap: 💬 Открыть Коммуникатор Печать текста и карточки ❯
            [10] tap: 🆘 Экстренная связь Срочная помощь и SOS ❯

            """, app.Screen.Replace("\r", ""));
    }

    [Fact]
    public void Tabs_EachShowsItsPage()
    {
        using var app = new AppRun();
        // Do returns the AppRun, so each Screen read here is the one printed after that tab's
        // button was clicked.
        Assert.Contains("button: Озвучить", app.Do("button: Общение").Screen);
        Assert.Contains("Экстренные сообщения", app.Do("button: Экстренная связь").Screen);
        Assert.Contains("Управление фразами", app.Do("button: Настройки").Screen);
        Assert.Contains("Как вы себя чувствуете сегодня?", app.Do("button: Главная").Screen);
    }

    [Fact]
    public void MoodCard_ClicksThenSpeaksTheMood()
    {
        using var app = new AppRun();
        app.Do("tap: 🤕 Болит");
        // Split on the screen marker, the second-to-last part holds what the tap printed before
        // the next screen, so the haptic click must come right before the speech line.
        Assert.EndsWith($"haptic: Click\nspeak: Болит {Voice}\n", app.Output.Split("----")[^2]);
    }

    [Fact]
    public void QuickActions_OpenTheCommunicatorAndSos()
    {
        using var app = new AppRun();
        // Do matches by prefix, so the emoji alone picks the quick action.
        Assert.Contains("button: Озвучить", app.Do("tap: 💬").Screen);
        app.Do("button: Главная");
        Assert.Contains("Экстренные сообщения", app.Do("tap: 🆘").Screen);
    }

    [Fact]
    public void FreeText_SpeaksTheTrimmedTextAndEmptiesTheEntry()
    {
        using var app = new AppRun();
        // The spaces around the typed text check that the spoken text is trimmed.
        app.Do("button: Общение").Do("entry:", "  Хочу домой  ").Do("button: Озвучить");
        Assert.Equal(new[] { $"speak: Хочу домой {Voice}" }, app.Spoken);
        // The placeholder shows again, which Print does only when the entry's text is empty.
        Assert.Contains("entry: (Напечатайте фразу здесь...)", app.Screen);

        // A blank entry speaks nothing and adds nothing to the daily count, which stays at the
        // single speech.
        app.Do("entry:", "   ").Do("button: Озвучить");
        Assert.Single(app.Spoken);
        Assert.Equal(1, app.ViewModel.DailySpeakCount);
    }

    [Fact]
    public void Categories_ShowTheirBuiltInsThenTheUsersPhrases()
    {
        using var app = new AppRun();
        // Picker index 2 is the third category; the added phrase is expected last in that
        // category, after its built-ins.
        AddPhrase(app, "Мой чай", 2);
        app.Do("button: Общение");
        // Opening the communicator shows the first category; each category button is picked by its
        // emoji.
        Assert.Equal(new[] { "tap: 👋 Здравствуйте", "tap: 🙏 Пожалуйста", "tap: 💖 Спасибо" }, Cards(app));
        Assert.Equal(new[] { "tap: 🔋 Я устал(а)", "tap: 🤕 У меня болит голова", "tap: 🛌 Мне нужен отдых" },
            Cards(app.Do("button: ❤️")));
        Assert.Equal(new[] { "tap: 🧃 Я хочу пить", "tap: 🍕 Я хочу есть", "tap: 🌳 Мне нужно выйти", "tap: ⭐ Мой чай" },
            Cards(app.Do("button: 🥤")));
        Assert.Equal(new[] { "tap: 👍 Да, согласен(на)", "tap: 👎 Нет, я не хочу", "tap: 🤷‍♀️ Я не знаю" },
            Cards(app.Do("button: ✅")));
    }

    [Fact]
    public async Task PhraseCards_SpeakTheirTextInTheCurrentLanguage()
    {
        using var app = new AppRun();
        AddPhrase(app, "Мой чай", 0);
        // A built-in card and the user's card are tapped in turn, and each speaks its own text.
        app.Do("button: Общение").Do("tap: 💖").Do("tap: ⭐ Мой чай");
        Assert.Equal(new[] { $"speak: Спасибо {Voice}", $"speak: Мой чай {Voice}" }, app.Spoken);

        // A second phrase started while the first still waits for the voices stops the first.
        var vm = app.ViewModel;
        // Both calls start on the UI thread through the page's dispatcher; the first returns false
        // and the second true, and only the second phrase is printed, so three speak lines exist
        // in all.
        var results = await app.Page.Dispatcher.DispatchAsync(async () =>
        {
            var first = vm.SpeakAsync("Да");
            var second = vm.SpeakAsync("Нет");
            return new[] { await first, await second };
        });
        Assert.Equal(new[] { false, true }, results);
        Assert.Equal($"speak: Нет {Voice}", app.Spoken[^1]);
        Assert.Equal(3, app.Spoken.Length);
    }

    [Fact]
    public void Sos_SpeaksTheFourEmergencyMessages()
    {
        using var app = new AppRun();
        app.Do("button: Экстренная связь");
        foreach (var message in new[] { "Мне срочно нужна помощь!", "Мне плохо, вызовите врача.", "У меня сильная боль.", "Позвоните моим родным." })
        {
            // Each emergency message is a button labelled with the exact text it speaks.
            app.Do("button: " + message);
        }

        Assert.Equal(new[]
        {
            $"speak: Мне срочно нужна помощь! {Voice}", $"speak: Мне плохо, вызовите врача. {Voice}",
            $"speak: У меня сильная боль. {Voice}", $"speak: Позвоните моим родным. {Voice}"
        }, app.Spoken);
    }

    [Fact]
    public void Language_RelabelsEveryScreenSpeaksInItAndIsKept()
    {
        using var app = new AppRun();
        // Session.Input parses the picker argument as a zero-based index; the labels then come
        // from the chosen language's text.
        app.Do("button: Настройки").Do("picker: ru", "99");
        // ayn-YE, the hundredth, has no dictionary and ends at English.
        Assert.Contains("[5] picker: ayn", app.Screen);
        Assert.Contains("[4] button: Settings", app.Screen);

        // Index 49 gives the language whose voice is uk-UA; the mood card is then tapped on its
        // home page.
        app.Do("picker: ayn", "49").Do("button: Головна").Do("tap: 😄");
        Assert.Contains("[5] tap: 😄 Чудово", app.Screen);
        Assert.Equal(new[] { "speak: Чудово [uk-UA] pitch 1 rate 0.5" }, app.Spoken);
        // The category picker in the add overlay also shows the new language.
        Assert.Contains("picker: Базові", app.Do("button: Налаштування").Do("button: +").Screen);
        // Settings, built four times, refills one phrase list.
        var handlers = (Delegate)typeof(SuperAppViewModel).GetField("PropertyChanged", BindingFlags.Instance | BindingFlags.NonPublic)!
            .GetValue(app.ViewModel)!;
        // The view model's PropertyChanged backing field is read by reflection; exactly one
        // handler whose target type is declared in MainPage may remain after settings was opened
        // several times.
        Assert.Single(handlers.GetInvocationList(), h => h.Target?.GetType().DeclaringType == typeof(MainPage));

        app.Restart();
        // After a restart the sidebar is still in the chosen language, so the choice was saved in
        // the data folder.
        Assert.Contains("[1] button: Головна", app.Screen);
    }

    [Fact]
    public void Voice_RateAndPitchAreUsedAndKept()
    {
        using var app = new AppRun();
        // Sliders are picked by the start of their printed value: the rate shows 0.5 and the pitch
        // 1, and the trailing space makes that match only an exact value of 1.
        app.Do("button: Настройки").Do("slider: 0.5", "0.8").Do("slider: 1 ", "1.5");
        app.Do("button: Главная").Do("tap: 😄");
        Assert.Equal(new[] { "speak: Отлично [ru-RU] pitch 1.5 rate 0.8" }, app.Spoken);

        app.Restart();
        app.Do("button: Настройки");
        // After a restart both sliders show the kept values; the trailing newline pins the whole
        // printed line, range included.
        Assert.Contains("[6] slider: 0.8 (0.1-1)\n", app.Screen);
        Assert.Contains("[7] slider: 1.5 (0.5-2)\n", app.Screen);
    }

    [Fact]
    public void AddPhrase_SavesItUnderItsCategoryAndCancelOrBlankAddNothing()
    {
        using var app = new AppRun();
        // Cancel closes the overlay without adding the typed text.
        app.Do("button: Настройки").Do("button: +").Do("entry:", "Лишнее").Do("button: Отмена");
        Assert.DoesNotContain("Создать новую фразу", app.Screen);
        // Saving blank text keeps the overlay open, and neither that nor cancel creates the
        // phrases file.
        app.Do("button: +").Do("entry:", "   ").Do("button: Сохранить");
        Assert.Contains("Создать новую фразу", app.Screen);
        app.Do("button: Отмена");
        Assert.False(File.Exists(app.PhrasesFile));

        // The phrase is saved with its trimmed text, category index 2 and the ☕ icon; the settings
        // list then shows icon, text and a delete button.
        app.Do("button: +").Do("entry:", "  Мой чай ").Do("picker: Базовые", "2").Do("button: ☕").Do("button: Сохранить");
        Assert.Contains("☕\nМой чай\n[9] button: ❌", app.Screen);
        Assert.Equal("Мой чай", Assert.Single(JsonSerializer.Deserialize<List<PhraseCard>>(File.ReadAllText(app.PhrasesFile))!).Text);
        // Opened again, the overlay starts at the first category.
        Assert.Contains("picker: Базовые", app.Do("button: +").Screen);
        // With no category picked, the second phrase goes to the first category.
        app.Do("entry:", "Второй").Do("button: Сохранить");

        app.Restart();
        // After a restart the second phrase is among the first category's cards, and the first
        // phrase is last in the third category.
        Assert.Contains("tap: ☕ Второй", Cards(app.Do("button: Общение")));
        Assert.Equal("tap: ☕ Мой чай", Cards(app.Do("button: 🥤")).Last());

        File.WriteAllText(app.PhrasesFile, "{ not json");
        app.Restart();
        // An unreadable phrases file leaves only the first category's three built-in cards.
        Assert.Equal(3, Cards(app.Do("button: Общение")).Length);
        // The next save keeps the unreadable file's content aside.
        AddPhrase(app, "Третий", 0);
        // The save after that copies the unreadable content to the file's path with ".bak" added.
        Assert.Equal("{ not json", File.ReadAllText(app.PhrasesFile + ".bak"));
    }

    [Fact]
    public void DeletePhrase_RemovesItFromTheListTheCommunicatorAndTheFile()
    {
        using var app = new AppRun();
        AddPhrase(app, "Мой чай", 0);
        // The ❌ button deletes the phrase; the file then holds an empty JSON array.
        app.Do("button: Настройки").Do("button: ❌");
        Assert.DoesNotContain("Мой чай", app.Screen);
        Assert.Equal(3, Cards(app.Do("button: Общение")).Length);
        Assert.Equal("[]", File.ReadAllText(app.PhrasesFile));
    }

    [Fact]
    public void DailyLimit_AllowsFiveHundredADayUnlessPro()
    {
        using var app = new AppRun();
        // Preferences.Default is the FilePreferences that Services installed for this data folder,
        // so the view model sees this count: at 499 one tap is spoken and reaches 500, and the
        // second is refused.
        Preferences.Default.Set("dailySpeakCount", 499);
        app.Do("tap: 😄").Do("tap: 😄");
        Assert.Single(app.Spoken);
        Assert.Equal(500, app.ViewModel.DailySpeakCount);

        // A stored date that is not today resets the count, so the tap speaks and the count
        // restarts at 1.
        Preferences.Default.Set("dailySpeakDate", "2000-01-01");
        app.Do("tap: 😄");
        Assert.Equal(2, app.Spoken.Length);
        Assert.Equal(1, app.ViewModel.DailySpeakCount);

        Preferences.Default.Set("dailySpeakCount", 500);
        // A pro user speaks past the limit, and the count stays at 500.
        app.ViewModel.IsProUser = true;
        app.Do("tap: 😄");
        Assert.Equal(3, app.Spoken.Length);
        Assert.Equal(500, app.ViewModel.DailySpeakCount);
    }

    /// <summary>
    /// Goes through settings and the add overlay, types the text, picks the category by index,
    /// saves, and returns to the home page so the next Do starts there.
    /// </summary>
    private static void AddPhrase(AppRun app, string text, int category) =>
        app.Do("button: Настройки").Do("button: +").Do("entry:", text).Do("picker: Базовые", category.ToString())
            .Do("button: Сохранить").Do("button: Главная");

    /// <summary>
    /// Keeps the text after "] " of each tap line, so "[9] tap: ☕ Мой чай" gives "tap: ☕ Мой чай".
    /// </summary>
    private static string[] Cards(AppRun app) =>
        app.Screen.Split('\n').Where(l => l.Contains("] tap: ")).Select(l => l[(l.IndexOf(']') + 2)..]).ToArray();
}
