using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start program does, on a fresh save, and drives it with typed lines.
/// </summary>
public static class TestScene
{
    private static readonly string SaveFile = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.json");

    public static void Start(int checkpoint = 1)
    {
        EngineLoop.Clear();
        PlayerPrefs.FilePath = SaveFile;
        PlayerPrefs.DeleteAll();
        Restart();
        UserManager.Instance.SetUserCheckPoint(checkpoint);
        UnityEngine.Random.InitState(7);
    }

    /// <summary>
    /// The next start of the program: the save is read back from its file.
    /// </summary>
    public static void Restart()
    {
        EngineLoop.Clear();
        PlayerPrefs.FilePath = SaveFile;
        typeof(UserManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        SceneBuilder.Build();
    }

    public static void Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            Program.Execute(line);
        }
    }

    /// <summary>
    /// Runs the lines and returns what they printed.
    /// </summary>
    public static string Output(params string[] lines)
    {
        var writer = new StringWriter();
        var console = Console.Out;
        Console.SetOut(writer);
        try
        {
            Run(lines);
        }
        finally
        {
            Console.SetOut(console);
        }
        return writer.ToString();
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static ControlBase Unit(string name) => Object.FindObjectsOfType<ControlBase>().FirstOrDefault(unit => unit.name == name);

    public static ControlBase Player => Object.FindObjectOfType<PlayerControl>();

    public static T Get<T>(object target, string field) =>
        (T)target.GetType().GetFieldInHierarchy(field).GetValue(target);

    private static FieldInfo GetFieldInHierarchy(this Type type, string field) =>
        type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? type.BaseType.GetFieldInHierarchy(field);
}
