// The start: builds the scenes, plays frames, the device's network and the player's Quit.
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    public static Image title;
    public static NoInternetConnection notice;
    public static Petroling guard;
    public static Rotate spinner;

    public static void SplashScene()
    {
        title = new GameObject().AddComponent<Image>();
        title.fillAmount = 0;
        title.gameObject.AddComponent<Splash>();
        notice = new GameObject().AddComponent<NoInternetConnection>();
        // Parented, the dialog is no root object, so scene loads don't kill it directly; it counts
        // as gone whenever the notice is.
        notice.nointernetDialog = new GameObject().AddComponent<RectTransform>();
        notice.nointernetDialog.parent = notice.transform;
        notice.nointernetDialog.gameObject.SetActive(false);
    }

    public static void LevelScene()
    {
        guard = new GameObject().AddComponent<Petroling>();
        guard.gameObject.AddComponent<NavMeshAgent>();
        guard.gameObject.AddComponent<Animation>();
        // Waypoints are three new root objects at (0,0,10), (10,0,10) and the origin.
        guard.petrolpoints = Array.ConvertAll(new[] { new Vector3(0, 0, 10), new Vector3(10, 0, 10), Vector3.Zero }, p => { var point = new GameObject().transform; point.position = p; return point; });
        guard.moveSpeed = 3.5f;
        spinner = new GameObject().AddComponent<Rotate>();
        spinner.rotationaxis = Vector3.UnitY;
        spinner.speed = 2;
    }

    static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        // LoadScene only records the index, so the splash scene is built at the end of the first
        // frame and notice is null until then.
        SceneManager.scenes = new Action[] { SplashScene, LevelScene };
        SceneManager.LoadScene(0);
        for (int frame = 1; !quit; frame++)
        {
            // Built from the frame count rather than Engine.time, so the offline spans (12 to 16
            // s, and past 26 s) keep their schedule while timeScale is 0.
            float time = frame * 0.02f;
            Application.internetReachability = time is > 12 and < 16 or > 26 ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
            var dialog = notice?.nointernetDialog.gameObject;
            // Past 27 s with the dialog up, the Quit button is pressed.
            if (time > 27 && dialog.activeSelf)
                notice.Quit_button_click();
            Engine.Frame(0.02f);
            // This runs every 50 frames, one second of frame time; the guard part waits until a
            // guard exists.
            if (frame % 50 == 0)
                Console.WriteLine($"{time:F0}s fill {title.fillAmount:F3} paused {Time.timeScale == 0} dialog {dialog.activeSelf}"
                    + (guard ? $" guard {guard.transform.position:F1} {(guard.GetComponent<Animation>().IsPlaying("walk") ? "walk" : "idle")} spin y {spinner.transform.rotation.Y:F2}" : ""));
        }
    }
}
