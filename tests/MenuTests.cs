/*
 * Drives the predMenu scene through the Game base class, clicking buttons by label and checking
 * the scene switched to, saved PlayerPrefs, recorded draw calls and opened URLs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test starts from a freshly loaded menu.
    /// </summary>
    public MenuTests() => Load("predMenu");

    [Fact]
    public void Play_loads_the_garage()
    {
        Click("Play");
        Assert.Equal("garaj", PlayerLoop.scene);
    }

    [Fact]
    public void Options_save_the_choice_and_move_the_highlight_and_close_hides_them()
    {
        Click("Options");
        Click("ButtonControl");
        Click("OFF");
        Assert.Equal(1, PlayerPrefs.GetInt("control"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        var highlights = PlayerLoop.drawn.Where(d => d.style == "stroke").Select(d => d.rect.x).ToList();
        // The expected x positions use the same fractions of Screen.width, so the check holds at
        // any resolution.
        Assert.Equal(new[] { Screen.width / 1.885f, Screen.width / 1.66f }, highlights);

        Click("close");
        Assert.DoesNotContain(PlayerLoop.drawn, d => d.kind == "Box" && d.text == "Options");
        Assert.Null(Find("stroke"));
        Assert.NotNull(Find("Play"));
    }

    [Fact]
    public void Rating_opens_its_page_once_and_stays_hidden_after_a_reload()
    {
        Click("rating");
        Assert.Equal(new[] { "https://play.google.com/store/apps/developer?id=Galsania+Games" }, PlayerLoop.urls);
        // Reloading shows that the rating button stays hidden across a scene load, not just until
        // the next redraw.
        Load("predMenu");
        Assert.Null(Find("rating"));
    }

    [Fact]
    public void Share_buttons_open_their_addresses_with_the_text_escaped()
    {
        Click("facebook");
        Click("twit");
        Click("vk");
        // The urls list keeps one entry per click in click order, so entries 0, 1 and 2 belong to
        // the three buttons above.
        Assert.StartsWith("http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=https%3A%2F%2Fplay.google.com", PlayerLoop.urls[0]);
        Assert.Contains("&name=Traffic+Racing+Revolution+4x4&", PlayerLoop.urls[0]);
        Assert.StartsWith("http://twitter.com/intent/tweet?text=The+best+way+to+spend+time.+Chase", PlayerLoop.urls[1]);
        Assert.EndsWith("&lang=en", PlayerLoop.urls[1]);
        Assert.StartsWith("http://m.vk.com/share.php?url=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.TR&title=Traffic+Racing", PlayerLoop.urls[2]);
    }

    [Fact]
    public void Escape_shows_the_interstitial_and_quits()
    {
        PlayerLoop.Press(KeyCode.Escape);
        // One frame lets the key press be handled before the ad counter and quit flag are read.
        PlayerLoop.Frames(1);
        Assert.Equal(1, AdmobAd.shown);
        Assert.True(PlayerLoop.quit);
    }
}
