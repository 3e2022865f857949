/*
 * Plays the Splash scene on the engine clock: the bar is partly filled with a sparkle at one
 * second, full at 3.6, the logo is half faded at 4.1, and Menu loads by 4.8.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SplashTests : GameTest
{
    [Fact]
    public void BarFillsFadesAndLoadsMenu()
    {
        Load("Splash");
        Engine.Run(1);
        float fill = Get<Image>("loadingBar").fillAmount;
        Assert.InRange(fill, 0.1f, 0.9f);
        Assert.True(Shown("sparkle"));
        Engine.Run(2.6f);
        Assert.Equal(1, Get<Image>("loadingBar").fillAmount);
        Assert.False(Shown("sparkle"));
        Assert.Equal("Splash", Engine.scene);
        Engine.Run(0.5f);
        Assert.InRange(Get<UnityEngine.SpriteRenderer>("logo").color.a, 0.2f, 0.8f);
        Engine.Run(0.7f);
        Assert.Equal("Menu", Engine.scene);
    }
}
