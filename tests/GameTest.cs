/*
 * Gives each test a clean start and a captured console: the constructor wipes PlayerPrefs and
 * redirects Console output, and Dispose restores it. Launch builds and starts a new scene, Act
 * presses buttons or keys by name, and the helpers read an object's active flag, button, text and
 * sprite.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

// A launch of the game through the example's scene, with what it prints captured.
public abstract class GameTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();
    protected Scene scene;

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    public void Dispose() { Console.SetOut(console); }

    protected void Launch()
    {
        scene = new Scene();
        scene.Start();
    }

    protected void Act(params string[] actions)
    {
        foreach (var action in actions) scene.Act(action);
    }

    // Clears what was printed so far and returns it.
    protected string Printed()
    {
        string text = output.ToString();
        // Clearing lets each check see only what was printed since the previous call.
        output.GetStringBuilder().Clear();
        return text;
    }

    protected int Count(string text, string pattern) => Regex.Matches(text, Regex.Escape(pattern)).Count;
    protected bool Shown(string name) => scene[name].activeSelf;
    protected bool Clickable(string name) => Shown(name) && scene[name].GetComponent<Button>().enabled;
    protected string Text(string name) => scene[name].GetComponent<Text>().text;
    protected string Sprite(string name) => scene[name].GetComponent<Image>().sprite?.name;
    protected string[] ShownOf(params string[] names) => names.Where(Shown).ToArray();
}
