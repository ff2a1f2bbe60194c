/*
 * Holds the state the pages bind to: the selected tab and category, the category and phrase lists,
 * and settings that read and write Preferences on every access. Categories and the twelve default
 * phrases are built in the constructor. Custom phrases are loaded from a JSON file and saved back
 * to it after each change, and each change is then announced through
 * NotifyPhraseCollectionsChanged. SpeakAsync starts a new day's count when the date changes,
 * enforces the free limit, cancels any speech still running and picks a voice locale before
 * speaking. Setters raise PropertyChanged for the property and for values derived from it, such as
 * SpeaksLeft or FilteredPhrases.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;

namespace BridaVel
{
    public sealed class SuperAppViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Speaks a non-Pro user may make per local day; SpeaksLeft also reports this figure for
        /// Pro users.
        /// </summary>
        private const int DailyFreeLimit = 500;
        /// <summary>
        /// Preference keys: if one is renamed, the stored value is no longer found and the property
        /// returns its default.
        /// </summary>
        private const string IsProKey = "isProUser";
        private const string DailySpeakCountKey = "dailySpeakCount";
        private const string DailySpeakDateKey = "dailySpeakDate";
        private const string AppLanguageKey = "appLanguage";
        private const string VoiceRateKey = "voiceRate";
        private const string VoicePitchKey = "voicePitch";
        private const string HapticsEnabledKey = "hapticsEnabled";
        private const string SelectedThemeKey = "selectedTheme";

        /// <summary>
        /// Fixed ids, because custom phrases are saved with their CategoryID and must still match a
        /// category on the next launch.
        /// </summary>
        private static readonly Guid BasicCategoryId = Guid.Parse("3b9f47bb-69bf-4fd9-a93b-9c8866be8c71");
        private static readonly Guid HealthCategoryId = Guid.Parse("ed9d9085-0461-4075-a8ee-bba54f36181e");
        private static readonly Guid NeedsCategoryId = Guid.Parse("b59f6248-f530-4d34-a7a4-ae5c9f8b4cb0");
        private static readonly Guid AnswersCategoryId = Guid.Parse("8da77587-55a5-472e-a7f6-308f246f78ba");
        private readonly string _customPhrasesPath = Path.Combine(FileSystem.AppDataDirectory, "obriro-custom-phrases.json");

        private AppTab _selectedTab;
        private Guid? _selectedCategoryId;
        /// <summary>
        /// Belongs to the latest SpeakAsync call; replacing it cancels the speech still running.
        /// </summary>
        private CancellationTokenSource? _speechCancellation;
        private List<PhraseCard> _customPhrases = new();

        public ObservableCollection<PhraseCategory> Categories { get; private set; } = new();
        public ObservableCollection<PhraseCard> DefaultPhrases { get; private set; } = new();
        public ObservableCollection<PhraseCard> CustomPhrases { get; private set; } = new();
        public List<string> SosPhraseKeys { get; } = new()
        {
            "sos_1",
            "sos_2",
            "sos_3",
            "sos_4"
        };

        public SuperAppViewModel()
        {
            // Display order; the first category is the default pick on both add-phrase screens.
            Categories = new ObservableCollection<PhraseCategory>
            {
                new() { Id = BasicCategoryId, NameKey = "cat_basic", Icon = "💬" },
                new() { Id = HealthCategoryId, NameKey = "cat_health", Icon = "❤️" },
                new() { Id = NeedsCategoryId, NameKey = "cat_needs", Icon = "🥤" },
                new() { Id = AnswersCategoryId, NameKey = "cat_answers", Icon = "✅" }
            };

            DefaultPhrases = new ObservableCollection<PhraseCard>(CreateDefaultPhrases());
            // Basic is selected at start, so the Communicator opens filtered rather than on all
            // phrases.
            _selectedCategoryId = BasicCategoryId;

            // The async lambda lets Execute return at the first await, so callers neither wait for
            // the speech nor see its bool result.
            SpeakCommand = new Command<string>(async text => await SpeakAsync(text));
            DeleteCustomPhraseCommand = new Command<PhraseCard>(DeleteCustomPhrase);

            // Loading replaces the CustomPhrases instance. This runs in the constructor, before
            // any view can hold the old collection.
            LoadCustomPhrases();
            // Resets a count left over from an earlier day before SpeaksLeft is first read.
            ResetDailyCounterIfNeeded();
        }

        public AppTab SelectedTab
        {
            get => _selectedTab;
            set => SetField(ref _selectedTab, value);
        }

        public Guid? SelectedCategoryId
        {
            get => _selectedCategoryId;
            set
            {
                // FilteredPhrases depends on the selection, so it is raised only when the id
                // actually changed.
                if (SetField(ref _selectedCategoryId, value))
                {
                    OnPropertyChanged(nameof(FilteredPhrases));
                }
            }
        }

        /// <summary>
        /// Defaults first, then custom phrases in the order they were added.
        /// </summary>
        public IEnumerable<PhraseCard> AllPhrases => DefaultPhrases.Concat(CustomPhrases).ToList();

        public IEnumerable<PhraseCard> FilteredPhrases
        {
            get
            {
                // A null selection gives every phrase; with Basic selected the result is the three
                // Basic defaults plus any custom phrases saved under Basic. Each read builds a new
                // list.
                if (SelectedCategoryId is not Guid categoryId)
                {
                    return AllPhrases.ToList();
                }

                return AllPhrases.Where(phrase => phrase.CategoryID == categoryId).ToList();
            }
        }

        public bool IsProUser
        {
            // Read from Preferences on every access; nothing is cached in the object.
            get => Preferences.Default.Get(IsProKey, false);
            set
            {
                if (value == IsProUser)
                {
                    return;
                }

                Preferences.Default.Set(IsProKey, value);
                OnPropertyChanged(nameof(IsProUser));
                // SpeaksLeft is derived from IsProUser, so its change is raised as well.
                OnPropertyChanged(nameof(SpeaksLeft));
            }
        }

        public int DailySpeakCount
        {
            get => Preferences.Default.Get(DailySpeakCountKey, 0);
            private set
            {
                if (value == DailySpeakCount)
                {
                    return;
                }

                Preferences.Default.Set(DailySpeakCountKey, value);
                OnPropertyChanged(nameof(DailySpeakCount));
                OnPropertyChanged(nameof(SpeaksLeft));
            }
        }

        /// <summary>
        /// Stored as yyyy-MM-dd in local time and empty until the first reset.
        /// </summary>
        public string DailySpeakDate
        {
            get => Preferences.Default.Get(DailySpeakDateKey, string.Empty);
            private set
            {
                if (value == DailySpeakDate)
                {
                    return;
                }

                Preferences.Default.Set(DailySpeakDateKey, value);
                OnPropertyChanged(nameof(DailySpeakDate));
            }
        }

        public AppLanguage AppLanguage
        {
            // A missing or unparsable stored value gives ru.
            get => Enum.TryParse(Preferences.Default.Get(AppLanguageKey, AppLanguage.ru.ToString()), out AppLanguage language)
                ? language
                : AppLanguage.ru;
            set
            {
                if (value == AppLanguage)
                {
                    return;
                }

                Preferences.Default.Set(AppLanguageKey, value.ToString());
                OnPropertyChanged(nameof(AppLanguage));
                // Raised too, so views bound to the phrase list or the greeting re-read them in
                // the new language.
                OnPropertyChanged(nameof(FilteredPhrases));
                OnPropertyChanged(nameof(GreetingText));
            }
        }

        public double VoiceRate
        {
            get => Preferences.Default.Get(VoiceRateKey, 0.5);
            set
            {
                // Out-of-range input is clamped, e.g. 1.4 becomes 1.0; a change under 0.001 is
                // neither saved nor raised.
                var clamped = Math.Clamp(value, 0.1, 1.0);
                if (Math.Abs(clamped - VoiceRate) < 0.001)
                {
                    return;
                }

                Preferences.Default.Set(VoiceRateKey, clamped);
                OnPropertyChanged(nameof(VoiceRate));
            }
        }

        public double VoicePitch
        {
            get => Preferences.Default.Get(VoicePitchKey, 1.0);
            set
            {
                // Same pattern as VoiceRate, with the range 0.5 to 2.0.
                var clamped = Math.Clamp(value, 0.5, 2.0);
                if (Math.Abs(clamped - VoicePitch) < 0.001)
                {
                    return;
                }

                Preferences.Default.Set(VoicePitchKey, clamped);
                OnPropertyChanged(nameof(VoicePitch));
            }
        }

        public bool HapticsEnabled
        {
            get => Preferences.Default.Get(HapticsEnabledKey, true);
            set
            {
                if (value == HapticsEnabled)
                {
                    return;
                }

                Preferences.Default.Set(HapticsEnabledKey, value);
                OnPropertyChanged(nameof(HapticsEnabled));
            }
        }

        public AppTheme SelectedTheme
        {
            get => Enum.TryParse(Preferences.Default.Get(SelectedThemeKey, AppTheme.System.ToString()), out AppTheme theme)
                ? theme
                : AppTheme.System;
            set
            {
                if (value == SelectedTheme)
                {
                    return;
                }

                Preferences.Default.Set(SelectedThemeKey, value.ToString());
                OnPropertyChanged(nameof(SelectedTheme));
            }
        }

        public int SpeaksLeft
        {
            // Pro users always see the full 500. Otherwise it is 500 minus today's count, floored
            // at 0: 120 speaks leave 380, and 600 give 0.
            get => IsProUser ? DailyFreeLimit : Math.Max(0, DailyFreeLimit - DailySpeakCount);
        }

        public string GreetingText
        {
            get
            {
                // Local hour buckets: 6 to 11 morning, 12 to 17 afternoon, 18 to 22 evening, and
                // 23 plus 0 to 5 night.
                var hour = DateTime.Now.Hour;
                var key = hour switch
                {
                    >= 6 and < 12 => "ui_greeting_morning",
                    >= 12 and < 18 => "ui_greeting_afternoon",
                    >= 18 and < 23 => "ui_greeting_evening",
                    _ => "ui_greeting_night"
                };
                return Loc.T(key, AppLanguage);
            }
        }

        public ICommand SpeakCommand { get; private set; }
        public ICommand DeleteCustomPhraseCommand { get; private set; }

        /// <summary>
        /// Returns false for blank text, an exhausted limit, a cancelled speech or any exception,
        /// and true once the platform finishes speaking.
        /// </summary>
        public async Task<bool> SpeakAsync(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            // Checked on every call, so the first speak after local midnight starts a new day's
            // count.
            ResetDailyCounterIfNeeded();

            if (!IsProUser && DailySpeakCount >= DailyFreeLimit)
            {
                return false;
            }

            if (!IsProUser)
            {
                // The count is taken before speaking, so a speech that is later cancelled or fails
                // still uses one of the day's 500.
                DailySpeakCount += 1;
            }

            // Cancelling the previous source stops an earlier call still awaiting speech, and that
            // call then returns false.
            _speechCancellation?.Cancel();
            _speechCancellation?.Dispose();
            _speechCancellation = new CancellationTokenSource();
            // Each call keeps its own token: a newer call replaces the field while this one awaits.
            var cancellationToken = _speechCancellation.Token;

            try
            {
                var locales = await TextToSpeech.Default.GetLocalesAsync();
                // When SelectLocale returns null, the options carry no locale.
                var selectedLocale = SelectLocale(locales, AppLanguage.GetCode());
                var options = new SpeechOptions
                {
                    Locale = selectedLocale,
                    Pitch = (float)VoicePitch,
                    Rate = (float)VoiceRate,
                    Volume = 1.0f
                };

                if (HapticsEnabled && HapticFeedback.IsSupported)
                {
                    // Haptic feedback runs only when both the setting and the device allow it, and
                    // it is performed on the UI thread.
                    MainThread.BeginInvokeOnMainThread(() => HapticFeedback.Default.Perform(HapticFeedbackType.Click));
                }

                // Leading and trailing spaces are removed before speaking.
                await TextToSpeech.Default.SpeakAsync(text.Trim(), options, cancellationToken);
                return true;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Blank text is ignored. The phrase is stored trimmed, with an empty TextKey and IsCustom
        /// set, and the file is rewritten before views are told.
        /// </summary>
        public void AddCustomPhrase(string? text, Guid categoryId, string? icon)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }

            CustomPhrases.Add(new PhraseCard
            {
                Text = text.Trim(),
                TextKey = string.Empty,
                CategoryID = categoryId,
                Emoji = icon,
                IsCustom = true
            });
            SaveCustomPhrases();
            NotifyPhraseCollectionsChanged();
        }

        public void DeleteCustomPhrase(PhraseCard phrase)
        {
            // Matched by Id, so the card passed in need not be the same instance; an unknown id
            // changes and writes nothing.
            var existing = CustomPhrases.FirstOrDefault(item => item.Id == phrase.Id);
            if (existing is not null)
            {
                CustomPhrases.Remove(existing);
                SaveCustomPhrases();
                NotifyPhraseCollectionsChanged();
            }
        }

        /// <summary>
        /// Tries three matches in turn: an exact locale, then the locale for the code in
        /// Loc.FallbackMap, then the first locale whose Id or Language starts with the code's first
        /// two letters. With no code, or no match at all, it returns null.
        /// </summary>
        private static Locale? SelectLocale(IEnumerable<Locale> locales, string? requestedCode)
        {
            if (requestedCode is null)
            {
                return null;
            }

            // Materialised once, because the list may be scanned up to three times.
            var localeList = locales.ToList();
            var exact = localeList.FirstOrDefault(locale => LocaleMatches(locale, requestedCode));
            if (exact is not null)
            {
                return exact;
            }

            if (Loc.FallbackMap.TryGetValue(requestedCode, out var fallbackCode) && fallbackCode is not null)
            {
                var fallback = localeList.FirstOrDefault(locale => LocaleMatches(locale, fallbackCode));
                if (fallback is not null)
                {
                    return fallback;
                }
            }

            // For a code "de-AT" with no exact or fallback match, any locale starting with "de" is
            // taken; a code shorter than two characters is used whole.
            var baseCode = requestedCode.Length >= 2 ? requestedCode[..2] : requestedCode;
            return localeList.FirstOrDefault(locale =>
                locale.Id.StartsWith(baseCode, StringComparison.OrdinalIgnoreCase) ||
                locale.Language.StartsWith(baseCode, StringComparison.OrdinalIgnoreCase));
        }

        private static bool LocaleMatches(Locale locale, string code)
        {
            if (code is null)
            {
                return false;
            }

            // Case is ignored, so code "EN-us" matches a locale with Language "en" and Country
            // "US" through the combined form below.
            if (string.Equals(locale.Id, code, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(locale.Language, code, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (!string.IsNullOrWhiteSpace(locale.Country))
            {
                var regionCode = $"{locale.Language}-{locale.Country}";
                return string.Equals(regionCode, code, StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }

        private void ResetDailyCounterIfNeeded()
        {
            // The invariant culture keeps the stored date format the same whatever the device
            // culture, and local time means the day changes at local midnight.
            var today = DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (string.Equals(DailySpeakDate, today, StringComparison.Ordinal))
            {
                return;
            }

            // On the first run the stored date is empty, so today's date is saved and the count
            // set to 0.
            DailySpeakDate = today;
            DailySpeakCount = 0;
        }

        private void LoadCustomPhrases()
        {
            try
            {
                if (!File.Exists(_customPhrasesPath))
                {
                    return;
                }

                var json = File.ReadAllText(_customPhrasesPath);
                // A file that holds JSON null leaves the empty collection in place.
                var items = JsonSerializer.Deserialize<List<PhraseCard>>(json);
                if (items is not null)
                {
                    CustomPhrases = new ObservableCollection<PhraseCard>(items);
                }
            }
            catch
            {
                // ignore malformed cache
                CustomPhrases = new ObservableCollection<PhraseCard>();
                // The unreadable file is moved aside, so the next save does not overwrite the
                // phrases in it.
                try
                {
                    // Overwrite is on, so this replaces a .bak left by an earlier failure.
                    File.Move(_customPhrasesPath, _customPhrasesPath + ".bak", true);
                }
                catch
                {
                    // ignore
                }
            }
        }

        private void SaveCustomPhrases()
        {
            try
            {
                Directory.CreateDirectory(FileSystem.AppDataDirectory);
                // The whole collection is rewritten on every change. Errors are ignored, so the
                // file can lag behind the in-memory list.
                var json = JsonSerializer.Serialize(CustomPhrases.ToList(), new JsonSerializerOptions { WriteIndented = true });
                File.WriteAllText(_customPhrasesPath, json);
            }
            catch
            {
                // ignore
            }
        }

        private void NotifyPhraseCollectionsChanged()
        {
            // CustomPhrases makes MainPage rebuild its panes, and FilteredPhrases refreshes the
            // phrase grid and the Settings list.
            OnPropertyChanged(nameof(CustomPhrases));
            OnPropertyChanged(nameof(AllPhrases));
            OnPropertyChanged(nameof(FilteredPhrases));
        }

        private static List<PhraseCard> CreateDefaultPhrases()
        {
            // Twelve defaults, three per category, each with a TextKey and an English Text.
            return new List<PhraseCard>
            {
                new() { Text = "Hello", TextKey = "ph_hello", CategoryID = BasicCategoryId, Emoji = "👋" },
                new() { Text = "Please", TextKey = "ph_please", CategoryID = BasicCategoryId, Emoji = "🙏" },
                new() { Text = "Thanks", TextKey = "ph_thanks", CategoryID = BasicCategoryId, Emoji = "💖" },
                new() { Text = "Tired", TextKey = "ph_tired", CategoryID = HealthCategoryId, Emoji = "🔋" },
                new() { Text = "Headache", TextKey = "ph_headache", CategoryID = HealthCategoryId, Emoji = "🤕" },
                new() { Text = "Rest", TextKey = "ph_rest", CategoryID = HealthCategoryId, Emoji = "🛌" },
                new() { Text = "Drink", TextKey = "ph_drink", CategoryID = NeedsCategoryId, Emoji = "🧃" },
                new() { Text = "Eat", TextKey = "ph_eat", CategoryID = NeedsCategoryId, Emoji = "🍕" },
                new() { Text = "Out", TextKey = "ph_out", CategoryID = NeedsCategoryId, Emoji = "🌳" },
                new() { Text = "Yes", TextKey = "ph_yes", CategoryID = AnswersCategoryId, Emoji = "👍" },
                new() { Text = "No", TextKey = "ph_no", CategoryID = AnswersCategoryId, Emoji = "👎" },
                new() { Text = "Unknown", TextKey = "ph_dontknow", CategoryID = AnswersCategoryId, Emoji = "🤷‍♀️" }
            };
        }

        private bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
        {
            // Returns true only when the value changed, so callers can raise dependent names just
            // then, as SelectedCategoryId does.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName!);
            return true;
        }

        private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Re-raises these names without changing state. MainPage's Settings builder calls this to
        /// fill its phrase list, so the names raised here must stay out of MainPage's rebuild list.
        /// </summary>
        public void RefreshUI()
        {
            OnPropertyChanged(nameof(Categories));
            OnPropertyChanged(nameof(DefaultPhrases));
            OnPropertyChanged(nameof(FilteredPhrases));
            OnPropertyChanged(nameof(GreetingText));
        }
    }
}
