using System.Text.RegularExpressions;
using BridaVel.Host;
using Xunit;

// The MAUI defaults (Preferences, TextToSpeech, the dispatcher) are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BridaVel.Tests;

/// <summary>
/// The app started by the stand-in's own start in a fresh data folder, driven by the input lines a
/// user types, chosen by the text that the screen shows.
/// </summary>
public sealed class AppRun : IDisposable
{
    private StringWriter _output = new();
    private Session _session;

    public AppRun()
    {
        Data = Directory.CreateTempSubdirectory("bridavel-").FullName;
        _session = Session.Start(Data, TextWriter.Synchronized(_output));
    }

    public string Data { get; }

    public string PhrasesFile => Path.Combine(Data, "obriro-custom-phrases.json");

    public string Screen => _session.Screen;

    public Page Page => _session.Page;

    public SuperAppViewModel ViewModel => (SuperAppViewModel)_session.Page.BindingContext;

    public string[] Spoken => _output.ToString().Split('\n').Where(l => l.StartsWith("speak: ")).ToArray();

    public string Output => _output.ToString();

    /// <summary>Inputs the first numbered item whose text starts with item, such as "button: Speak".</summary>
    public AppRun Do(string item, string argument = "")
    {
        var number = Screen.Split('\n')
            .Select(line => Regex.Match(line, @"^\[(\d+)\] (.*)$"))
            .First(match => match.Success && match.Groups[2].Value.StartsWith(item)).Groups[1].Value;
        _session.Input($"{number} {argument}");
        return this;
    }

    /// <summary>Quits and starts again on the same data folder, as a second start of the app.</summary>
    public void Restart()
    {
        _session.Dispose();
        _output = new StringWriter();
        _session = Session.Start(Data, TextWriter.Synchronized(_output));
    }

    public void Dispose()
    {
        _session.Dispose();
        Directory.Delete(Data, true);
    }
}
