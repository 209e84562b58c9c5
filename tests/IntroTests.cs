/*
 * Checks that FirstScreenController.Close hides the intro and enables its main canvas.
 */
using Xunit;

public class IntroTests : SceneTest
{
    [Fact]
    public void CloseHidesTheIntroAndEnablesTheMainCanvas()
    {
        FirstScreenController intro = ExampleScene.Intro();
        intro.Close();
        Assert.False(intro.gameObject.activeInHierarchy);
        Assert.True(intro.mainCanvas.enabled);
    }
}
