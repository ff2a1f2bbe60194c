using Xunit;

namespace BridaVel.Tests;

public class LocTests
{
    [Fact]
    public void T_FollowsTheChainFromTheExactCodeToTheRawKey()
    {
        // The exact code.
        Assert.Equal("Настройки", Loc.T("tab_settings", AppLanguage.ru));
        // yue-HK has no dictionary; its FallbackMap target zh-CN has.
        Assert.Equal(Loc.T("tab_settings", AppLanguage.zh), Loc.T("tab_settings", AppLanguage.yue));
        Assert.NotEqual("Settings", Loc.T("tab_settings", AppLanguage.yue));
        // The prefix step finds nothing for de-DE ("de") nor for arz-EG ("ar"), whose FallbackMap
        // target ar-SA has no dictionary: both end at English.
        Assert.Equal("Settings", Loc.T("tab_settings", AppLanguage.de));
        Assert.Equal("Settings", Loc.T("tab_settings", AppLanguage.arz));
        // A key that no dictionary holds comes back as itself.
        Assert.Equal("no_such_key", Loc.T("no_such_key", AppLanguage.ru));
    }

    [Fact]
    public void GetCode_GivesTheLanguagesCultureOrTheOneItSpeaksWith()
    {
        Assert.Equal("ru-RU", AppLanguage.ru.GetCode());
        Assert.Equal("th-TH", AppLanguage.isan.GetCode());
        Assert.Equal("th-TH", AppLanguage.th.GetCode());
    }
}
