/*
 * Builds the terms panel with tappable Term and ButtonOk children. Tapping Term must open the
 * privacy address and leave the panel up. Tapping ButtonOk must hide the panel, show the logo and
 * load Home between 1.9 and 2.1 seconds later, with the logo destroyed by then.
 */
using UnityEngine;
using Xunit;

public class OpeningTests : Scene
{
    [Fact]
    public void TermOpensPrivacyAndOkLoadsHomeTwoSecondsLater()
    {
        GameObject panel = Make("TermPanel");
        Make("Term", 0, 1, panel, "Term").AddComponent<CircleCollider2D>();
        Make("ButtonOk", 0, -2, panel, "ButtonOk").AddComponent<CircleCollider2D>();
        GameObject logo = Make("Logo", active: false);
        Terms terms = Make("Terms").AddComponent<Terms>();
        terms.temrm = panel;
        terms.Logo = logo;

        TapAt(0, 1);
        Assert.Equal("http://www.studio.example/privacy/", Host.openedURL);
        Assert.True(panel.activeSelf);

        TapAt(0, -2);
        Assert.False(panel.activeSelf);
        Assert.True(logo.activeSelf);
        Host.Run(1.9f);
        Assert.Equal("", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.True(logo == null);
    }
}
