/*
 * Runs track_2 races frame by frame and checks speed, camera, HUD text, steering limits, spawning,
 * lane modes, collisions, pause and the crash payout. Race saves the car index and turns the
 * generCar spawn points on or off before the first frame, so a test can lay its own cars with
 * Traffic. The private speed of moveCar is read and written by reflection. Static fields on Move
 * and controlGeneration hold race state and are checked again after Restart and after leaving for
 * the garage.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RaceTests : Game
{
    /// <summary>
    /// GetField returns null if the field is renamed or made public, and every SetValue or GetValue
    /// below then throws.
    /// </summary>
    static readonly FieldInfo speed = typeof(moveCar).GetField("speed", BindingFlags.Instance | BindingFlags.NonPublic);

    /// <summary>Starts track_2 with the saved car; without traffic, its spawn points are switched off before they start.</summary>
    static Move Race(int car = 0, bool traffic = false)
    {
        PlayerPrefs.SetInt("indexCar", car);
        PlayerLoop.Load("track_2");
        foreach (var spawn in PlayerLoop.Find<generCar>())
            spawn.gameObject.SetActive(traffic);
        // One frame lets the scene start, so the active Move can be picked.
        PlayerLoop.Frames(1);
        // Single fails unless exactly one Move is active after that frame.
        return PlayerLoop.Find<Move>().Single(m => m.gameObject.activeSelf);
    }

    /// <summary>A copy of the scene's first traffic prefab, laid as generCar lays them.</summary>
    static GameObject Traffic(float x, float z) =>
        Object.Instantiate(PlayerLoop.Find<generCar>().First().car[0], new Vector3(x, 0, z), Quaternion.Euler(0, -90, 0));

    [Fact]
    public void The_chosen_car_speeds_up_to_its_top_speed_followed_by_the_camera_and_the_HUD()
    {
        var move = Race(car: 2);
        PlayerLoop.Frames(300);
        // A snapshot at the halfway point lets the second 300 frames be shown to add distance and
        // points.
        float distance = Move.distance, point = Move.point;
        PlayerLoop.Frames(300);
        // Of the camera's eight car slots, only index 2 is active, matching car: 2.
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 8).Where(i => PlayerLoop.Find<posCamera>().Single().car[i].activeSelf));
        Assert.InRange(PlayerLoop.Find<posCamera>().Single().transform.position.x - move.transform.position.x, 10, 11);
        Assert.NotNull(Find("180 km/h"));
        // 600 frames give about 10 s, so each frame advances raceTime by about 1/60 s.
        Assert.InRange(Move.raceTime, 9.9f, 10.1f);
        Assert.True(Move.distance > distance && Move.point > point);
        Assert.NotNull(Find("" + Mathf.Round(Move.point)));
        // Distance is shown to one decimal: 1.234 becomes Round(12.34)/10 = 1.2 km.
        Assert.NotNull(Find(Mathf.Round(Move.distance * 10) / 10 + " km"));
    }

    [Fact]
    public void Upgrade_level_3_raises_the_top_speed()
    {
        Race();
        PlayerLoop.Frames(600);
        Assert.NotNull(Find("150 km/h"));
        // Level 3 under maxSpeed_0 lifts car 0 from 150 to 180 km/h. Race reloads the scene before
        // the check.
        PlayerPrefs.SetFloat("maxSpeed_0", 3);
        Race();
        PlayerLoop.Frames(600);
        Assert.NotNull(Find("180 km/h"));
    }

    [Fact]
    public void Tilt_and_the_arrows_steer_across_the_lanes_and_not_off_the_road()
    {
        var move = Race();
        PlayerLoop.Tilt(1);
        PlayerLoop.Frames(30);
        // After 30 frames the car is between lanes, not yet at the edge.
        Assert.InRange(move.transform.position.z, 6, 8);
        PlayerLoop.Frames(120);
        // Exact equality after 120 more frames shows the car is held at the 8.5 edge, not just
        // slowed near it.
        Assert.Equal(8.5f, move.transform.position.z);
        PlayerLoop.Tilt(-1);
        PlayerLoop.Frames(180);
        Assert.Equal(-8.5f, move.transform.position.z);

        // Tilt is reset so that only the held arrows steer the second race.
        PlayerLoop.Tilt(0);
        PlayerPrefs.SetInt("control", 1);
        move = Race();
        PlayerLoop.Frames(1);
        PlayerLoop.Hold("right");
        PlayerLoop.Frames(120);
        Assert.Equal(8.5f, move.transform.position.z);
        PlayerLoop.Hold("left");
        PlayerLoop.Frames(180);
        Assert.Equal(-8.5f, move.transform.position.z);
        PlayerLoop.Release();
        PlayerLoop.Frames(30);
        // After release the car stays where it stopped.
        Assert.Equal(-8.5f, move.transform.position.z);
    }

    [Fact]
    public void Spawn_points_chain_up_to_the_amount_and_passing_one_lays_a_row_160_ahead()
    {
        Race(traffic: true);
        PlayerLoop.Frames(60);
        // genPoint reaches 50 while 51 generCar objects exist, one more than that count.
        Assert.Equal(50, controlGeneration.genPoint);
        Assert.Equal(51, PlayerLoop.Find<generCar>().Count());
        // Frames run one at a time, up to 600, and stop as soon as any car tagged accident
        // appears.
        for (int i = 0; i < 600 && GameObject.FindGameObjectsWithTag("accident").Length == 0; i++)
            PlayerLoop.Frames(1);
        var row = GameObject.FindGameObjectsWithTag("accident");
        Assert.NotEmpty(row);
        // Each car of the row sits at -210: the -50 point moved 160 further along negative x.
        Assert.All(row, car => Assert.Equal(-50 - 160, car.transform.position.x));
        Assert.All(row, car => Assert.Contains(car.transform.position.z, new[] { -8.5f, -3f, 3f, 8.5f }));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void In_mode_2_the_left_side_comes_the_other_way_and_counts_as_oncoming_lane(int mode)
    {
        PlayerPrefs.SetInt("modeGame", mode);
        Race();
        // Both cars start at x -300, ahead of a player moving toward negative x, on opposite
        // edges.
        GameObject left = Traffic(-300, -8.5f), right = Traffic(-300, 8.5f);
        PlayerLoop.Tilt(-1);
        PlayerLoop.Frames(60);
        // Only in mode 2 does the left car move toward positive x, against the player.
        Assert.Equal(mode == 2, left.transform.position.x > -300);
        Assert.True(right.transform.position.x < -300);
        Assert.Equal(mode == 2, Move.oncomingLane > 0);
    }

    [Fact]
    public void Cars_passed_close_by_count_as_overtaking_and_go_behind_the_camera()
    {
        Race(car: 7);
        // After 900 frames (15 s) exactly one pass counts, and no car tagged accident is left.
        Traffic(-40, 8);
        Traffic(-40, -8.5f);
        PlayerLoop.Frames(60 * 15);
        Assert.Equal(1, Move.overtaking);
        Assert.Empty(GameObject.FindGameObjectsWithTag("accident"));
    }

    [Fact]
    public void A_faster_car_that_runs_into_a_slower_one_slows_below_its_speed()
    {
        Race();
        // The fast car starts 6 units behind the slow one in lane z -3.
        GameObject slow = Traffic(-300, -3), fast = Traffic(-294, -3);
        // One frame first, so the cars have started before their speeds are forced.
        PlayerLoop.Frames(1);
        speed.SetValue(slow.GetComponent<moveCar>(), 1f);
        speed.SetValue(fast.GetComponent<moveCar>(), 2.5f);
        PlayerLoop.Frames(120);
        Assert.Equal(1f, speed.GetValue(slow.GetComponent<moveCar>()));
        // The fast car ends below the slow car's 1, not merely equal to it.
        Assert.True((float)speed.GetValue(fast.GetComponent<moveCar>()) < 1);
    }

    [Fact]
    public void Pause_stops_everything_until_continue_and_its_buttons_leave_as_they_say()
    {
        var move = Race();
        GameObject car = Traffic(-300, -8.5f);
        PlayerLoop.Frames(60);
        Click("PausedStyle");
        Assert.Equal(0, Time.timeScale);
        var before = (move.transform.position.x, car.transform.position.x, Move.raceTime);
        PlayerLoop.Frames(60);
        // The whole tuple is compared at once, so car, traffic and clock must all stay frozen.
        Assert.Equal(before, (move.transform.position.x, car.transform.position.x, Move.raceTime));
        Click("continue");
        Assert.Equal(1, Time.timeScale);
        Assert.True(move.transform.position.x < before.Item1 && car.transform.position.x < before.Item2);

        Click("PausedStyle");
        Click("Restart");
        // Restart must leave the game unpaused with timeScale back at 1.
        Assert.Equal(("track_2", 1f, false), (PlayerLoop.scene, Time.timeScale, posCamera.Paused));
        PlayerLoop.Frames(60);
        Click("PausedStyle");
        Click("garage");
        // Leaving for the garage resets genPoint to 0.
        Assert.Equal(("garaj", 1f, 0f), (PlayerLoop.scene, Time.timeScale, controlGeneration.genPoint));
    }

    [Fact]
    public void A_crash_pays_once_after_1_5_s_with_lines_that_add_up_and_keeps_records_and_totals()
    {
        PlayerPrefs.SetFloat("playerMoney", 1000);
        // A record of 1e9 can't be beaten, so in mode 1 only recordWithout is expected to change.
        PlayerPrefs.SetFloat("recordPoint", 1e9f);
        PlayerPrefs.SetFloat("distance", 5);
        PlayerPrefs.SetInt("modeGame", 1);
        var move = Race();
        PlayerLoop.Frames(600);
        // Figures that passes and oncoming driving would have left.
        Move.overtaking = 3;
        Move.oncomingLane = 2.5f;
        // A car 3 units ahead of the player ends the race on the next frame.
        Traffic(move.transform.position.x - 3, 3);
        PlayerLoop.Frames(1);
        Assert.True(Move.stop);
        // 88 frames are about 1.47 s, still short of the 1.5 s wait, so no Garage button yet.
        PlayerLoop.Frames(88);
        Assert.Null(Find("Garage"));
        // 4 more make 92 frames, about 1.53 s, past the wait.
        PlayerLoop.Frames(4);

        // The values here are 27 for overtaking (3 × 9) and 17.5 for oncoming driving (2.5 × 7),
        // plus the distance and above-100 terms.
        float payout = Move.overtaking * 9 + Move.distance * 120 + Move.above100km * 4 + Move.oncomingLane * 7;
        Assert.Equal(1000 + payout, PlayerPrefs.GetFloat("playerMoney"), 3);
        Assert.NotNull(Find("Total: " + Mathf.Round(payout) + "$"));
        var lines = new[] { Move.overtaking * 9, Move.distance * 120, Move.above100km * 4, Move.oncomingLane * 7 }.Select(m => Mathf.Round(m) + "$");
        // Each line is rounded on its own, so the four shown amounts need not sum to the rounded
        // total.
        Assert.Equal(lines, PlayerLoop.drawn.Where(d => d.style == "InfoText" && d.text.EndsWith("$")).Select(d => d.text));
        Assert.Equal(Move.point, PlayerPrefs.GetFloat("recordWithout"));
        Assert.Equal(0, PlayerPrefs.GetFloat("recordOver"));
        Assert.Equal(1e9f, PlayerPrefs.GetFloat("recordPoint"));
        Assert.Equal(5 + Move.distance, PlayerPrefs.GetFloat("distance"), 3);
        Assert.Equal((3f, Move.raceTime, 2.5f, Move.above100km), (PlayerPrefs.GetFloat("overtaking"), PlayerPrefs.GetFloat("timeGame"),
            PlayerPrefs.GetFloat("overTheCounter"), PlayerPrefs.GetFloat("km100")));
        PlayerLoop.Frames(60);
        // A further second must not pay a second time.
        Assert.Equal(1000 + payout, PlayerPrefs.GetFloat("playerMoney"), 3);

        Click("Restart");
        // One frame of the new race has run.
        Assert.Equal(("track_2", false, 0, 0f, 0f, Time.deltaTime), (PlayerLoop.scene, Move.stop, Move.overtaking, Move.above100km, Move.oncomingLane, Move.raceTime));
        move = PlayerLoop.Find<Move>().Single(m => m.gameObject.activeSelf);
        // A second crash, then 100 frames clear the 1.5 s wait so Garage can be clicked.
        Traffic(move.transform.position.x - 3, 3);
        PlayerLoop.Frames(100);
        Click("Garage");
        Assert.Equal(("garaj", 0f), (PlayerLoop.scene, controlGeneration.genPoint));
    }
}
