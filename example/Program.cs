// The host's part: loads a scene and feeds it commands from standard input, one a line, each
// followed by one frame (see README.md). End of input quits.
using System;
using System.Globalization;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        // With no argument the MainMenu scene is loaded; otherwise the first argument names one of
        // the scenes Scenes.Register gave the host.
        Host.Load(args.Length > 0 ? args[0] : "MainMenu");
        // One frame runs before any input is read, so the loaded scene has had a frame before the
        // first command acts on it.
        Host.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Lines that are blank after trimming are skipped and cost no frame; all other lines
            // are passed on trimmed.
            if (line.Trim().Length > 0) Run(line.Trim());
        }
        Host.Quit();
    }

    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        // In Unity, GameObject.Find returns only active objects, so inactive ones, such as
        // children of the hidden Prefabs object, are looked up in Scenes.Built instead; a null
        // stored entry still ends in the message.
        if (go == null && Scenes.Built.TryGetValue(name, out GameObject built) && built != null) go = built;
        if (go == null) Console.WriteLine("No object named " + name);
        return go;
    }

    /// <summary>Runs one command and then one frame (key runs its own frame, wait its seconds).</summary>
    public static void Run(string line)
    {
        // Splits into at most three parts and the third keeps its spaces: "GameMain SelectGun 3"
        // gives the object, the method and the text "3", and "slider DistanceSlider 0.25" gives
        // the text "0.25".
        string[] words = line.Split(' ', 3);
        string text = words.Length > 2 ? words[2] : null;
        GameObject go;
        switch (words[0])
        {
            // Both key and wait return before the Host.Frame at the end, so they add no further
            // frame.
            case "key":
                Host.Press(Enum.Parse<KeyCode>(words[1]));
                return;
            case "wait":
                Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "press":
                // A new PointerEventData with default fields is passed; PhotoEff's handler does
                // not read it.
                if ((go = Find(words[1])) != null) go.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
                break;
            case "release":
                if ((go = Find(words[1])) != null) go.GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
                break;
            case "slider":
                // The invariant culture makes '.' the decimal point whatever the machine's
                // culture.
                if ((go = Find(words[1])) != null) go.GetComponent<Slider>().value = float.Parse(text, CultureInfo.InvariantCulture);
                break;
            case "show":
                if ((go = Find(words[1])) != null) Console.WriteLine(Describe(go));
                break;
            default:
                // A lone unknown word prints the help; otherwise the first word names an object
                // and the second a method reached through SendMessage, so "GameMain SelectGun 3"
                // calls SelectGun(3).
                if (words.Length < 2) Console.WriteLine("Commands: <object> <method> [value], press, release, key, slider, wait, show");
                else if ((go = Find(words[0])) != null) go.SendMessage(words[1], Argument(text));
                break;
        }
        Host.Frame();
    }

    /// <summary>
    /// Tried in the order bool, int, float, text: "true" gives a bool, "3" the int 3 rather than
    /// 3f, "0.5" a float, and anything else the text itself; with no third word the argument is
    /// null.
    /// </summary>
    static object Argument(string text)
    {
        if (text == null) return null;
        if (bool.TryParse(text, out bool b)) return b;
        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
        return text;
    }

    /// <summary>
    /// Builds one line from the name, the active state and the transform, then adds a field for
    /// each Text, Image, Slider or Camera found on the object.
    /// </summary>
    public static string Describe(GameObject go)
    {
        Transform t = go.transform;
        string line = go.name + " active=" + go.activeInHierarchy + " position=" + t.position + " euler=" + t.eulerAngles + " scale=" + t.localScale;
        if (go.GetComponent<Text>() is Text label) line += " text=\"" + label.text + "\"";
        if (go.GetComponent<Image>() is Image image) line += " sprite=" + (image.sprite == null ? "none" : image.sprite.name + " " + image.sprite.rect.width + "x" + image.sprite.rect.height);
        if (go.GetComponent<Slider>() is Slider slider) line += " value=" + slider.value.ToString(CultureInfo.InvariantCulture);
        if (go.GetComponent<Camera>() is Camera camera) line += " orthographic=" + camera.orthographic + " size=" + camera.orthographicSize.ToString(CultureInfo.InvariantCulture);
        return line;
    }
}
