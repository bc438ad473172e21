// Stands in for Unity's UnityEngine, with its frame loop (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class SerializeField : Attribute;

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z = 0)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    /// <summary>
    /// Prints only x and y; Unity's also prints z.
    /// </summary>
    public override string ToString() => $"({x:F2}, {y:F2})";
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Sin(float f) => MathF.Sin(f);
    public static int RoundToInt(float f) => (int)MathF.Round(f);
}

public static class Time
{
    public static float deltaTime, realtimeSinceStartup;
}

public static class Random
{
    static System.Random random = new();
    public static void InitState(int seed) => random = new(seed);
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Input
{
    public static Vector3 mousePosition;
    public static bool held, heldBefore;
    /// <summary>
    /// The button number is ignored, unlike Unity.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => held && !heldBefore;
    public static bool GetMouseButton(int button) => held;
}

public class GameObject
{
    public static List<GameObject> all = new();
    public string name;
    public Transform transform = new();
    public List<Component> components = new();
    public GameObject(string name = "")
    {
        this.name = name;
        all.Add(this);
    }

    public static GameObject Find(string name) => all.Find(o => o.name == name);

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components.Last();
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;
}

public class Transform
{
    public Vector3 position;
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
}

public record WaitForSeconds(float seconds);

public class Camera : Component
{
    public static Camera main;
    /// <summary>
    /// Main is the last camera made; Unity picks the enabled camera tagged MainCamera.
    /// </summary>
    public Camera() => main = this;
    /// <summary>
    /// Uses a fixed 60 pixels per unit around (400, 300), not Unity's camera projection.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3((p.x - 400) / 60, (p.y - 300) / 60, p.z);
}

public class Material
{
    public Vector2 mainTextureOffset;
    /// <summary>
    /// Ignored here; Unity sets the named scale.
    /// </summary>
    public void SetTextureScale(string name, Vector2 value)
    {
    }
    public void SetTextureOffset(string name, Vector2 value) => mainTextureOffset = value;
}

public class Renderer : Component
{
    public Material material;
}

public enum LineTextureMode
{
    Tile
}

public class LineRenderer : Renderer
{
    public float startWidth, endWidth;
    public LineTextureMode textureMode;
    public bool useWorldSpace;
    public int numPositions;
    Vector3[] positions;
    public void SetPositions(Vector3[] positions) => this.positions = positions;
    public Vector3 GetPosition(int index) => positions[index];
}

public class Collider2D : Component;

public class BoxCollider2D : Collider2D
{
    public Vector2 size;
}

public class EdgeCollider2D : Collider2D
{
    public Vector2[] points;
}

public record AudioClip(string name);

public class AudioSource : Component
{
    public AudioClip clip;
    /// <summary>
    /// Prints the clip name instead of playing it.
    /// </summary>
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("play " + clip.name);
}

public static class Engine
{
    static HashSet<MonoBehaviour> started = new();
    static Dictionary<IEnumerator, float> waiting = new();

    public static void Run(IEnumerator routine)
    {
        waiting.Remove(routine);
        if (routine.MoveNext())
        {
            // Every yield must be a WaitForSeconds here; Unity also accepts null.
            waiting[routine] = Time.realtimeSinceStartup + ((WaitForSeconds)routine.Current).seconds;
        }
    }

    static void Send(List<MonoBehaviour> behaviours, string message, params object[] args) => behaviours.ForEach(b =>
        b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args));

    public static void Frame(float seconds)
    {
        Time.deltaTime = seconds;
        Time.realtimeSinceStartup += seconds;
        List<Component> components = GameObject.all.SelectMany(o => o.components).ToList();
        List<MonoBehaviour> behaviours = components.OfType<MonoBehaviour>().ToList();
        Send(behaviours.FindAll(started.Add), "Start");
        // Any two overlapping boxes trigger each frame; Unity needs a trigger collider and a
        // Rigidbody2D.
        foreach (BoxCollider2D box in components.OfType<BoxCollider2D>())
        {
            Vector3 a = box.transform.position;
            foreach (BoxCollider2D other in components.OfType<BoxCollider2D>().Where(o => o.gameObject != box.gameObject
                && Math.Abs(o.transform.position.x - a.x) < (o.size.x + box.size.x) / 2 && Math.Abs(o.transform.position.y - a.y) < (o.size.y + box.size.y) / 2))
            {
                Send(behaviours.FindAll(b => b.gameObject == box.gameObject), "OnTriggerStay2D", other);
            }
        }
        Send(behaviours, "Update");
        waiting.Keys.Where(r => waiting[r] < Time.realtimeSinceStartup).ToList().ForEach(Run);
        Send(behaviours, "LateUpdate");
        Input.heldBefore = Input.held;
        if (SceneManager.loading != null)
        {
            GameObject.all.Clear();
            SceneManager.scenes[SceneManager.active = SceneManager.loading]();
            SceneManager.loading = null;
        }
    }
}
