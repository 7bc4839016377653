/*
 * Each test launches the example's ViewerScene with chosen prefs, drives its scripts through their
 * public methods, the stub Input and Engine.Frame, and then checks panel activity, prefs, colours,
 * materials and camera state. Launch clears PlayerPrefs before storing the two language keys, so
 * no choice carries over from another test, while a test that builds a new ViewerScene itself
 * keeps its own earlier prefs. Input, prefs, objects and the quit flag are static in the stubs,
 * which is why parallel runs are switched off. Transform values are compared through ToString,
 * which rounds to two decimals and so hides float noise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a feature of the viewer, then the rules the features rest on, through the start's scene.</summary>
public class ViewerTests
{
    /// <summary>
    /// Color32 converts by dividing each byte by 255, giving about (0.969, 0.561, 0.118, 1), so
    /// exact equality holds only against a colour built from the same bytes.
    /// </summary>
    static readonly Color orange = new Color32(247, 143, 30, 255);

    /// <summary>A launch with these prefs stored ("" is unset), up to the end of its first frame.</summary>
    static ViewerScene Launch(string languageSelect = "", string isEnglish = "")
    {
        // The stub reads an unset key as "", so storing "" behaves as unset; clearing first drops
        // prefs left by other tests.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("LanguageSelect", languageSelect);
        PlayerPrefs.SetString("isEnglish", isEnglish);
        var scene = new ViewerScene();
        Engine.Frame();
        return scene;
    }

    /// <summary>
    /// Reading material the first time gives the renderer its own copy, so colouring one part does
    /// not change another part that was assigned the same material.
    /// </summary>
    static Color ColorOf(Component part) => part.GetComponent<Renderer>().material.color;

    static Touch Finger(float x, float dx) =>
        new Touch { position = new Vector2(x, 0), deltaPosition = new Vector2(dx, 0), phase = TouchPhase.Moved };

    static void Drag(float mouseX, float mouseY)
    {
        // This touch has zero delta, so it is no pinch; the axes carry the drag, and the frame
        // clears both afterwards.
        Input.touches = new[] { Finger(0, 0) };
        Input.axes["Mouse X"] = mouseX;
        Input.axes["Mouse Y"] = mouseY;
        Engine.Frame();
    }

    [Fact]
    public void FirstLaunchShowsThePickerAndALaterOneTheInfoPanel()
    {
        var s = Launch();
        Assert.True(s.ui.languagePanel.activeSelf);
        Assert.False(s.ui.infoPanel.activeSelf);
        Assert.Equal("true", PlayerPrefs.GetString("LanguageSelect"));
        Assert.True(s.orbit.enabled);
        s.ui.ChangeLanguage("English");
        // The scene is built without Launch so that the prefs stored by ChangeLanguage survive, as
        // they would on a later launch.
        s = new ViewerScene();
        Engine.Frame();
        Assert.False(s.ui.languagePanel.activeSelf);
        Assert.True(s.ui.infoPanel.activeSelf && s.ui.infoPanelEN.activeSelf);
        Assert.False(s.ui.infoPanelAR.activeSelf);
        // A stored "false" also shows the picker, just as an unset key does.
        Assert.True(Launch("false").ui.languagePanel.activeSelf);
    }

    [Fact]
    public void ChoosingALanguageStoresItAndTogglesTheInfoPanel()
    {
        var s = Launch();
        s.ui.ChangeLanguage("English");
        Assert.True(s.ui.eNObjects.activeSelf && s.ui.infoPanelEN.activeSelf);
        Assert.False(s.ui.aRObjects.activeSelf || s.ui.languagePanel.activeSelf);
        Assert.Equal("true", PlayerPrefs.GetString("isEnglish"));
        s.ui.ChangeLanguage("Arabic");
        Assert.True(s.ui.aRObjects.activeSelf);
        Assert.False(s.ui.eNObjects.activeSelf || s.ui.infoPanel.activeSelf);
        Assert.Equal("false", PlayerPrefs.GetString("isEnglish"));
    }

    [Fact]
    public void SwitchingLanguageFlipsItAndClosesTheInfoPanel()
    {
        var s = Launch();
        // With isEnglish unset, switching gives English.
        s.ui.ChangeLanguage();
        Assert.Equal("true", PlayerPrefs.GetString("isEnglish"));
        Assert.True(s.ui.eNObjects.activeSelf);
        s.ui.InfoPanel();
        s.ui.ChangeLanguage();
        Assert.Equal("false", PlayerPrefs.GetString("isEnglish"));
        Assert.True(s.ui.aRObjects.activeSelf);
        Assert.False(s.ui.eNObjects.activeSelf || s.ui.infoPanel.activeSelf || s.ui.infoPanelAR.activeSelf);
    }

    [Fact]
    public void InfoPanelTogglesInTheStoredLanguage()
    {
        // With both prefs set, the launch opens the English info panel, so this first call closes
        // it.
        var s = Launch("true", "true");
        s.ui.InfoPanel();
        Assert.False(s.ui.infoPanel.activeSelf || s.ui.infoPanelEN.activeSelf);
        PlayerPrefs.SetString("isEnglish", "false");
        s.ui.InfoPanel();
        Assert.True(s.ui.infoPanel.activeSelf && s.ui.infoPanelAR.activeSelf);
        Assert.False(s.ui.infoPanelEN.activeSelf);
    }

    [Fact]
    public void ItemPanelOpensInTheStoredLanguageAndCloses()
    {
        var s = Launch("true", "true");
        s.ui.Showpanel();
        Assert.True(s.ui.iPanel.activeSelf && s.ui.eNObjects.activeSelf);
        Assert.False(s.ui.aRObjects.activeSelf);
        s.ui.ClosePanel();
        Assert.False(s.ui.iPanel.activeSelf);
        PlayerPrefs.SetString("isEnglish", "false");
        s.ui.Showpanel();
        Assert.True(s.ui.aRObjects.activeSelf);
        Assert.False(s.ui.eNObjects.activeSelf);
    }

    [Fact]
    public void XrayTogglesThePartsMaterialAndTheIcon()
    {
        var s = Launch();
        s.ui.xray(s.xrayIcon);
        Engine.Frame();
        Assert.Equal(orange, s.xrayIcon.color);
        // Names are compared because each renderer hands out a copy of its material, not the
        // assigned object itself.
        Assert.All(s.parts, p => Assert.Equal("x-ray", p.GetComponent<Renderer>().material.name));
        s.ui.xray(s.xrayIcon);
        Assert.Equal(Color.white, s.xrayIcon.color);
        Assert.All(s.parts, p => Assert.Equal("original", p.GetComponent<Renderer>().material.name));
    }

    [Fact]
    public void TouchToggleFlipsTheOrbit()
    {
        var s = Launch();
        Assert.Equal(orange, s.ui.touchImg.color);
        s.ui.Rotate();
        Assert.False(s.orbit.enabled);
        Assert.Equal(Color.white, s.ui.touchImg.color);
    }

    [Fact]
    public void MenuTogglesDisplayMenuStartingWithFalse()
    {
        var s = Launch();
        s.ui.ManageAnimator(s.menu);
        Assert.False(s.menu.GetBool("displayMenu"));
        s.ui.ManageAnimator(s.menu);
        Assert.True(s.menu.GetBool("displayMenu"));
    }

    [Fact]
    public void ExplodedViewTogglesIsExplodingStartingWithTrue()
    {
        var s = Launch();
        s.ui.Explore(s.modelAnimator);
        Assert.True(s.modelAnimator.GetBool("isExploding"));
        s.ui.Explore(s.modelAnimator);
        Assert.False(s.modelAnimator.GetBool("isExploding"));
    }

    [Fact]
    public void EscapeAsksInTheStoredLanguageNoHidesAndYesQuits()
    {
        var s = Launch("true", "true");
        Input.keysDown.Add(KeyCode.Escape);
        Engine.Frame();
        Assert.True(s.ui.exitPanelEN.activeSelf);
        Assert.False(s.ui.exitPanelAR.activeSelf);
        s.ui.ExitNo();
        Assert.False(s.ui.exitPanelEN.activeSelf);
        PlayerPrefs.SetString("isEnglish", "false");
        // The frame cleared the first Escape, so it has to be added again for this frame to see
        // it.
        Input.keysDown.Add(KeyCode.Escape);
        Engine.Frame();
        Assert.True(s.ui.exitPanelAR.activeSelf);
        Assert.False(s.ui.exitPanelEN.activeSelf);
        s.ui.ExitYes();
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void LoadSceneLoadsTheNamedScene()
    {
        // The stub only records the name; nothing is unloaded.
        Launch().ui.LoadScene("Lab");
        Assert.Equal("Lab", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TutorialStepsThroughItsPages()
    {
        var s = Launch("true", "true");
        var t = s.steps;
        // Showing the Arabic parent by hand does not last: with English stored, the next frame
        // hides it again.
        t.tutorialParentAR.SetActive(true);
        Engine.Frame();
        Assert.False(t.tutorialParentAR.activeSelf);
        s.ui.StartTutorial();
        Engine.Frame();
        Assert.False(s.ui.infoPanel.activeSelf || t.tutorialParentAR.activeSelf);
        // ViewerScene gives the pages no parent, so the Arabic first page stays active alongside
        // the English one.
        Assert.True(t.tutorialParentEN.activeSelf && t.stepsInterfaceEN[0].activeSelf && t.stepsInterfaceAR[0].activeSelf);
        Assert.False(t.prevBtn[1].GetComponent<Button>().interactable || t.finishBtn[1].activeSelf);
        t.Next();
        Engine.Frame();
        Assert.True(t.prevBtn[1].GetComponent<Button>().interactable && t.stepsInterfaceAR[1].activeSelf);
        Assert.False(t.stepsInterfaceEN[0].activeSelf || t.stepsInterfaceAR[2].activeSelf);
        t.Next();
        Engine.Frame();
        // There are three pages, so the second Next reaches the last one, where Finish takes the
        // place of Skip and Next.
        Assert.True(t.finishBtn[1].activeSelf && t.stepsInterfaceEN[2].activeSelf);
        Assert.False(t.skipBtn[1].activeSelf || t.nextBtn[1].activeSelf || t.stepsInterfaceEN[1].activeSelf);
        t.Previous();
        Assert.True(t.stepsInterfaceEN[1].activeSelf);
        Assert.False(t.stepsInterfaceEN[2].activeSelf);
        t.Finish();
        Assert.False(t.tutorialParentEN.activeSelf || t.stepsInterfaceEN[1].activeSelf || t.stepsInterfaceAR[1].activeSelf);
        // Next still works after Finish and shows the second English page.
        t.Next();
        Assert.True(t.stepsInterfaceEN[1].activeSelf);
    }

    [Fact]
    public void OneFingerOrbitsTheCameraAndTwoFingersZoom()
    {
        var s = Launch();
        // Launch's frame leaves MouseOrbit unstarted: the camera comes before the UI object, so
        // the orbit is still off when its turn comes. This frame starts it.
        Engine.Frame();
        Drag(10, 5);
        // The drag (10, 5) is expected to turn the camera from the scene's (10, 30, 0) to (8, 50,
        // 0).
        var rotation = Quaternion.Euler(8, 50, 0);
        Assert.Equal(rotation.eulerAngles.ToString(), s.camera.transform.eulerAngles.ToString());
        // The camera stays 5 units from the model at the origin, behind it along the new rotation.
        Assert.Equal((rotation * new Vector3(0, 0, -5)).ToString(), s.camera.transform.position.ToString());
        Input.touches = new[] { Finger(-50, -50), Finger(150, 50) };
        Engine.Frame();
        // Spreading the fingers from 100 to 200 apart takes the field of view from 60 to 10.
        Assert.Equal(10, s.camera.fieldOfView, 3);
        // A drag with the orbit off, then one with no target, must both leave the angles from the
        // first drag.
        s.ui.Rotate();
        Drag(10, 5);
        s.ui.Rotate();
        s.orbit.target = null;
        Drag(10, 5);
        Assert.Equal(rotation.eulerAngles.ToString(), s.camera.transform.eulerAngles.ToString());
    }

    [Fact]
    public void ModelSpinsAboutYWhileRotating()
    {
        var s = Launch();
        float before = s.model.transform.eulerAngles.y;
        // The angle is read after Launch's frame, so only this half second counts: it adds 25
        // degrees, a rate of 50 degrees per second.
        Engine.Frame(0.5f);
        Assert.Equal(before + 25, s.model.transform.eulerAngles.y, 2);
        s.model.isRotating = false;
        Engine.Frame(1);
        Assert.Equal(before + 25, s.model.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void PartLabelsFollowThePartAndShowByTheStoredLanguage()
    {
        var s = Launch("true", "true");
        var lens = s.parts[0];
        // After the first frame the labels stand at the part's position plus btnOffset, which is
        // (1, 0.5, 0) for the lens, and face the way the camera does.
        Assert.Equal((lens.transform.position + lens.btnOffset).ToString(), lens.labelAR.position.ToString());
        Assert.Equal(s.camera.transform.eulerAngles.ToString(), lens.labelEN.eulerAngles.ToString());
        lens.ShowLabel();
        Engine.Frame();
        // Only the lens turns red; the body keeps its own white copy of the material they share.
        Assert.Equal(Color.red, ColorOf(lens));
        Assert.Equal(Color.white, ColorOf(s.parts[1]));
        Assert.True(lens.labelEN.gameObject.activeSelf);
        Assert.False(lens.labelAR.gameObject.activeSelf);
        PlayerPrefs.SetString("isEnglish", "false");
        // The stored language is read again on each frame, so changing it swaps the shown label on
        // the next frame.
        Engine.Frame();
        Assert.True(lens.labelAR.gameObject.activeSelf);
        Assert.False(lens.labelEN.gameObject.activeSelf);
        lens.ShowLabel();
        Engine.Frame();
        Assert.Equal(Color.white, ColorOf(lens));
        Assert.False(lens.labelAR.gameObject.activeSelf);
    }

    [Fact]
    public void GazeSetsIsExplodeAndShowsPartLabelsOnlyWhileItIsSet()
    {
        var s = Launch();
        var body = s.parts[1];
        Assert.False(s.vrButton.isExplode);
        body.VRShowLabel(true);
        // While isExplode is false, gazing at a part changes nothing.
        Assert.False(body.isVisible);
        Assert.Equal(Color.white, ColorOf(body));
        s.vrButton.SetGazedAt(true);
        // A repeated true gaze keeps isExplode set rather than flipping it.
        s.vrButton.SetGazedAt(true);
        Assert.True(s.vrButton.isExplode);
        Assert.Equal(Color.red, ColorOf(s.vrButton));
        body.VRShowLabel(true);
        Assert.True(body.isVisible);
        Assert.Equal(Color.red, ColorOf(body));
        body.VRShowLabel(false);
        Assert.False(body.isVisible);
        Assert.Equal(Color.white, ColorOf(body));
        s.vrButton.SetGazedAt(false);
        Assert.False(s.vrButton.isExplode);
    }

    [Fact]
    public void ClampAngleWrapsOneTurnThenClamps()
    {
        // -370 gains one turn to -10 and 370 loses one to 10, both inside the limits, while 100 is
        // held at 80. -740 gains only one turn, to -380, which the range -400..80 keeps, so at
        // most one turn is unwrapped.
        Assert.Equal(-10, MouseOrbit.ClampAngle(-370, -20, 80));
        Assert.Equal(10, MouseOrbit.ClampAngle(370, -20, 80));
        Assert.Equal(80, MouseOrbit.ClampAngle(100, -20, 80));
        Assert.Equal(-380, MouseOrbit.ClampAngle(-740, -400, 80));
    }

    [Fact]
    public void DragPitchAndPinchFieldOfViewStayInTheirLimits()
    {
        var s = Launch();
        Engine.Frame();
        // In the first orbit test a Mouse Y of 5 takes 2 degrees off, so -200 would add 80 to the
        // starting 10; the pitch is held at 80.
        Drag(0, -200);
        Assert.Equal(80, s.camera.transform.eulerAngles.x, 2);
        // Both fingers start at 0 and end 1000 apart, a spread that would push the field of view
        // far below its floor of 0.1.
        Input.touches = new[] { Finger(0, 0), Finger(1000, 1000) };
        Engine.Frame();
        Assert.Equal(0.1f, s.camera.fieldOfView);
    }

    [Fact]
    public void SinglePageTutorialShowsFinishFromTheFirstPage()
    {
        var s = Launch("true", "true");
        // Cutting the English pages to one makes the first page also the last.
        s.steps.stepsInterfaceEN = new[] { s.steps.stepsInterfaceEN[0] };
        s.ui.StartTutorial();
        Engine.Frame();
        Assert.True(s.steps.finishBtn[0].activeSelf);
        Assert.False(s.steps.nextBtn[0].activeSelf || s.steps.skipBtn[0].activeSelf);
    }
}
