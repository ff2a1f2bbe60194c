using System;


namespace BridaVel;
/// <summary>
/// The languages of the app's screens, in the order of <see cref="AppLanguageExtensions.GetCode"/>.
/// </summary>
public enum AppLanguage
{
    en, zh, hi, es, ar, fr, bn, pt, id, ur, ru, de, ja, pcm, arz, mr, vi, te, sw, ha, tr, pnb, tl,
    ta, yue, wuu, fa, ko, am, th, jv, it, gu, kn, apc, apd, yo, bho, nan, hak, cjy, my, pl, arq,
    ln, ml, or_lang, hsn, mai, uk, ary, pa, su, zu, ig, uz, sd, ne, ro, nl, aec, gan, pbu, mag,
    skr, xh, ms, km, af, si, so, hne, ceb, acm, as_lang, isan, kmr, acw, ff, bar, bm, azb, nso, tn,
    st, cs, el, ctg, kk, sv, dcc, hu, dyu, sck, rw, wes, syl, ajp, aeb, ayn
}

/// <summary>
/// The pages of the sidebar.
/// </summary>
public enum AppTab
{
    Dashboard,
    Communicator,
    Sos,
    Settings
}

/// <summary>
/// The colour theme; System follows the device.
/// </summary>
public enum AppTheme
{
    System,
    Dark,
    Light
}

/// <summary>
/// Provides extension methods for enum values, including conversions to common culture codes for supported application
/// languages.
/// </summary>
/// <remarks>These extension methods are useful for scenarios such as localization, where a culture code string
/// is required for a given <see cref="AppLanguage"/> value. All methods are thread-safe and do not modify the enum
/// values they operate on.</remarks>
public static class AppLanguageExtensions
{
    /// <summary>
    /// Returns the culture code string associated with the specified application language.
    /// </summary>
    /// <param name="lang">The application language for which to retrieve the culture code. This parameter determines the returned code.</param>
    /// <returns>A string containing the standard culture code (such as "en-US" or "fr-FR") corresponding to the specified
    /// language. If the language does not have an associated culture code, the method returns "en-US".</returns>
    public static string GetCode(this AppLanguage lang) => lang switch
    {
        AppLanguage.en => "en-US",
        AppLanguage.zh => "zh-CN",
        AppLanguage.hi => "hi-IN",
        AppLanguage.es => "es-ES",
        AppLanguage.ar => "ar-SA",
        AppLanguage.fr => "fr-FR",
        AppLanguage.bn => "bn-IN",
        AppLanguage.pt => "pt-BR",
        AppLanguage.id => "id-ID",
        AppLanguage.ur => "ur-PK",
        AppLanguage.ru => "ru-RU",
        AppLanguage.de => "de-DE",
        AppLanguage.ja => "ja-JP",
        AppLanguage.pcm => "pcm-NG",
        AppLanguage.arz => "arz-EG",
        AppLanguage.mr => "mr-IN",
        AppLanguage.vi => "vi-VN",
        AppLanguage.te => "te-IN",
        AppLanguage.sw => "sw-KE",
        AppLanguage.ha => "ha-NG",
        AppLanguage.tr => "tr-TR",
        AppLanguage.pnb => "pnb-PK",
        AppLanguage.tl => "tl-PH",
        AppLanguage.ta => "ta-IN",
        AppLanguage.yue => "yue-HK",
        AppLanguage.wuu => "wuu-CN",
        AppLanguage.fa => "fa-IR",
        AppLanguage.ko => "ko-KR",
        AppLanguage.am => "am-ET",
        AppLanguage.th => "th-TH",
        AppLanguage.jv => "jv-ID",
        AppLanguage.it => "it-IT",
        AppLanguage.gu => "gu-IN",
        AppLanguage.kn => "kn-IN",
        AppLanguage.apc => "apc-LB",
        AppLanguage.apd => "apd-SD",
        AppLanguage.yo => "yo-NG",
        AppLanguage.bho => "bho-IN",
        AppLanguage.nan => "nan-TW",
        AppLanguage.hak => "hak-CN",
        AppLanguage.cjy => "cjy-CN",
        AppLanguage.my => "my-MM",
        AppLanguage.pl => "pl-PL",
        AppLanguage.arq => "arq-DZ",
        AppLanguage.ln => "ln-CD",
        AppLanguage.ml => "ml-IN",
        AppLanguage.or_lang => "or-IN",
        AppLanguage.hsn => "hsn-CN",
        AppLanguage.mai => "mai-IN",
        AppLanguage.uk => "uk-UA",
        AppLanguage.ary => "ary-MA",
        AppLanguage.pa => "pa-IN",
        AppLanguage.su => "su-ID",
        AppLanguage.zu => "zu-ZA",
        AppLanguage.ig => "ig-NG",
        AppLanguage.uz => "uz-UZ",
        AppLanguage.sd => "sd-PK",
        AppLanguage.ne => "ne-NP",
        AppLanguage.ro => "ro-RO",
        AppLanguage.nl => "nl-NL",
        AppLanguage.aec => "aec-EG",
        AppLanguage.gan => "gan-CN",
        AppLanguage.pbu => "ps-AF",
        AppLanguage.mag => "mag-IN",
        AppLanguage.skr => "skr-PK",
        AppLanguage.xh => "xh-ZA",
        AppLanguage.ms => "ms-MY",
        AppLanguage.km => "km-KH",
        AppLanguage.af => "af-ZA",
        AppLanguage.si => "si-LK",
        AppLanguage.so => "so-SO",
        AppLanguage.hne => "hne-IN",
        AppLanguage.ceb => "ceb-PH",
        AppLanguage.acm => "acm-IQ",
        AppLanguage.as_lang => "as-IN",
        AppLanguage.isan => "th-TH",
        AppLanguage.kmr => "kmr-TR",
        AppLanguage.acw => "acw-SA",
        AppLanguage.ff => "ff-SN",
        AppLanguage.bar => "bar-DE",
        AppLanguage.bm => "bm-ML",
        AppLanguage.azb => "azb-IR",
        AppLanguage.nso => "nso-ZA",
        AppLanguage.tn => "tn-ZA",
        AppLanguage.st => "st-ZA",
        AppLanguage.cs => "cs-CZ",
        AppLanguage.el => "el-GR",
        AppLanguage.ctg => "ctg-BD",
        AppLanguage.kk => "kk-KZ",
        AppLanguage.sv => "sv-SE",
        AppLanguage.dcc => "dcc-IN",
        AppLanguage.hu => "hu-HU",
        AppLanguage.dyu => "dyu-BF",
        AppLanguage.sck => "sck-IN",
        AppLanguage.rw => "rw-RW",
        AppLanguage.wes => "wes-CM",
        AppLanguage.syl => "syl-BD",
        AppLanguage.ajp => "ajp-JO",
        AppLanguage.aeb => "aeb-TN",
        AppLanguage.ayn => "ayn-YE",
        _ => "en-US",
    };
}

