using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from fresh state: the scripts' and the engine's statics, PlayerPrefs and a new
/// game server, then the example's scene after its first frame. A script exception fails the test.
/// </summary>
public abstract class Table : IDisposable
{
    static (FieldInfo, object)[] initial;
    static string firstUrl;
    protected readonly GameServer.Server server;

    protected Table()
    {
        server = GameServer.Server.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.url);
        initial ??= typeof(CardDistribution).Assembly.GetTypes()
            .Where(t => !t.IsGenericTypeDefinition && !t.IsDefined(typeof(CompilerGeneratedAttribute)))
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly)
            .Select(f => (f, f.GetValue(null))).ToArray();
        firstUrl ??= server.url;
        // The first values are the statics' initial ones; the collections among them start empty, and
        // the addresses built from the first server's now name this test's server.
        foreach ((FieldInfo field, object value) in initial)
            field.SetValue(null, value is Array a ? a.Clone() : value is ICollection ? Activator.CreateInstance(value.GetType())
                : value is string url && url.StartsWith(firstUrl) ? server.url + url.Substring(firstUrl.Length) : value);
        PlayerLoop.output = null;
        Console.SetError(TextWriter.Null);
        Scene.Build();
        PlayerLoop.RunFrame();
    }

    public void Dispose()
    {
        server.Stop();
        Assert.Empty(PlayerLoop.errors);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Commands.Execute(command);
    }

    protected static T Get<T>() where T : MonoBehaviour { return Scene.Get<T>(); }

    /// <summary>The fields of the requests the server got for that action, oldest first.</summary>
    protected NameValueCollection[] Requests(string action)
    {
        lock (server)
            return server.requests.Where(r => r.Key == action).Select(r => r.Value).ToArray();
    }

    /// <summary>Another player's device posting to the server.</summary>
    protected string Post(string action, string fields)
    {
        using var client = new HttpClient();
        var body = new StringContent(fields, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded");
        return client.PostAsync(server.url + action + "&", body).Result.Content.ReadAsStringAsync().Result;
    }

    protected static void SignIn(string name = "Alice")
    {
        Run("set GuestUserLogin.name " + name, "click GuestUserLogin.gustUserLogin");
    }

    /// <summary>Alice (guest1) sits at table 1 with vir1, and the cards are dealt.</summary>
    protected static void PlayNow()
    {
        SignIn();
        Run("click PlayNow.playNow normal", "wait 4");
    }

    protected static string Push(int type, string fields) { return "push {\"notification_type\":" + type + "," + fields + "}"; }

    protected static string Seating(string players)
    {
        string[] ids = players.Split(',');
        return "\"table_id\":\"1\",\"no_of_player\":" + ids.Count(i => i != "0") + ",\"player_list\":[\"" + string.Join("\",\"", ids) + "\"]";
    }

    /// <summary>Push 4: boot collected, cards dealt, first turn to Alice.</summary>
    protected static void Deal(string players = "guest1,vir1,0,0,0")
    {
        Run(Push(4, Seating(players) + ",\"current_chance\":\"guest1\",\"status\":\"Blind\",\"current_rs\":10,\"table_value\":20"), "wait 5");
    }
}
