using System;
using System.Text;
using UnityEngine;

// Starts the game: builds the scene, runs it, then reads one action a line until the input ends or the game quits.
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        var scene = new Scene();
        scene.Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            if (line.Trim() != "") scene.Act(line.Trim());
    }
}
