using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// Drives the example as a user does: its scene builders, its commands, the stand-in's frame loop.
static class Game
{
    public static void Start(string scene) => Host.Start(scene);

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Assert.Equal("", Host.Execute(command));
    }

    // What the game writes to its log meanwhile.
    public static string Log(System.Action action)
    {
        var log = new System.IO.StringWriter();
        System.IO.TextWriter before = System.Console.Error;
        System.Console.SetError(log);
        try
        {
            action();
        }
        finally
        {
            System.Console.SetError(before);
        }
        return log.ToString();
    }

    public static GameObject At(string path) => Host.Find(path);

    public static string Text(string path) => At(path).GetComponent<TMP_Text>().text;

    public static float Fill(string bar) => At("Canvas/HUD/" + bar + "/Bar/Image").GetComponent<Image>().fillAmount;

    public static GameObject Selected => GameObject.Find("EventSystem").GetComponent<EventSystem>().currentSelectedGameObject;

    public static Player Player => GameObject.Find("Player").GetComponent<Player>();

    // Level1 past its welcome window.
    public static void StartLevel()
    {
        Start("Level1");
        Do("wait 1.2", "click");
    }
}
