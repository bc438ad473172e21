/*
 * Runs the game headless from standard input: Main loads the "Main" scene, then steps frames for
 * each line and prints a state line. Load registers Build as that scene's builder, and
 * Engine.Frame calls it at the end of the zero-length frame. Play turns a line into mouse input
 * and 1/60 s frames, and State finds objects by the names Build gives them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Game
{
    public static void Main()
    {
        Load();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Play(line);
            Console.WriteLine(State());
        }
    }

    public static void Load()
    {
        SceneManager.scenes["Main"] = Build;
        SceneManager.LoadScene("Main");
        // Build runs at the end of this frame, so its objects first get Start in the first frame
        // that Play steps.
        Engine.Frame(0);
    }

    public static void Play(string line)
    {
        // Example: "60 400 360 0" steps 60 frames with the mouse at (400, 360) and the button up.
        string[] input = line.Split(' ');
        Input.mousePosition = new(float.Parse(input[1]), float.Parse(input[2]));
        // Only "1" holds the button; GetMouseButtonDown is true just in the first frame of a held
        // line that follows a released one.
        Input.held = input[3] == "1";
        for (int i = 0; i < int.Parse(input[0]); i++)
        {
            Engine.Frame(1f / 60);
        }
    }

    /// <summary>
    /// Positions print as (x, y) to two decimals; each line renderer prints its position count, a
    /// slash, then its edge collider's point count, which is empty if it has none.
    /// </summary>
    public static string State() => $"ship {At("Ship")} camera {At("Main Camera")} dragon {At("Dragon")} square {At("Square")} life {Get<Text>("Life").text}"
        + $" timer {Get<Text>("Timer").text} background {Get<Renderer>("Background").material.mainTextureOffset.x:F4} lines "
        + string.Join(" ", Lines().Select(l => l.numPositions + "/" + l.gameObject.GetComponent<EdgeCollider2D>()?.points.Length));

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static Vector3 At(string name) => GameObject.Find(name).transform.position;

    public static LineRenderer[] Lines() => GameObject.all.SelectMany(o => o.components.OfType<LineRenderer>()).ToArray();

    public static void Build()
    {
        GameObject ship = Box("Ship", 0);
        collideDetection detection = ship.AddComponent<collideDetection>();
        detection.xSpeed = 0.1f;
        detection.lifeText = new("Life");
        detection.lifeText.AddComponent<Text>().text = "100%";
        GameObject camera = detection.cameraShake = new("Main Camera");
        camera.transform.position = new(-5, 0, -1);
        camera.AddComponent<Camera>();
        camera.AddComponent<cameraFollow>().ship = ship;
        camera.AddComponent<CameraShake>();
        detection.chino = ship.AddComponent<AudioSource>();
        detection.chino.clip = new("chino");
        detection.dragon = ship.AddComponent<AudioSource>();
        detection.dragon.clip = new("dragon");
        detection.terremoto = ship.AddComponent<AudioSource>();
        detection.terremoto.clip = new("terremoto");
        GameObject dragon = new("Dragon");
        dragon.transform.position = new(5, 0);
        dragon.AddComponent<SquareMovement>();
        drawLineSquare trail = dragon.AddComponent<drawLineSquare>();
        trail.dragon = new();
        trail.circleShip = ship;
        trail.squareCollider = Box("Square", 100);
        trail.squareCollider1 = Box("Square1", 100);
        trail.squareCollider2 = Box("Square2", 100);
        GameObject background = new("Background");
        background.AddComponent<Renderer>().material = new();
        background.AddComponent<backgroundMove>().speed = 0.1f;
        GameObject time = new("Timer");
        time.AddComponent<Text>();
        time.AddComponent<timer>();
        new GameObject("Pen").AddComponent<drawLine>();
    }

    static GameObject Box(string name, float y)
    {
        GameObject box = new(name);
        box.transform.position = new(0, y);
        // Two boxes overlap when their centres are under 0.5 apart on both axes, so the squares at
        // y 100 start clear of the ship at y 0.
        box.AddComponent<BoxCollider2D>().size = new(0.5f, 0.5f);
        return box;
    }
}
