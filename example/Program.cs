// The start: dotnet run --project example -- <USERTYPE> <passcode> <missionId> [main] (see README).
using System;
using System.Linq;
using UnityEngine;

DroneSettings.userType = Enum.Parse<UserType>(args[0]);
DroneSettings.passcodeStr = args[1];
DroneSettings.missionData.missionId = int.Parse(args[2]);
DroneSettings.isMainPilot = args.Length > 3 && args[3] == "main";

var scene = new Scene();
scene.LoadHud();
scene.LoadMissile();
int shown = 0;
Show();
for (string line; (line = Console.ReadLine()) != null;)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.FirstOrDefault())
    {
        case "key": scene.Frames(1, Enum.Parse<KeyCode>(words[1])); break;
        case "click": scene.Click(words[1]); break;
        case "hit": scene.Hit(int.Parse(words[1])); break;
        case "lose": scene.Lose(); break;
        case "frames": scene.Frames(int.Parse(words[1])); break;
        case "say": scene.Say(words[1], words[2..]); break;
    }
    Show();
}

void Show()
{
    foreach (var (message, data) in scene.received.Skip(shown)) Console.WriteLine($"room: {message} {data}");
    shown = scene.received.Count;
    Quaternion q = scene.yawCircle.localRotation;
    Func<bool>[] modes = { MouseFuntionSelection.isDrawingActive, MouseFuntionSelection.isLocationActive, MouseFuntionSelection.isAddMakerActive, MouseFuntionSelection.isRemoveMakerActive, MouseFuntionSelection.isVideoFocusActive };
    string mode = Scene.functions[Array.FindIndex(modes, active => active()) + 1];
    string menu = !scene.menu.activeSelf ? "hidden" : $"bar {scene.bar.sizeDelta.x:0}: " + string.Join(" ",
        Scene.functions.Where(f => scene.buttons[f].gameObject.activeSelf).Select(f => scene.buttons[f].GetComponent<ToggleButtonImage>().isOn ? "[" + f + "]" : f));
    int preset = Array.FindIndex(scene.presets, image => image.sprite == scene.on) + 1;
    Console.WriteLine($"compass {2 * Math.Atan2(q.z, q.w) * 180 / Math.PI:0.0} | speed {scene.speedText.text} {scene.speedUnits.text} | mode {mode} | menu {menu} | preset {(preset > 0 ? preset : "-")} | trails {(scene.trail.enabled ? "on" : "off")} | missile {(scene.missile ? $"at z {scene.missile.transform.position.z:0}" : "gone")}");
}
