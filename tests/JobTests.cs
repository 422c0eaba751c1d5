using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MissileBehaviours.Actions;
using MissileBehaviours.Triggers;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: the scripts keep static state.
public class JobTests
{
    public JobTests()
    {
        DroneSettings.userType = UserType.PILOT;
        DroneSettings.isMainPilot = DroneSettings.isMetricUnits = false;
        DroneSettings.webServerUrl = "http://127.0.0.1:5080/";
    }

    static Scene Hud()
    {
        var scene = new Scene();
        scene.LoadHud();
        return scene;
    }

    [Fact]
    public void CompassEasesToTheHeading()
    {
        var scene = Hud();
        scene.Say("screen_angle", "x=0", "y=90", "z=0");
        scene.Frames(30);
        Quaternion q = scene.yawCircle.localRotation;
        Assert.InRange(2 * Math.Atan2(q.z, q.w) * 180 / Math.PI, 89.5, 90.5);
    }

    [Fact]
    public void SpeedShowsMphThenKph()
    {
        var scene = Hud();
        scene.Say("drone_speed", "speed=50");
        Assert.Equal(("50", "MPH"), (scene.speedText.text, scene.speedUnits.text));
        scene.Say("units_change", "metric=true");
        scene.Say("drone_speed", "speed=50");
        Assert.Equal(("80", "KPH"), (scene.speedText.text, scene.speedUnits.text));
    }

    [Fact]
    public void MenuWidensAndLightsTheChosenFunction()
    {
        var scene = Hud();
        scene.Click("menu");
        scene.Frames(30);
        Assert.Equal(250, scene.bar.sizeDelta.x);
        scene.Click("menu");
        scene.Frames(30);
        Assert.Equal(0, scene.bar.sizeDelta.x);
        scene.Click("drawing");
        Assert.True(MouseFuntionSelection.isDrawingActive());
        Assert.Equal(new[] { "drawing" }, Scene.functions.Where(f => scene.buttons[f].GetComponent<ToggleButtonImage>().isOn));
        Assert.Equal(new[] { "none", "drawing" }, Scene.functions.Where(f => scene.buttons[f].gameObject.activeSelf));

        // With Pro, the markers show, and the video focus that the config names.
        scene = new Scene();
        ConfigLoader.IsPro = true;
        scene.LoadHud();
        Assert.All(Scene.functions, f => Assert.True(scene.buttons[f].gameObject.activeSelf));
    }

    [Fact]
    public void ObserverHasNoMenuAndNoEarlierMode()
    {
        Hud().Click("drawing");
        DroneSettings.userType = UserType.PUBLIC_OBSERVER;
        var scene = Hud();
        Assert.False(scene.menu.activeSelf);
        Assert.False(MouseFuntionSelection.isDrawingActive());
    }

    [Fact]
    public void MainPilotSendsPresetsToTheRoom()
    {
        DroneSettings.isMainPilot = true;
        var output = new StringWriter();
        Console.SetOut(output);
        var scene = Hud();
        scene.Frames(1, KeyCode.Alpha2);
        scene.Frames(1, KeyCode.JoystickButton3);
        Assert.Equal(new[] { 0, 1, 2 }, scene.received.Select(m => m.data.GetInt("index")));
        Assert.Equal((15, 30), (scene.received[1].data.GetInt("left_right_speed"), scene.received[1].data.GetInt("forward_backward_speed")));
        Assert.Contains("[audio] click", output.ToString());
        Assert.Equal(scene.on, scene.presets[2].sprite);
    }

    [Fact]
    public void ObserverCannotPickAndAFailedDownloadSendsNothing()
    {
        DroneSettings.userType = UserType.OBSERVER;
        var scene = Hud();
        scene.Click("preset3");
        scene.Frames(1, KeyCode.Alpha1);
        Assert.Empty(scene.received);

        DroneSettings.userType = UserType.PILOT;
        DroneSettings.isMainPilot = true;
        scene = new Scene();
        DroneSettings.webServerUrl += "missing/";
        scene.LoadHud();
        scene.Click("preset2");
        Assert.Empty(scene.received);
    }

    [Fact]
    public void EachTriggerReachesTheAction()
    {
        var scene = new Scene();
        scene.LoadMissile();
        scene.Hit(0);
        Assert.True(scene.missile);
        scene.Hit(8);
        Assert.False(scene.missile);

        scene.LoadMissile();
        scene.Frames(100);
        Assert.False(scene.missile);

        scene.LoadMissile();
        scene.Lose();
        Assert.False(scene.missile);
    }

    [Fact]
    public void ChainedActionRunsAndADestroyedActionStopsListening()
    {
        var scene = new Scene();
        scene.LoadMissile();
        var first = scene.missile;
        var chained = Scene.Load("Chained", go => go.AddComponent<DestroyMissile>().Set("triggers", new List<TriggerBase> { first.GetComponent<DestroyMissile>() }));
        scene.Hit(8);
        Assert.False(first);
        Assert.False(chained);

        scene.LoadMissile();
        UnityEngine.Object.Destroy(scene.missile.GetComponent<DestroyMissile>());
        scene.Hit(8);
        Assert.True(scene.missile);
    }

    [Fact]
    public void TrailsFollowTheSharedFlag()
    {
        var scene = new Scene();
        scene.LoadMissile();
        scene.Frames(1, KeyCode.T);
        Assert.False(scene.trail.enabled);
        scene.Frames(1, KeyCode.T);
        Assert.True(scene.trail.enabled);
    }
}
