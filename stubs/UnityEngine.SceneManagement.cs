// Stands in for Unity's UnityEngine.SceneManagement.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public record struct Scene(string name);

public static class SceneManager
{
    /// <summary>
    /// Unity has no such map of builders.
    /// </summary>
    public static Dictionary<string, Action> scenes = new();
    public static string active, loading;
    public static void LoadScene(string sceneName) => loading = sceneName;
    public static Scene GetActiveScene() => new(active);
}
