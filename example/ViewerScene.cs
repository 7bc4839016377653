using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the viewer's scene holds: its objects, the scripts of src/ on them and every
/// reference those scripts read, set as the scene sets them. A new one is a new launch; PlayerPrefs stay.
/// </summary>
public class ViewerScene
{
    /// <summary>The objects that the scripts show and hide, all hidden at launch. In the scene the tutorial's
    /// pages and buttons stand under its parents; the stand-in has no hierarchy, so they keep their own state.</summary>
    public readonly List<GameObject> panels = new List<GameObject>();
    public readonly Camera camera;
    public readonly MouseOrbit orbit;
    public readonly RotateObject model;
    public readonly Animator modelAnimator, menu;
    public readonly VRLabel vrButton;
    public readonly UILabel[] parts;
    public readonly UIManager ui;
    public readonly StepsManger steps;
    public readonly Image xrayIcon;

    public ViewerScene()
    {
        Engine.NewScene();
        var original = new Material { name = "original" };
        model = Add<RotateObject>("model");
        modelAnimator = model.gameObject.AddComponent<Animator>();

        camera = Add<Camera>("Main Camera");
        camera.transform.rotation = Quaternion.Euler(10, 30, 0);
        camera.transform.position = camera.transform.rotation * new Vector3(0, 0, -5);
        orbit = camera.gameObject.AddComponent<MouseOrbit>();
        orbit.target = model.transform;
        // Off in the scene: UIManager.Start flips it on.
        orbit.enabled = false;

        vrButton = Add<VRLabel>("VR button");
        vrButton.gameObject.AddComponent<MeshRenderer>().material = new Material { name = "VR button" };
        parts = new[] { Part("lens", new Vector3(1, 0, 0), original), Part("body", new Vector3(-1, 0, 0), original) };

        ui = Add<UIManager>("UI");
        ui.languagePanel = Panel("languagePanel");
        ui.iPanel = Panel("iPanel");
        ui.exitPanelEN = Panel("exitPanelEN");
        ui.exitPanelAR = Panel("exitPanelAR");
        ui.infoPanel = Panel("infoPanel");
        ui.infoPanelEN = Panel("infoPanelEN");
        ui.infoPanelAR = Panel("infoPanelAR");
        ui.eNObjects = Panel("eNObjects");
        ui.aRObjects = Panel("aRObjects");
        ui.touchImg = Add<Image>("touch icon");
        ui.orbit = orbit;
        ui.originalMat = original;
        ui.xrayMat = new Material { name = "x-ray" };
        ui.xrayObjects = parts.Select(p => p.gameObject).ToArray();
        xrayIcon = Add<Image>("x-ray icon");
        menu = Add<Animator>("menu");

        steps = ui.gameObject.AddComponent<StepsManger>();
        steps.tutorialParentEN = Panel("tutorialEN");
        steps.tutorialParentAR = Panel("tutorialAR");
        steps.skipBtn = Buttons("skip");
        steps.nextBtn = Buttons("next");
        steps.prevBtn = Buttons("prev");
        steps.finishBtn = Buttons("finish");
        steps.stepsInterfaceEN = new[] { Panel("step1EN"), Panel("step2EN"), Panel("step3EN") };
        steps.stepsInterfaceAR = new[] { Panel("step1AR"), Panel("step2AR"), Panel("step3AR") };
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    GameObject Panel(string name)
    {
        var panel = new GameObject(name);
        panel.SetActive(false);
        panels.Add(panel);
        return panel;
    }

    GameObject[] Buttons(string name)
    {
        var buttons = new[] { Panel(name + "EN"), Panel(name + "AR") };
        foreach (var button in buttons) button.AddComponent<Button>();
        return buttons;
    }

    UILabel Part(string name, Vector3 position, Material material)
    {
        var part = Add<UILabel>(name);
        part.transform.position = position;
        part.gameObject.AddComponent<MeshRenderer>().material = material;
        part.labelEN = Panel(name + " labelEN").AddComponent<RectTransform>();
        part.labelAR = Panel(name + " labelAR").AddComponent<RectTransform>();
        part.btnOffset = new Vector3(0, 0.5f, 0);
        part.mgr = vrButton;
        return part;
    }
}
