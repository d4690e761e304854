/*
 * Drives the Game scene builders through the headless engine in fixed 0.02 s frames to check the
 * splash, the offline notice, the guard's patrol and the spinner. Engine state is static, so
 * before each test the constructor marks every leftover object destroyed, and the next frame drops
 * it. It also resets the time scale and reachability.
 */
using System;
using System.Numerics;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        Engine.objects.ForEach(UnityEngine.Object.Destroy);
        Time.timeScale = 1;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    static void Play(int frames)
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame(0.02f);
    }

    static void PlayUntil(Func<bool> done)
    {
        // At most 1000 frames, 20 s, before the assertion fails.
        for (int i = 0; i < 1000 && !done(); i++)
            Play(1);
        Assert.True(done());
    }

    [Fact]
    public void SplashFillsTheTitleThenLoadsSceneOneTwoSecondsLater()
    {
        bool loaded = false;
        SceneManager.scenes = new Action[] { null, () => loaded = true };
        Time.timeScale = 0;
        Game.SplashScene();
        PlayUntil(() => Game.title.fillAmount >= 0.985f);
        // 95 frames is 1.9 s after the fill, too early; 10 more, 2.1 s, must have loaded scene 1.
        Play(95);
        Assert.False(loaded);
        Play(10);
        Assert.True(loaded);
    }

    [Fact]
    public void NoticePausesPlayWhileOfflineResumesOnlineAndOnlyTheFirstSurvivesSceneLoads()
    {
        SceneManager.scenes = new Action[] { Game.SplashScene };
        Game.SplashScene();
        var notice = Game.notice;
        var dialog = notice.nointernetDialog.gameObject;
        bool quit = false;
        Application.quitting += () => quit = true;
        Application.internetReachability = NetworkReachability.NotReachable;
        // In the editor platform the dialog stays hidden even when offline.
        Application.platform = RuntimePlatform.OSXEditor;
        Play(1);
        Assert.False(dialog.activeSelf);
        Application.platform = RuntimePlatform.LinuxPlayer;
        Time.timeScale = 0.5f;
        Play(1);
        Assert.True(dialog.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Play(1);
        Assert.False(dialog.activeSelf);
        Assert.Equal(0.5f, Time.timeScale);
        SceneManager.LoadScene(0);
        // Two frames: the load runs at the end of the first, and the notice it builds first ticks
        // in the second; the first notice and its dialog must outlive it.
        Play(2);
        Assert.True(notice && dialog);
        Assert.False(Game.notice);
        notice.Quit_button_click();
        Assert.True(quit);
    }

    [Fact]
    public void GuardWalksEachWaypointInTurnBackToTheFirstAndStopsAtTimeScaleZero()
    {
        Game.LevelScene();
        var idle = Game.guard;
        // A guard with no waypoints serves as the idle comparison.
        idle.petrolpoints = new Transform[0];
        Game.LevelScene();
        var guard = Game.guard;
        foreach (int point in new[] { 0, 1, 2, 0 })
            PlayUntil(() => Vector3.Distance(guard.transform.position, guard.petrolpoints[point].position) <= guard.pickNextDestdist);
        Assert.True(guard.GetComponent<Animation>().IsPlaying("walk"));
        Time.timeScale = 0;
        var position = guard.transform.position;
        Play(50);
        Assert.Equal(position, guard.transform.position);
        Assert.True(idle.GetComponent<Animation>().IsPlaying("idle"));
    }

    [Fact]
    public void RotateTurnsBySpeedAboutItsAxisEachFrame()
    {
        Game.LevelScene();
        Play(10);
        // Two degrees a frame over 10 frames is 20° about Y, whose quaternion Y is sin(10°).
        Assert.Equal(MathF.Sin(10 * MathF.PI / 180), Game.spinner.transform.rotation.Y, 5);
    }
}
