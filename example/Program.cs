/*
 * Drives one ViewerScene through a scripted session and prints what each step leaves behind. Step
 * runs an action that stands for a button, key or touch, runs one engine frame, and prints the
 * active panels and the two stored language prefs, then an optional summary from Orbit, Tutorial,
 * XRay, Label or Gaze. Every step reads the static scene field, so assigning a new scene starts a
 * later launch that keeps the PlayerPrefs set so far. Input set in an action lasts only for the
 * frame that follows, because the frame clears it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the viewer's scene as a user would: each step calls what its button, key or touch calls,
/// then one frame runs, and the state that shows the step's result is printed.
/// </summary>
static class Program
{
    /// <summary>
    /// Every lambda reads this field when it runs, so once a step assigns a new scene, the later
    /// steps act on that scene.
    /// </summary>
    static ViewerScene scene;

    static void Main()
    {
        scene = new ViewerScene();
        // The empty action leaves this frame to run every Start. MouseOrbit sits on the camera,
        // which is created before the UI object, so it is still off when its turn comes and only
        // starts on the next frame.
        Step("first launch", () => { }, Orbit);
        Step("choose English", () => scene.ui.ChangeLanguage("English"));
        Step("close the info panel", () => scene.ui.InfoPanel());
        Step("open the info panel", () => scene.ui.InfoPanel());
        Step("switch language", () => scene.ui.ChangeLanguage());
        // ViewerScene drops all objects and input but not PlayerPrefs, so this launch reads the
        // language chosen above.
        Step("a later launch", () => scene = new ViewerScene(), Orbit);
        Step("start the tutorial", () => scene.ui.StartTutorial(), Tutorial);
        Step("Next", () => scene.steps.Next(), Tutorial);
        Step("Next", () => scene.steps.Next(), Tutorial);
        Step("Previous", () => scene.steps.Previous(), Tutorial);
        Step("Next", () => scene.steps.Next(), Tutorial);
        Step("Finish", () => scene.steps.Finish(), Tutorial);
        Step("open the item panel", () => scene.ui.Showpanel());
        Step("close the item panel", () => scene.ui.ClosePanel());
        Step("x-ray on", () => scene.ui.xray(scene.xrayIcon), XRay);
        Step("x-ray off", () => scene.ui.xray(scene.xrayIcon), XRay);
        Step("menu", () => scene.ui.ManageAnimator(scene.menu), () => $"displayMenu {scene.menu.GetBool("displayMenu")}");
        Step("exploded view", () => scene.ui.Explore(scene.modelAnimator), () => $"isExploding {scene.modelAnimator.GetBool("isExploding")}");
        Step("touch orbit off", () => scene.ui.Rotate(), Orbit);
        Step("touch orbit on", () => scene.ui.Rotate(), Orbit);
        Step("one-finger drag", () =>
        {
            // The single touch has no movement of its own; the turn comes from the two axes, which
            // last only this frame.
            Input.touches = new[] { Finger(0, 0) };
            Input.axes["Mouse X"] = 10;
            Input.axes["Mouse Y"] = 5;
        }, Orbit);
        // Each finger moves 50 outward, which leaves them 200 apart.
        Step("two-finger pinch", () => Input.touches = new[] { Finger(-50, -50), Finger(150, 50) }, Orbit);
        Step("tap on the lens", () => scene.parts[0].ShowLabel(), Label);
        // While the VR button is not gazed at, this leaves the body as it was; the same gaze is
        // repeated once the button is gazed at.
        Step("gaze on the body", () => scene.parts[1].VRShowLabel(true), Gaze);
        Step("gaze on the VR button", () => scene.vrButton.SetGazedAt(true), Gaze);
        Step("gaze on the body", () => scene.parts[1].VRShowLabel(true), Gaze);
        Step("gaze off the body", () => scene.parts[1].VRShowLabel(false), Gaze);
        Step("gaze off the VR button", () => scene.vrButton.SetGazedAt(false), Gaze);
        // Only the Update of the frame that follows sees Escape, since that frame then clears
        // keysDown.
        Step("Escape", () => Input.keysDown.Add(KeyCode.Escape));
        Step("No", () => scene.ui.ExitNo());
        // Loading only renames the active scene and the objects stay, so the next Escape still
        // reaches the same UI.
        Step("load the scene Lab", () => scene.ui.LoadScene("Lab"), () => $"scene {SceneManager.GetActiveScene().name}");
        Step("Escape", () => Input.keysDown.Add(KeyCode.Escape));
        // After Quit, Frame returns at once, so no further frame runs.
        Step("Yes", () => scene.ui.ExitYes(), () => $"running {Application.isPlaying}");
    }

    static void Step(string name, Action act, Func<string> result = null)
    {
        act();
        Engine.Frame();
        Console.WriteLine($"{name}: active [{string.Join(", ", scene.panels.Where(p => p.activeSelf).Select(p => p.name))}]"
            + $" LanguageSelect '{PlayerPrefs.GetString("LanguageSelect")}' isEnglish '{PlayerPrefs.GetString("isEnglish")}'");
        if (result != null) Console.WriteLine("  " + result());
    }

    static Touch Finger(float x, float dx) =>
        new Touch { position = new Vector2(x, 0), deltaPosition = new Vector2(dx, 0), phase = TouchPhase.Moved };

    static string Orbit() => $"orbit on {scene.orbit.enabled}, touch icon {scene.ui.touchImg.color}, camera at {scene.camera.transform.position}"
        + $" angles {scene.camera.transform.eulerAngles} field of view {scene.camera.fieldOfView}, model angle {scene.model.transform.eulerAngles.y:F1}";

    static string Tutorial() => $"Previous enabled {scene.steps.prevBtn[0].GetComponent<UnityEngine.UI.Button>().interactable}";

    static string XRay() => $"icon {scene.xrayIcon.color}, parts {string.Join(", ", scene.parts.Select(p => p.GetComponent<Renderer>().material.name))}";

    static string Label() => $"lens {scene.parts[0].GetComponent<Renderer>().material.color}, labels at {scene.parts[0].labelAR.position}"
        + $" angles {scene.parts[0].labelAR.eulerAngles}, camera angles {scene.camera.transform.eulerAngles}";

    static string Gaze() => $"isExplode {scene.vrButton.isExplode}, VR button {scene.vrButton.GetComponent<Renderer>().material.color},"
        + $" body {scene.parts[1].GetComponent<Renderer>().material.color}";
}
