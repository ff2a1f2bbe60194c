/*
 * Checks the view model's rules directly: the locale choice through reflection on its private
 * static SelectLocale, with Locale values built by Services.NewLocale, and the clamping and saving
 * of voice settings and the deletion of phrases on a started app.
 */
using System.Reflection;
using BridaVel.Host;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;
using Xunit;

namespace BridaVel.Tests;

/// <summary>The rules that the jobs rest on, through the view model of the started app.</summary>
public class RuleTests
{
    /// <summary>
    /// SelectLocale takes the locale list first, then the code.
    /// </summary>
    private static Locale? Select(string code, params Locale[] locales) =>
        (Locale?)typeof(SuperAppViewModel).GetMethod("SelectLocale", BindingFlags.NonPublic | BindingFlags.Static)!
            .Invoke(null, new object[] { locales, code });

    /// <summary>
    /// The id doubles as the name; language and country stay empty unless given.
    /// </summary>
    private static Locale Voice(string id, string language = "", string country = "") =>
        Services.NewLocale(language, country, id, id);

    [Fact]
    public void SelectLocale_TriesTheIdLanguageCountryFallbackMapThenPrefix()
    {
        var britain = Voice("en-GB");
        var us = Voice("en-US");
        // Each assert reaches one step: the exact id, then language and country, then the
        // FallbackMap target zh-CN for yue-HK, then the "pt" prefix; with none of these it gives
        // null.
        Assert.Same(us, Select("en-US", britain, us));
        var brazil = Voice("voice-7", "pt", "BR");
        Assert.Same(brazil, Select("pt-BR", britain, brazil));
        var chinese = Voice("zh-CN");
        Assert.Same(chinese, Select("yue-HK", britain, chinese));
        var portugal = Voice("pt-PT");
        Assert.Same(portugal, Select("pt-BR", britain, portugal));
        Assert.Null(Select("yue-HK", britain, portugal));
    }

    [Fact]
    public void VoiceSettings_AreClampedAndATinyChangeWritesNothing()
    {
        using var app = new AppRun();
        var vm = app.ViewModel;
        vm.VoiceRate = 1.5;
        vm.VoicePitch = 0.1;
        // Out-of-range values are clamped: the rate to 0.1–1 and the pitch to 0.5–2.
        Assert.Equal(1.0, vm.VoiceRate);
        Assert.Equal(0.5, vm.VoicePitch);
        vm.VoiceRate = -1;
        vm.VoicePitch = 3;
        Assert.Equal(0.1, vm.VoiceRate);
        Assert.Equal(2.0, vm.VoicePitch);

        var changes = 0;
        vm.PropertyChanged += (_, _) => changes++;
        // A value this close to the stored 2.0 raises no change, and the preference stays 2.0.
        vm.VoicePitch = 1.9995;
        Assert.Equal(0, changes);
        Assert.Equal(2.0, Preferences.Default.Get("voicePitch", 0.0));
    }

    [Fact]
    public void DeleteCustomPhrase_MatchesByIdAndNeverTakesABuiltIn()
    {
        using var app = new AppRun();
        var vm = app.ViewModel;
        vm.AddCustomPhrase("Чай", vm.Categories[0].Id, "☕");
        // A card carrying a built-in's id removes nothing: all 12 built-ins stay.
        vm.DeleteCustomPhrase(new PhraseCard { Id = vm.DefaultPhrases[0].Id });
        Assert.Equal(12, vm.DefaultPhrases.Count);
        Assert.Single(vm.CustomPhrases);

        vm.DeleteCustomPhrase(new PhraseCard { Id = vm.CustomPhrases[0].Id });
        Assert.Empty(vm.CustomPhrases);
        Assert.Equal(12, vm.AllPhrases.Count());
    }
}
