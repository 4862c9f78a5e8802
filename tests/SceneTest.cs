using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as a player would: the title scene on a fresh stand-in scene, with
/// its own data folder, after one frame. What the stand-ins print is kept in Output.
/// </summary>
public abstract class SceneTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();
    protected readonly string dataPath = Directory.CreateTempSubdirectory().FullName;

    protected SceneTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        Console.SetOut(output);
        Restart();
    }

    /// <summary>
    /// Quits and starts again on the same data folder, as a new process would, with a save file
    /// written in between when one is given.
    /// </summary>
    protected void Restart(string saveFile = null, string json = null)
    {
        Host.Reset();
        foreach (FieldInfo field in typeof(ZoneSelect).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly))
        {
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        if (saveFile != null)
            File.WriteAllText(Path.Combine(dataPath, saveFile), json);
        TitleScene.Build();
        Host.Step();
        TakeOutput();
    }

    public void Dispose()
    {
        Host.Reset();
        Console.SetOut(console);
        Directory.Delete(dataPath, true);
    }

    /// <summary>
    /// What was printed since the last call.
    /// </summary>
    protected string TakeOutput()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static void Press(params string[] names)
    {
        foreach (string name in names)
            Assert.Equal("Pressed " + name + ".", Commands.Press(name));
    }

    protected static GameObject Find(string name)
    {
        return Host.Objects.First(o => o.name == name);
    }

    protected static string TextOf(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static Player Player
    {
        get { return Singleton<Player>.Instance; }
    }

    protected static Goals Goals
    {
        get { return Singleton<Goals>.Instance; }
    }

    protected static ZoneSelect ZoneSelect
    {
        get { return Singleton<ZoneSelect>.Instance; }
    }

    protected static void Add(Statistic statistic, int amount)
    {
        Singleton<Statistics>.Instance.AddToStatistic(statistic, amount);
    }

    protected static string PlayerSave(int level, ZoneID zone = ZoneID.Tutorial)
    {
        return "{\"level\":" + level + ",\"orbFragments\":0,\"hasReviewed\":false,\"unlockedZone\":" + (int)zone + "}";
    }
}
