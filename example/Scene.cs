using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the editor's scenes hold: the scripts wired as the Inspector wires them, the objects they
/// show, and the words that click their buttons. Sites and screens are blank named objects.
/// </summary>
public class Scene
{
    public readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    public readonly List<GameObject> objects = new List<GameObject>();
    public readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();
    public readonly Dictionary<string, Action> clicks = new Dictionary<string, Action>();
    public TMP_Text pointsText;

    /// <summary>
    /// The scenes in Build Settings order: 0 the menu, 1 the game.
    /// </summary>
    public static Scene Load(int buildIndex)
    {
        return buildIndex == 0 ? Menu() : Game();
    }

    public static Scene Menu()
    {
        Scene scene = new Scene();
        changeScene menu = new changeScene();
        scene.scripts.Add(menu);
        scene.Add("startButton", true);
        scene.clicks["start"] = menu.StartGame;
        return scene;
    }

    public static Scene Game()
    {
        Scene scene = new Scene();
        CheckSystem2 check = new CheckSystem2();
        ButtonsScript buttons = new ButtonsScript();
        WhereIsError error = new WhereIsError();
        PointsSystem points = new PointsSystem();
        scene.scripts.AddRange(new MonoBehaviour[] { check, buttons, error, points });
        check.buttons = buttons;
        check.points = points;
        check.error = error;
        buttons.check = check;
        error.check = check;

        check.sites = Enumerable.Range(0, 12).Select(i => scene.Add("site" + i, false)).ToArray();
        foreach(string name in new[] { "nBank", "sertonder", "xyz" }){
            Set(buttons, name + "Button", scene.Add(name, true));
        }
        scene.pointsText = new TMP_Text();
        Set(check, "pointsText", scene.pointsText);
        foreach(string name in new[] { "greatScreen", "badScreen", "lockText", "linkText", "dataText", "nothingText", "endingScreen" }){
            Set(check, name, scene.Add(name, false));
        }
        foreach(string name in new[] { "lock", "link", "nBank", "sertonder", "xyz" }){
            scene.buttons[name] = new Button();
            Set(buttons, name + "Btn", scene.buttons[name]);
        }

        scene.clicks["lock"] = buttons.ReportLock;
        scene.clicks["link"] = buttons.ReportLink;
        scene.clicks["data"] = buttons.ReportData;
        scene.clicks["check"] = buttons.ReadyToCheck;
        scene.clicks["leave"] = buttons.LeaveGame;
        return scene;
    }

    public GameObject Find(string name)
    {
        return objects.First(o => o.name == name);
    }

    /// <summary>
    /// One line of what is on screen: the active objects, the tinted buttons and the points text.
    /// </summary>
    public string Screen()
    {
        string line = string.Join(" ", objects.Where(o => o.activeSelf).Select(o => o.name));
        string[] tinted = buttons.Where(b => b.Value.image.color.a > 0).Select(b => b.Key).ToArray();
        if(tinted.Length > 0){
            line += " | tinted: " + string.Join(" ", tinted);
        }
        if(!string.IsNullOrEmpty(pointsText?.text)){
            line += " | points: " + pointsText.text;
        }
        return line;
    }

    private GameObject Add(string name, bool active)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(active);
        objects.Add(obj);
        return obj;
    }

    /// <summary>
    /// Sets a serialized field, private ones too, as the engine's serializer does.
    /// </summary>
    private static void Set(object script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
    }
}