/// <summary>
/// Represents a category of phrases that can be displayed and localized in the phrase board.
/// </summary>
/// <remarks>PhraseCategory is typically used to group related phrases together, such as emotions, responses, or
/// commands. Each category can be localized for multiple languages and includes an icon for display purposes.</remarks>
public class PhraseCategory
{
    /// <summary>
    /// Gets or sets the unique identifier for the object associated with this instance.
    /// </summary>
    /// <remarks>The identifier is typically a globally unique value assigned when the object is created. Use
    /// this property to reference, compare, or store the object in collections that require unique keys.</remarks>
    public Guid Id { get; set; } = Guid.NewGuid();

    /// <summary>
    /// Gets or sets the key used to identify the category name.
    /// </summary>
    /// <remarks>This key is typically used to look up the display name for a category, such as in user
    /// interfaces or logging. Assigning a unique value to this property helps ensure that each category can be
    /// distinguished from others.</remarks>
    public string NameKey { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the icon identifier or resource name used for display purposes.
    /// </summary>
    /// <remarks>The value assigned to this property is typically used to reference an icon resource, such as a
    /// file name or resource key, depending on the platform and application context. Ensure that the specified value
    /// matches the available icon resources to avoid display issues.</remarks>
    public string Icon { get; set; } = string.Empty;

    /// <summary>
    /// Gets the localized name of the current instance for the specified language.
    /// </summary>
    /// <param name="lang">The application language to use for localization. This determines which translation of the name is returned.</param>
    /// <returns>A string containing the localized name corresponding to the specified language.</returns>
    public string LocalizedName(AppLanguage lang) => Loc.T(NameKey, lang);
}


/// <summary>
/// Represents a card containing a phrase with its text, emoji, and associated metadata for localization and
/// customization.
/// </summary>
/// <remarks>PhraseCard instances are typically used to display a phrase consisting of text and an emoji, such as
/// in chat applications or educational tools. The class supports localization by allowing the text to be resolved
/// based on a given language, and it distinguishes between standard and user-defined phrases.</remarks>
public class PhraseCard
{
    /// <summary>
    /// Gets or sets the unique identifier for the phrase card.
    /// </summary>
    public Guid Id { get; set; } = Guid.NewGuid();

    /// <summary>
    /// Gets or sets the text of the phrase card.
    /// </summary>
    /// <remarks>This property can be used to store user-generated or custom phrase content. For standard
    /// phrases, use the TextKey property instead.</remarks>
    public string Text { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the localization key used to locate the text resource for this phrase card.
    /// </summary>
    /// <remarks>Assign a valid localization key to enable retrieval of the correct text resource for this
    /// phrase card. Ensure the specified key exists in the application's resource files to avoid localization
    /// issues.</remarks>
    public string TextKey { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the emoji associated with the phrase card.
    /// </summary>
    public string Emoji { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the unique identifier for the category associated with this instance.
    /// </summary>
    public Guid CategoryID { get; set; }

    /// <summary>
    /// Gets a value indicating whether the current instance is considered custom.
    /// </summary>
    public bool IsCustom { get; set; }

    /// <summary>
    /// Gets the localized text for the current instance based on the specified application language.
    /// </summary>
    /// <param name="lang">The application language used to determine which localized text to return.</param>
    /// <returns>The localized text corresponding to the current instance and the specified language.</returns>
    public string LocalizedText(AppLanguage lang) => string.IsNullOrEmpty(TextKey) ? Text : Loc.T(TextKey, lang);
}
