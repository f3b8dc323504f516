// The host's part: starts the game in Menu and runs it on the commands typed on standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;

/// <summary>
/// Runs the game as a text console: Main feeds each line from standard input to Execute, which
/// drives GameLoop and inspects or changes the scene's UI objects by path, and the result is
/// printed.
/// </summary>
public static class Host
{
    /// <summary>
    /// The object that last received pointer-enter from Point; the next Point sends it pointer-exit
    /// first, and Start clears it so no exit goes to an object of an earlier scene.
    /// </summary>
    static GameObject pointed;

    /// <summary>
    /// Stops when GameLoop.quit is set or input ends; commands that return an empty string print
    /// nothing.
    /// </summary>
    public static void Main()
    {
        Start("Menu");
        string line;
        while (!GameLoop.quit && (line = Console.ReadLine()) != null)
        {
            string shown = Execute(line);
            if (shown != "") Console.WriteLine(shown);
        }
    }

    /// <summary>
    /// Reset comes before Register so the scene table and screen resolutions are filled anew, then
    /// the named scene is built and GameLoop.Frame runs once before any command is read.
    /// </summary>
    public static void Start(string scene)
    {
        GameLoop.Reset();
        Scenes.Register();
        pointed = null;
        GameLoop.Build(scene);
        GameLoop.Frame();
    }

    // A root object's name, then child names, joined by '/'.
    public static GameObject Find(string path)
    {
        // For "Canvas/HUD/Level" the first name is matched among the roots (the first match wins)
        // and each further name is looked up under the previous one; any missing step leaves found
        // null and ends in the ArgumentException, which Execute prints as an error.
        string[] names = path.Split('/');
        Transform found = GameLoop.Roots().FirstOrDefault(go => go.name == names[0])?.transform;
        foreach (string name in names.Skip(1))
        {
            found = found?.Find(name);
        }
        return found?.gameObject ?? throw new ArgumentException("no object at " + path);
    }

    /// <summary>
    /// Relies on a root object named EventSystem; without one this throws NullReferenceException,
    /// which Execute turns into an error line.
    /// </summary>
    static EventSystem Events() => GameObject.Find("EventSystem").GetComponent<EventSystem>();

