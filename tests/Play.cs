/*
 * Sets up and drives one run of the example per test: a temporary folder, an optional JSON save
 * file in it, and Example.Start pointed at that folder. Tests then send input lines through Do,
 * step frames with Until, and read the scene through the static Find, Count, Text and Sprite
 * helpers. Dispose removes the folder and everything in it.
 */
using System;
using System.IO;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// starts the example in a folder of its own, with a save file where a test needs one
public class Play : IDisposable
{
    public readonly string Folder = Directory.CreateTempSubdirectory("zin").FullName;

    public Play(int spoint = 0, params int[] searches)
    {
        // A save is written only when search points or searches are asked for; otherwise the
        // example starts with no save file.
        if (spoint > 0 || searches.Length > 0) WriteSave(spoint, 0, 0, searches);
        Example.Start(1, Folder);
    }

    public void WriteSave(int spoint, int getS, int gunlook, params int[] searches)
    {
        // Each listed search index is set to 1 in the 30-entry Search array, so an index of 30 or
        // more throws before anything is written.
        int[] s = new int[30];
        foreach (int n in searches) s[n] = 1;
        File.WriteAllText(SaveFile, JsonSerializer.Serialize(new { Search = s, SPointMAX = spoint, SPoint = spoint, NowSCost = 10, Gunlook = gunlook, GetS = getS, BGMv = 1f, SEv = 1f, VOICEv = 1f }));
    }

    public string SaveFile { get { return Path.Combine(Folder, "ZinSaveFile.es3"); } }

    /// <summary>
    /// Looked up on every read, so it returns the GameSystem of whatever scene is loaded now.
    /// </summary>
    public GameSystem gs { get { return GameObject.Find("GameSystem").GetComponent<GameSystem>(); } }

    public bool Do(params string[] lines)
    {
        bool on = true;
        // Every line runs, but only the result of the last one is returned; with no lines the
        // result is true.
        foreach (string line in lines) on = Example.Do(line);
        return on;
    }

    // runs frames until the condition holds, for at most the given seconds
    public void Until(Func<bool> done, float seconds)
    {
        // Each step waits 0.017 s, so 1.1 seconds allows 66 steps; the final assert fails if the
        // condition still doesn't hold.
        for (int i = 0; i < seconds * 60 && !done(); i++) Do("wait 0.017");
        Assert.True(done());
    }

    // from the title into the game, with mana regeneration stopped where a test counts mana
    public void StartGame(bool regen = true)
    {
        Do("press TB0", "wait 2.1");
        Assert.Equal("SampleScene", Engine.Scene);
        if (!regen) gs.setManaK(1000);
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    public static int Count(string name)
    {
        return Engine.Roots().FindAll(go => go.name == name).Count;
    }

    public static string Text(string path)
    {
        Transform t = null;
        // Only the first path segment is searched scene-wide; each later segment is a child of the
        // one before.
        foreach (string n in path.Split('/')) t = t == null ? GameObject.Find(n).transform : t.Find(n);
        return t.GetComponent<Text>().text;
    }

    public static string Sprite(string name)
    {
        Sprite s = GameObject.Find(name).GetComponent<SpriteRenderer>().sprite;
        return s == null ? "none" : s.name;
    }

    public void Dispose()
    {
        Directory.Delete(Folder, true);
    }
}
