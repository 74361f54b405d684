using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes from a first launch: nothing saved, the scripts' statics as at start.</summary>
public abstract class Game
{
    protected Game()
    {
        PlayerPrefs.DeleteAll();
        PlayerLoop.quit = false;
        PlayerLoop.urls.Clear();
        PlayerLoop.Release();
        PlayerLoop.Tilt(0);
        AdmobAd.shown = 0;
        Time.timeScale = 1;
        posCamera.Paused = false;
        controlGeneration.genPoint = 0;
        Scenes.Register();
    }

    protected static void Load(string scene)
    {
        PlayerLoop.Load(scene);
        PlayerLoop.Frames(2);
    }

    protected static void Click(string name)
    {
        PlayerLoop.Click(name);
        PlayerLoop.Frames(2);
    }

    protected static Drawn Find(string name) => PlayerLoop.drawn.Find(d => d.text == name || d.style == name);
}
