/*
 * Checks Dil: after one frame, SetLang(1) swaps known texts and their font size and records the
 * language in Database, while SetLang(0) restores them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : SceneTest
{
    readonly Dil dil;

    public LanguageTests()
    {
        dil = ExampleScene.Language();
    }

    [Fact]
    public void LanguageOneTranslatesAndZeroPutsTextsBack()
    {
        Text play = ExampleScene.Text("Oyna");
        Text title = ExampleScene.Text("Günlük Ödül");
        Text other = ExampleScene.Text("Merhaba");
        Engine.Frame();

        dil.SetLang(1);
        Assert.Equal("Play", play.text);
        // Translated texts go from 20 to 18 points, and unmatched texts keep 20.
        Assert.Equal(18, play.fontSize);
        Assert.Equal("Daily Reward", title.text);
        Assert.Equal("Merhaba", other.text);
        Assert.Equal(20, other.fontSize);
        Assert.Equal(1, Database.Instance.Lang);

        dil.SetLang(0);
        Assert.Equal("Oyna", play.text);
        Assert.Equal(20, play.fontSize);
    }

    [Fact]
    public void RowWithAnotherColumnCountThrows()
    {
        // The header has two @-separated columns but the row has three, so the next frame must
        // throw UnityException.
        dil.csvFile = new TextAsset("key@English\nOyna@Play@Extra");
        Assert.Throws<UnityException>(() => Engine.Frame());
    }
}
