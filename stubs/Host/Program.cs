// The stand-in for the MAUI platform: it starts the app as a platform does, prints the visible page
// in place of drawing it, and hands each input line to the views.
using System.Globalization;
using System.Reflection;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Handlers;

namespace BridaVel.Host;

public static class Program
{
    public static void Main(string[] args) => Run(args, Console.In, Console.Out);

    /// <summary>Starts the app with the data folder of args[0], then takes input lines until q.</summary>
    public static void Run(string[] args, TextReader input, TextWriter output)
    {
        var dataDirectory = args.Length > 0
            ? args[0]
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BridaVel");
        using var session = Session.Start(dataDirectory, output);
        while (input.ReadLine() is { } line && line.Trim() != "q")
        {
            session.Input(line);
        }
    }
}

/// <summary>The app started on its own UI thread, with the page that the user sees.</summary>
public sealed class Session : IDisposable
{
    private static readonly MethodInfo SendTapped =
        typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic)!;

    private readonly UiThread _ui = new();
    private readonly TextWriter _output;
    private readonly List<View> _inputs = new();
    public Page Page { get; private set; } = null!;

    private Session(TextWriter output) => _output = output;

    public static Session Start(string dataDirectory, TextWriter output)
    {
        var session = new Session(output);
        Directory.CreateDirectory(dataDirectory);
        Services.Install(dataDirectory, output);
        DispatcherProvider.SetCurrent(session._ui);
        session._ui.Run(() =>
        {
            var mauiApp = MauiProgram.CreateMauiApp();
            var context = new MauiContext(mauiApp.Services);
            var app = mauiApp.Services.GetRequiredService<IApplication>();
            Attach((Element)app, context);
            var window = (Window)app.CreateWindow(new ActivationState(context));
            Attach(window, context);
            var shell = (Shell)window.Page!;
            session.Page = (Page)((IShellContentController)shell.CurrentItem.CurrentItem.CurrentItem).GetOrCreateContent();
            session.Print();
        });
        return session;
    }

    /// <summary>The visible page as the user would read it; inputs are numbered from 1.</summary>
    public string Screen { get; private set; } = string.Empty;

    /// <summary>
    /// "N" clicks button N or taps view N; "N text" types into entry N, picks item N of a picker
    /// or sets a slider's value. The screen is printed again once the app is idle.
    /// </summary>
    public void Input(string line)
    {
        var parts = line.TrimStart().Split(' ', 2);
        if (!int.TryParse(parts[0], out var number) || number < 1 || number > _inputs.Count)
        {
            _output.WriteLine($"no input {parts[0]}");
            return;
        }

        var view = _inputs[number - 1];
        var argument = parts.Length > 1 ? parts[1] : string.Empty;
        _ui.Run(() =>
        {
            switch (view)
            {
                case Button button:
                    button.SendClicked();
                    break;
                case Entry entry:
                    entry.Text = argument;
                    break;
                case Picker picker:
                    picker.SelectedIndex = int.Parse(argument, CultureInfo.InvariantCulture);
                    break;
                case Slider slider:
                    slider.Value = double.Parse(argument, CultureInfo.InvariantCulture);
                    break;
                default:
                    var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().First();
                    SendTapped.Invoke(tap, new object?[] { view, null });
                    break;
            }
        });
        _ui.Run(Print);
    }

    private static void Attach(Element element, IMauiContext context)
    {
        var handler = new ContextHandler();
        handler.SetMauiContext(context);
        element.Handler = handler;
    }

    private void Print()
    {
        _inputs.Clear();
        var screen = new StringWriter();
        screen.WriteLine("----");
        Print(Page, screen);
        Screen = screen.ToString();
        _output.Write(Screen);
    }

    private void Print(Element element, TextWriter screen)
    {
        if (element is VisualElement { IsVisible: false })
        {
            return;
        }

        switch (element)
        {
            case View view when view.GestureRecognizers.OfType<TapGestureRecognizer>().Any():
                Number(view, screen, "tap: " + string.Join(" ", Labels(view)));
                return;
            case Label label:
                screen.WriteLine(label.Text);
                return;
            case Button button:
                Number(button, screen, "button: " + button.Text);
                return;
            case Entry entry:
                Number(entry, screen, string.IsNullOrEmpty(entry.Text) ? $"entry: ({entry.Placeholder})" : $"entry: {entry.Text}");
                return;
            case Picker picker:
                Number(picker, screen, $"picker: {picker.SelectedItem}");
                return;
            case Slider slider:
                Number(slider, screen, string.Create(CultureInfo.InvariantCulture, $"slider: {slider.Value} ({slider.Minimum}-{slider.Maximum})"));
                return;
            case CollectionView list:
                // Items are made as a platform makes them: from the template, bound to the item.
                foreach (var item in list.ItemsSource ?? Array.Empty<object>())
                {
                    var itemView = (View)list.ItemTemplate.CreateContent();
                    itemView.BindingContext = item;
                    itemView.Parent = list;
                    Print(itemView, screen);
                }
                return;
        }

        foreach (var child in ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>())
        {
            Print(child, screen);
        }
    }

    private void Number(View view, TextWriter screen, string text)
    {
        _inputs.Add(view);
        screen.WriteLine($"[{_inputs.Count}] {text}");
    }

    private static IEnumerable<string> Labels(Element element) =>
        ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>()
            .SelectMany(child => child is Label label ? new[] { label.Text } : Labels(child));

    public void Dispose() => _ui.Dispose();

    /// <summary>Carries the MauiContext for the Application and the Window; it draws nothing.</summary>
    private sealed class ContextHandler() : ElementHandler<IElement, object>(new PropertyMapper<IElement, ContextHandler>())
    {
        protected override object CreatePlatformElement() => new();
    }
}
