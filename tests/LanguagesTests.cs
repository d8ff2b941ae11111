/*
 * Checks TranslationEngine with SteamLocalization. When loadsteamlang is set, the Steam language
 * picks the locale, and localized text, images and sprites follow it; SelectLanguate switches them
 * all again. Dispose restores the static Steam state so the next test starts uninitialised and in
 * english.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguagesTests : World, System.IDisposable
{
    /// <summary>
    /// Hides the base Dispose but still calls it after resetting Steam's static values.
    /// </summary>
    public new void Dispose()
    {
        SteamManager.Initialized = false;
        Steamworks.SteamApps.Language = "english";
        base.Dispose();
    }

    static LocalizationTextData T(string locale, string data) => new LocalizationTextData { locale = locale, data = data };
    static readonly Sprite en = new Sprite(), ru = new Sprite();
    static LocalizedImageData[] Images() => new[] { new LocalizedImageData { language = "en-EN", data = en },
        new LocalizedImageData { language = "ru-RU", data = ru } };

    /// <summary>
    /// Sets Steam as initialised with the given language before the engine exists, with one "hint"
    /// entry in two locales.
    /// </summary>
    static TranslationEngine Engine(string steamLang, bool load)
    {
        SteamManager.Initialized = true;
        Steamworks.SteamApps.Language = steamLang;
        var engine = Make<TranslationEngine>(Vector3.zero);
        engine.entries = new[] { new LocalizedString { localizedString = "hint", localTexts = new[] { T("en-EN", "Jump"), T("ru-RU", "Prygai") } } };
        engine.gameObject.AddComponent<SteamLocalization>().loadsteamlang = load;
        return engine;
    }

    [Fact]
    public void SteamLanguageAndSelectionRelocaliseEverything()
    {
        var engine = Engine("russian", true);
        var img = Make("img", Vector3.zero, typeof(Image), typeof(LocalizedImage));
        img.GetComponent<LocalizedImage>().localImages = Images();
        var text = Make("text", Vector3.zero, typeof(Text), typeof(LocalizedText), typeof(UINewline));
        // UINewline turns <br> in either case into a newline.
        text.GetComponent<LocalizedText>().localTexts = new[] { T("en-EN", "Hello<br>world"), T("ru-RU", "Privet<BR>mir") };
        var sprite = Make("sprite", Vector3.zero, typeof(SpriteRenderer), typeof(LocalizedSprite));
        sprite.GetComponent<LocalizedSprite>().localImages = Images();
        EngineHost.Step(2);
        Assert.Equal("ru-RU", engine.Language);
        Assert.Equal("Privet\nmir", text.GetComponent<Text>().text);
        Assert.Same(ru, sprite.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal("Prygai", engine.Translate("hint"));

        // Selecting en-EN updates text, sprite and image after one frame.
        engine.SelectLanguate("en-EN");
        EngineHost.Step(1);
        Assert.Equal("Hello\nworld", text.GetComponent<Text>().text);
        Assert.Same(en, sprite.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(en, img.GetComponent<Image>().sprite);
    }

    [Fact]
    public void SteamLanguagePicksLocaleOnlyWhenAsked()
    {
        // Each case resets the host and rebuilds. With German and load set, the locale becomes
        // de-DE and the image shows the en sprite.
        foreach (var (lang, load, locale, image) in new[] { ("german", true, "de-DE", en), ("russian", false, "en-EN", ru) })
        {
            EngineHost.Reset();
            var img = Make("img", Vector3.zero, typeof(Image), typeof(LocalizedImage));
            img.GetComponent<LocalizedImage>().localImages = Images();
            var engine = Engine(lang, load);
            EngineHost.Step(1);
            Assert.Equal(locale, engine.Language);
            Assert.Same(image, img.GetComponent<Image>().sprite);
        }
    }
}
