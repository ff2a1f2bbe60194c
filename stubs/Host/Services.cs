// The stand-in for the MAUI platform: the device services that the app calls (Preferences,
// FileSystem, TextToSpeech, HapticFeedback), written from those calls.
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;

namespace BridaVel.Host;

public static class Services
{
    /// <summary>
    /// Essentials lets only its own platform code replace its defaults: SetDefault, SetCurrent and
    /// Locale's constructor are internal, so they are reached by reflection, here alone.
    /// </summary>
    public static void Install(string dataDirectory, TextWriter output)
    {
        SetDefault(typeof(Preferences), "SetDefault", new FilePreferences(Path.Combine(dataDirectory, "preferences.json")));
        SetDefault(typeof(FileSystem), "SetCurrent", new DataFolder(dataDirectory));
        SetDefault(typeof(TextToSpeech), "SetDefault", new Speech(output));
        SetDefault(typeof(HapticFeedback), "SetDefault", new Haptics(output));
    }

    private static void SetDefault(Type type, string method, object implementation) =>
        type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)!
            .Invoke(null, new[] { implementation });

    public static Locale NewLocale(string language, string country, string name, string id) =>
        (Locale)Activator.CreateInstance(typeof(Locale), BindingFlags.Instance | BindingFlags.NonPublic, null,
            new object[] { language, country, name, id }, null)!;
}

/// <summary>Preferences kept in a JSON file, written on every change.</summary>
internal sealed class FilePreferences(string path) : IPreferences
{
    private readonly Dictionary<string, string> _values = File.Exists(path)
        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new()
        : new();

    private static string Key(string key, string? sharedName) => sharedName is null ? key : $"{sharedName}/{key}";

    public bool ContainsKey(string key, string? sharedName = null) => _values.ContainsKey(Key(key, sharedName));

    public void Remove(string key, string? sharedName = null)
    {
        _values.Remove(Key(key, sharedName));
        Save();
    }

    public void Clear(string? sharedName = null)
    {
        _values.Clear();
        Save();
    }

    public void Set<T>(string key, T value, string? sharedName = null)
    {
        _values[Key(key, sharedName)] = Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
        Save();
    }

    public T Get<T>(string key, T defaultValue, string? sharedName = null) =>
        _values.TryGetValue(Key(key, sharedName), out var value)
            ? (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture)
            : defaultValue;

    private void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, JsonSerializer.Serialize(_values));
    }
}

internal sealed class DataFolder(string dataDirectory) : IFileSystem
{
    public string AppDataDirectory => dataDirectory;

    public string CacheDirectory => Path.Combine(dataDirectory, "cache");

    public Task<Stream> OpenAppPackageFileAsync(string filename) =>
        Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));

    public Task<bool> AppPackageFileExistsAsync(string filename) =>
        Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, filename)));
}

/// <summary>
/// The device's speech: one voice for each culture the machine knows, listed asynchronously as a
/// device lists them; speaking prints a line, unless the speech was cancelled first.
/// </summary>
internal sealed class Speech(TextWriter output) : ITextToSpeech
{
    public async Task<IEnumerable<Locale>> GetLocalesAsync()
    {
        await Task.Yield();
        return CultureInfo.GetCultures(CultureTypes.SpecificCultures)
            .Select(c => Services.NewLocale(c.TwoLetterISOLanguageName, c.Name.Split('-')[^1], c.DisplayName, c.Name))
            .ToList();
    }

    public Task SpeakAsync(string text, SpeechOptions? options = null, CancellationToken cancelToken = default)
    {
        cancelToken.ThrowIfCancellationRequested();
        output.WriteLine(string.Create(CultureInfo.InvariantCulture,
            $"speak: {text} [{options?.Locale?.Id ?? "-"}] pitch {options?.Pitch} rate {options?.Rate}"));
        return Task.CompletedTask;
    }
}

/// <summary>The device's haptics: supported; a click prints a line.</summary>
internal sealed class Haptics(TextWriter output) : IHapticFeedback
{
    public bool IsSupported => true;

    public void Perform(HapticFeedbackType type) => output.WriteLine($"haptic: {type}");
}
