using System;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as the host does (GameHost with the data file), on saved data of its own, and plays frames.
/// </summary>
public static class Play
{
    /// <summary>
    /// A new player: empty saved data and server files in a new folder, the channel SDK stand-in back to its defaults.
    /// With toMenu the frames run until the menu is shown.
    /// </summary>
    public static void Start(bool toMenu = true)
    {
        string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        ChannelSdk.NetworkConnected = true;
        ChannelSdk.PayAnswer = false;
        ChannelSdk.SignInAnswer = "0";
        ChannelSdk.Calls.Clear();
        Restart(Path.Combine(folder, "PlayerPrefs.json"), toMenu);
    }

    /// <summary>
    /// The next run of the program on the same saved data.
    /// </summary>
    public static void Restart(string prefsFile = null, bool toMenu = true)
    {
        EngineHost.Reset();
        // A new process: what the game clears when it ends (a race left unfinished) is clear again.
        GameData.Clear();
        PlayerPrefs.FilePath = prefsFile ?? PlayerPrefs.FilePath;
        MenuUIManager.isLoadUIFinished = false;
        GameHost.Start();
        if (toMenu)
        {
            Frames(100, () => MenuUIManager.isLoadUIFinished);
            Assert.True(MenuUIManager.isLoadUIFinished, "the menu did not show");
        }
    }

    /// <summary>
    /// Runs frames until the condition holds, at most n.
    /// </summary>
    public static void Frames(int n, Func<bool> until = null)
    {
        for (int i = 0; i < n && (until == null || !until()); i++)
        {
            EngineHost.Frame();
        }
    }

    public static GameObject Find(string path)
    {
        GameObject go = EngineHost.FindPath(path);
        Assert.True(go != null, "no object " + path);
        return go;
    }

    public static T Get<T>(string path) where T : Component
    {
        return Find(path).GetComponent<T>();
    }

    /// <summary>
    /// A typed line as the start program takes it; fails when the program answers that it could not do it.
    /// </summary>
    public static void Line(string line)
    {
        string answer = GameHost.Run(line);
        Assert.True(string.IsNullOrEmpty(answer), answer);
    }

    public static bool Shown(string path)
    {
        return Find(path).activeInHierarchy;
    }

    /// <summary>
    /// Changes the game server's saved file, as other players or the server's staff would.
    /// </summary>
    public static void Server(Action<JObject> change)
    {
        string file = Path.Combine(Path.GetDirectoryName(PlayerPrefs.FilePath), "GameServer.json");
        JObject db = JObject.Parse(File.ReadAllText(file));
        change(db);
        File.WriteAllText(file, db.ToString());
    }
}
