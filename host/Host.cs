// The start: builds the scenes and feeds mouse and clicks from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Maps each clickable object's name to the method that a click calls on that object's first
/// script. A click finds only active objects whose names are keys here.
/// </summary>
public static class Host
{
    static Dictionary<string, string> buttons = new() { ["start"] = "GameStart", ["message"] = "isOpen" };

    /// <summary>
    /// The tag always equals the name. Only objects made with a collider take part in the Engine's
    /// trigger checks.
    /// </summary>
    static GameObject Make(string name, bool collider, params Type[] scripts)
    {
        var o = new GameObject(name, scripts);
        o.tag = name;
        if (collider) o.collider = new Collider2D { gameObject = o };
        return o;
    }

    /// <summary>
    /// Engine.Load adds only the returned objects. The four heart objects are not returned, so they
    /// are reachable only through the gameManager fields and never get Awake, Update or trigger
    /// calls themselves.
    /// </summary>
    static GameObject[] MainScene()
    {
        var manager = Make("gameManager", false, typeof(gameManager));
        // scripts[0] is the gameManager because it is the only script type passed to Make.
        var game = (gameManager)manager.scripts[0];
        game.heart = Make("heart", true, typeof(heart));
        game.brk_heart = Make("brk_heart", true, typeof(brk_heart));
        game.hf_heart = Make("hf_heart", true, typeof(hf_heart));
        game.hf_heart2 = Make("hf_heart2", true, typeof(hf_heart2));
        game.Player = Make("Player", true, typeof(PlayerController));
        game.last = Make("last", false);
        game.MessageBox = Make("MessageBox", false);
        // Both objects start hidden. Do lists only active objects, so they appear in its output
        // once something activates them.
        game.last.SetActive(false);
        game.MessageBox.SetActive(false);
        return new[] { manager, game.Player, Make("Mascot", false, typeof(Mascot)), game.last, game.MessageBox, Make("message", false, typeof(MessageTrigger)) };
    }

    public static void Setup()
    {
        Engine.scenes["TitleScene"] = () => new[] { Make("start", false, typeof(startTxt)) };
        Engine.scenes["MainScene"] = MainScene;
        // timeScale is static and Engine.Frame multiplies deltaTime by it, so a run left at 0
        // would otherwise freeze every later frame.
        Time.timeScale = 1f;
        SceneManager.LoadScene("TitleScene");
    }

    public static string Do(string line)
    {
        // The button lookup runs for every command and matches only the last word.
        var words = line.Split(' ');
        var button = Engine.objects.Find(o => o.activeSelf && o.name == words[^1] && buttons.ContainsKey(o.name));
        // The screen x is fixed at 800, which the Camera mapping turns into world x 0. For
        // example, "mouse 600" gives world y 600 / 20 - 22.5 = 7.5.
        if (words[0] == "mouse" && float.TryParse(words[^1], out float y)) Input.mousePosition = new Vector3(800, y, 0);
        else if (words[0] == "frames" && int.TryParse(words[^1], out int n)) while (n-- > 0) Engine.Frame(1 / 60f);
        else if (words[0] == "click" && button != null) button.scripts[0].Call(buttons[button.name]);
        else return "unknown command or button: " + line;
        // The result is the scene name, the timeScale, then each active object as name(x,y)
        // rounded to two decimals, so two equal results mean nothing visible changed.
        return Engine.scene + " " + Time.timeScale + string.Concat(Engine.objects.Where(o => o.activeSelf).Select(o => $" {o.name}({o.transform.position.x:0.##},{o.transform.position.y:0.##})"));
    }

    public static void Main()
    {
        Setup();
        // Reads commands until end of input and prints one result line per command.
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Do(line));
    }
}
