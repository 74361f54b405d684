/*
 * Drives the garage and mode-picker scenes through their on-screen buttons and checks the saved
 * preferences, scene changes, opened links and ad counts that follow. Each test starts from the
 * blank state that Game sets up and writes the money or other preferences it needs. It then loads
 * a scene and clicks buttons by text or style name. Each Click runs two frames, so assertions read
 * what the second of them drew. A LocalServer is started where a test needs the ad button to be
 * offered.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GarageTests : Game
{
    /// <summary>
    /// Money writes straight to the preferences, so a value set after Load counts at the next
    /// purchase, as the second Yes click shows.
    /// </summary>
    static void Money(float money) => PlayerPrefs.SetFloat("playerMoney", money);

    [Fact]
    public void Arrows_walk_the_cars_round_both_ways_and_show_only_the_chosen_one()
    {
        Load("garaj");
        var models = PlayerLoop.Find<garag>().Single().car;
        // With 8 models and index 0 at start, back wraps to 7, then next wraps to 0 and then goes
        // on to 1.
        foreach (var (arrow, index) in new[] { ("selectCarBack", 7), ("selectCarNext", 0), ("selectCarNext", 1) })
        {
            Click(arrow);
            Assert.Equal(index, PlayerPrefs.GetInt("indexCar"));
            Assert.Equal(new[] { index }, Enumerable.Range(0, 8).Where(i => models[i].activeSelf));
        }
    }

    [Fact]
    public void A_locked_car_is_bought_only_with_enough_money()
    {
        Money(1500);
        Load("garaj");
        Click("selectCarNext");
        Assert.Null(Find("play"));
        // Car 1 costs the first priceCar entry, 2000, so with 1500 the Yes answer keeps the money
        // and the Buy for 2000$ text stays.
        Click("2000$");
        Click("Yes");
        Assert.NotNull(Find("Buy for 2000$"));
        Assert.Equal(1500, PlayerPrefs.GetFloat("playerMoney"));

        // 2500 - 2000 leaves 500, car_1 is saved as bought and play appears.
        Money(2500);
        Click("Yes");
        Assert.Equal(1, PlayerPrefs.GetInt("car_1"));
        Assert.Equal(500, PlayerPrefs.GetFloat("playerMoney"));
        Assert.NotNull(Find("play"));

        Click("selectCarNext");
        Click("5000$");
        // Car 2 costs 5000, and No closes the prompt without buying.
        Click("No");
        Assert.Null(Find("Buy for 5000$"));
    }

    [Fact]
    public void Play_saves_the_car_and_back_shows_the_ad_and_leaves()
    {
        Load("garaj");
        // car_3 marks the car as bought, so play is offered for it.
        PlayerPrefs.SetInt("car_3", 1);
        PlayerPrefs.SetInt("indexCar", 3);
        Click("play");
        Assert.Equal("gameMode", PlayerLoop.scene);
        Assert.Equal(3, PlayerPrefs.GetInt("indexCar"));

        Load("garaj");
        Click("back");
        Assert.Equal(1, AdmobAd.shown);
        Assert.Equal("predMenu", PlayerLoop.scene);
    }

    [Fact]
    public void Each_share_pays_1000_once_and_then_hides()
    {
        Load("garaj");
        Click("Freebuy");
        foreach (var share in new[] { "facebook", "twitter", "vk" })
        {
            // Each share opens one link, pays 1000 and is then no longer drawn, so three shares
            // give 3000. The twitter link is the second opened.
            Click(share);
            Assert.Null(Find(share));
        }
        Assert.Equal(3000, PlayerPrefs.GetFloat("playerMoney"));
        Assert.Equal(3, PlayerLoop.urls.Count);
        Assert.StartsWith("http://twitter.com/intent/tweet?text=The+best+way", PlayerLoop.urls[1]);
    }

    [Fact]
    public void The_ad_reward_needs_the_connection_pays_500_and_locks_after_5_views()
    {
        Load("garaj");
        Click("Freebuy");
        // With no LocalServer running, the ad button is not drawn.
        Assert.Null(Find("advertising"));

        using var server = new LocalServer();
        // The counter starts at 4, so this view is the fifth and raises it to 5.
        PlayerPrefs.SetInt("advertising", 4);
        Money(100);
        Load("garaj");
        Click("Freebuy");
        Click("advertising");
        Assert.Equal(1, AdmobAd.shown);
        Assert.Equal(5, PlayerPrefs.GetInt("advertising"));
        Assert.Equal("advertising", PlayerLoop.scene);
        // The reward scene is still there after 595 more frames and gone within 10 more, so it
        // lasts about ten seconds at 60 frames a second. It pays 100 + 500 = 600.
        PlayerLoop.Frames(595);
        Assert.Equal("advertising", PlayerLoop.scene);
        PlayerLoop.Frames(10);
        Assert.Equal("garaj", PlayerLoop.scene);
        Assert.Equal(600, PlayerPrefs.GetFloat("playerMoney"));

        PlayerLoop.Frames(2);
        Click("Freebuy");
        Assert.Null(Find("advertising"));
        Assert.Equal(DateTime.Now.Hour, PlayerPrefs.GetInt("adverTime"));

        // A garage opened an hour ago and still open lifts the lock of its first hour.
        DateTime opened = DateTime.Now.AddHours(-1);
        // The field name must match garag's private field, or GetField returns null and SetValue
        // throws.
        typeof(garag).GetField("time", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(PlayerLoop.Find<garag>().Single(), opened);
        PlayerPrefs.SetInt("adverTime", opened.Hour);
        PlayerLoop.Frames(2);
        Assert.NotNull(Find("advertising"));
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(1, true)]
    public void The_ad_lock_outlives_the_garage_until_the_hour_changes(int hoursAgo, bool shown)
    {
        using var server = new LocalServer();
        PlayerPrefs.SetInt("advertising", 5);
        PlayerPrefs.SetInt("adverB", 1);
        // Adding 24 keeps the hour within 0 to 23: at hour 0 with hoursAgo 1 it gives 23. The same
        // hour keeps the lock, while the previous hour clears the counter to 0.
        PlayerPrefs.SetInt("adverTime", (DateTime.Now.Hour + 24 - hoursAgo) % 24);
        Load("garaj");
        Click("Freebuy");
        Assert.Equal(shown, Find("advertising") != null);
        Assert.Equal(shown ? 0 : 5, PlayerPrefs.GetInt("advertising"));
    }

    [Fact]
    public void Upgrades_cost_500_1000_1500_up_to_level_3_and_the_bars_follow()
    {
        Money(3000);
        Load("garaj");
        Click("improve");
        // Each of the three rows starts at 500 $. Speed then goes 3000 - 500 = 2500 with the next
        // price 1000, then 2500 - 1000 = 1500 with the next price 1500, and finally reaches level
        // 3 at 0.
        Assert.Equal(3, PlayerLoop.drawn.Count(d => d.text == "500 $"));
        foreach (var (price, money) in new[] { ("1000 $", 2500), ("1500 $", 1500) })
        {
            Click("speed");
            Assert.Equal(money, PlayerPrefs.GetFloat("playerMoney"));
            Assert.NotNull(Find(price));
        }
        Click("speed");
        Assert.Equal(3, PlayerPrefs.GetFloat("maxSpeed_0"));
        Assert.Equal(0, PlayerPrefs.GetFloat("playerMoney"));
        Assert.NotNull(Find("3 / 3"));
        // Integer division gives 1280 / 6 = 213, times 3 is 639, and over 30f that is 21.3.
        Assert.Equal(Screen.width / 6 * 3 / 30f, PlayerLoop.drawn.First(d => d.style == "polosa").rect.width);

        // With no money, power buys nothing; at level 3, speed buys nothing even with 5000.
        Click("power");
        Assert.Equal(0, PlayerPrefs.GetFloat("maxTorque_0"));
        Money(5000);
        Click("speed");
        Assert.Equal(3, PlayerPrefs.GetFloat("maxSpeed_0"));
        Assert.Equal(5000, PlayerPrefs.GetFloat("playerMoney"));
    }

    [Fact]
    public void An_achievement_at_its_goal_pays_5000_once_and_shows_its_badge()
    {
        // One achievement meets its goal and pays 5000, and another is halfway, giving the 100%
        // and 50% shown.
        PlayerPrefs.SetFloat("distance", 100);
        PlayerPrefs.SetFloat("overtaking", 500);
        Load("garaj");
        Load("garaj"); // a second visit pays nothing more
        Click("progress");
        Assert.Equal(5000, PlayerPrefs.GetFloat("playerMoney"));
        Assert.Equal(new[] { "100%", "50%", "0%", "0%", "0%", "0%" }, PlayerLoop.drawn.Where(d => d.text.EndsWith("%")).Select(d => d.text));
        Assert.Single(PlayerLoop.drawn, d => d.style == "badge");
    }

    [Fact]
    public void The_mode_picker_shows_the_records_saves_the_mode_and_loads_the_tracks()
    {
        PlayerPrefs.SetFloat("recordWithout", 1234.4f);
        PlayerPrefs.SetFloat("recordOver", 99);
        foreach (var (mode, value) in new[] { ("withoutCounter", 1), ("overTheCounter", 2) })
        {
            for (int road = 1; road <= 3; road++)
            {
                Load("gameMode");
                // The records are drawn rounded: 1234.4 shows as 1234.
                Assert.Equal(new[] { "1234", "99" }, PlayerLoop.drawn.Where(d => d.style == "text").Select(d => d.text));
                Click(mode);
                Assert.Equal(value, PlayerPrefs.GetInt("modeGame"));
                Click("road" + road);
                // Road N loads track_(N+1): road1 gives track_2.
                Assert.Equal("track_" + (road + 1), PlayerLoop.scene);
            }
        }
        Load("gameMode");
        // "Button" matches no text, so Centre falls back to the control with that style name.
        Click("Button");
        Assert.Equal("garaj", PlayerLoop.scene);
    }
}