    // Runs one command; returns what it prints.
    public static string Execute(string line)
    {
        // Splits at the first space only: "hold W+LeftShift 0.5" gives the command "hold" and rest
        // "W+LeftShift 0.5".
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "wait":
                    // Invariant culture, so "0.5" parses the same whatever the machine's locale.
                    GameLoop.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                    return "";
                case "hold":
                case "press":
                    string[] parts = rest.Split(' ');
                    // Keys are KeyCode names joined by '+'; an unknown name makes Enum.Parse throw
                    // ArgumentException.
                    var keys = parts[0].Split('+').Select(key => Enum.Parse<KeyCode>(key)).ToList();
                    // "press" holds the keys for one frame; "hold" needs a seconds value, and
                    // without it parts[1] throws IndexOutOfRangeException; the keys are released
                    // afterwards in both cases.
                    float seconds = words[0] == "press" ? 0 : float.Parse(parts[1], CultureInfo.InvariantCulture);
                    keys.ForEach(Input.Hold);
                    if (words[0] == "press") GameLoop.Frame();
                    else GameLoop.Run(seconds);
                    keys.ForEach(Input.Release);
                    return "";
                case "point":
                    Point(Find(rest));
                    return "";
                case "click":
                    // With no path, the EventSystem's selected object is clicked.
                    GameObject target = rest == "" ? Events().currentSelectedGameObject : Find(rest);
                    Button button = target?.GetComponent<Button>() ?? throw new ArgumentException("no button to click");
                    // A button that is not interactable or not active is skipped silently,
                    // returning no error.
                    if (button.interactable && target.activeInHierarchy) button.onClick.Invoke();
                    return "";
                case "type":
                    string[] typed = rest.Split(' ', 2);
                    // The text is everything after the path, spaces included; with no text the
                    // field is emptied.
                    Find(typed[0]).GetComponent<TMP_InputField>().text = typed.Length > 1 ? typed[1] : "";
                    return "";
                case "set":
                    string[] set = rest.Split(' ');
                    Set(Find(set[0]), set[1]);
                    return "";
                case "show":
                    var output = new StringWriter();
                    // With no path every root is shown under its own name; with a path only that
                    // object, using the path as written so the printed paths work in Find.
                    foreach (GameObject go in rest == "" ? GameLoop.Roots().ToList() : new() { Find(rest) })
                    {
                        Show(go, rest == "" ? go.name : rest, output);
                    }
                    return output.ToString().TrimEnd();
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException)
        {
            // Only these four exception types become "error:" lines; any other type leaves
            // Execute.
            return "error: " + e.Message;
        }
    }

    /// <summary>
    /// One PointerEventData with pointerEnter set to the new object serves both the exit and the
    /// enter calls; pointing at the same object twice sends it exit and then enter.
    /// </summary>
    static void Point(GameObject go)
    {
        var data = new PointerEventData(Events()) { pointerEnter = go };
        if (pointed != null)
        {
            foreach (IPointerExitHandler handler in pointed.GetComponents<IPointerExitHandler>()) handler.OnPointerExit(data);
        }
        pointed = go;
        foreach (IPointerEnterHandler handler in go.GetComponents<IPointerEnterHandler>()) handler.OnPointerEnter(data);
    }

    /// <summary>
    /// The first matching component decides: slider, then toggle, then dropdown. Toggle takes "on",
    /// "true" or "1" as on and anything else as off; the dropdown index uses int.Parse with the
    /// current culture.
    /// </summary>
    static void Set(GameObject go, string value)
    {
        if (go.GetComponent<Slider>() is Slider slider) slider.value = float.Parse(value, CultureInfo.InvariantCulture);
        else if (go.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = value == "on" || value == "true" || value == "1";
        else if (go.GetComponent<TMP_Dropdown>() is TMP_Dropdown dropdown) dropdown.value = int.Parse(value);
        else throw new ArgumentException("nothing to set at " + go.name);
    }

    // Each active object's path and position, and what its UI shows.
    static void Show(GameObject go, string path, TextWriter output)
    {
        // An inactive object is skipped together with its whole subtree.
        if (!go.activeInHierarchy) return;
        string line = path + " " + go.transform.position;
        // Alpha is printed only when below 1, with two decimals.
        if (go.GetComponent<TMP_Text>() is TMP_Text text) line += " text \"" + text.text + "\"" + (text.alpha < 1 ? " alpha " + text.alpha.ToString("0.00") : "");
        if (go.GetComponent<Image>() is Image image) line += " image " + image.color + " fill " + image.fillAmount.ToString("0.00") + " sprite " + image.sprite?.name;
        if (go.GetComponent<Button>() is Button button) line += button.interactable ? " button" : " button not interactable";
        if (go.GetComponent<Toggle>() is Toggle toggle) line += " toggle " + (toggle.isOn ? "on" : "off");
        if (go.GetComponent<Slider>() is Slider slider) line += " slider " + slider.value;
        if (go.GetComponent<TMP_Dropdown>() is TMP_Dropdown dropdown) line += " dropdown " + dropdown.value + " [" + string.Join(", ", dropdown.options.Select(o => o.text)) + "]";
        if (go.GetComponent<TMP_InputField>() is TMP_InputField input) line += " input \"" + input.text + "\"";
        if (GameObject.Find("EventSystem")?.GetComponent<EventSystem>().currentSelectedGameObject == go) line += " <selected>";
        output.WriteLine(line);
        // Children are printed in index order, each path extended by "/" and the child's name, so
        // "Canvas/HUD" lists "Canvas/HUD/Level" and so on.
        foreach (Transform child in Enumerable.Range(0, go.transform.childCount).Select(go.transform.GetChild).ToList())
        {
            Show(child.gameObject, path + "/" + child.gameObject.name, output);
        }
    }
}
