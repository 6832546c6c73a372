extern alias App001;
extern alias App004;
extern alias App005;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using JTAppBase;
using JTCore;
using Microsoft.Xna.Framework;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the games as each Program.Main joins them, all on one thread, since MonoGame keeps its GL
/// context on the thread that made it. Games are created once and never disposed (one Game per
/// process at a time).
/// </summary>
static class Games
{
    static readonly BlockingCollection<Action> queue_ = new BlockingCollection<Action>();
    static readonly Dictionary<string, AppCoreBase> games_ = new Dictionary<string, AppCoreBase>();
    public static BackButton back;

    static Games()
    {
        new Thread(() => { foreach (var a in queue_.GetConsumingEnumerable()) a(); }) { IsBackground = true }.Start();
        IsolatedStorageSettings.ApplicationSettings.Clear();
    }

    public static void run(Action a)
    {
        ExceptionDispatchInfo error = null;
        var done = new ManualResetEventSlim();
        queue_.Add(() => { try { a(); } catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); } done.Set(); });
        done.Wait();
        error?.Throw();
    }

    /// <summary>The game's one shared instance, started on its title screen.</summary>
    public static AppCoreBase game(string id)
    {
        if (!games_.TryGetValue(id, out var core))
        {
            games_[id] = core = create(id);
        }
        core.startTitle();
        return core;
    }

    public static AppCoreBase create(string id)
    {
        AppCoreBase core = id switch
        {
            "001" => new App001::JTApp.MyAppCore(),
            "004" => new App004::JTApp.MyAppCore(),
            _ => new App005::JTApp.MyAppCore(),
        };
        core.Content.RootDirectory = AppContext.BaseDirectory.Replace("/tests/bin/", "/" + id + "_JTApp/bin/") + "Content";
        core.Components.Add(new TouchScreen(core));
        core.Components.Add(back = new BackButton(core));
        core.IsFixedTimeStep = false;
        core.RunOneFrame();
        return core;
    }

    /// <summary>MonoGame's internal SDL platform of the game.</summary>
    public static object platform(Game g)
    {
        return typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g);
    }

    /// <summary>One pass of the run loop: SDL's events, then Update and Draw.</summary>
    public static void frame(Game g)
    {
        object platform = Games.platform(g);
        platform.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(platform, null);
        g.Tick();
    }

    /// <summary>Sets the canvas touch info and ticks the scene, as AppCoreBase.Update does.</summary>
    public static void tick(AppCoreBase core, bool down, float x = 0, float y = 0)
    {
        JTTouchInfo t = core.appContext.getCanvas().getTouchInfo();
        t.setDown(down);
        t.setX(x);
        t.setY(y);
        core.currentScene.tick();
    }

    public static void click(AppCoreBase core, float x, float y)
    {
        tick(core, false, x, y);
        tick(core, true, x, y);
        tick(core, false, x, y);
    }

    /// <summary>What the stand-ins wrote to standard output while a ran.</summary>
    public static string output(Action a)
    {
        TextWriter old = Console.Out;
        var w = new StringWriter();
        Console.SetOut(w);
        try { a(); } finally { Console.SetOut(old); }
        return w.ToString();
    }

    /// <summary>The query of the address handed to the browser, checked against its ha signature.</summary>
    public static Dictionary<string, string> browsed(AppCoreBase core, string output, string cmd)
    {
        string url = output.Split("WebBrowserTask: ")[1].Trim();
        Assert.StartsWith(core.appWebUrl + "cmd/" + cmd + "?", url);
        var q = url.Split('?')[1].Split('&').Select(p => p.Split('=')).ToDictionary(p => p[0], p => System.Net.WebUtility.UrlDecode(p[1]));
        string signed = cmd == "jump"
            ? q["gid"] + "," + q["v"] + ",ht" + q["htid"] + ",ar" + q["arid"] + "," + q["dt"] + "," + core.appWebSecretKey + "," + q["tgt"] + (q.ContainsKey("lid") ? "," + q["lid"] : "")
            : q["gid"] + "," + q["v"] + "," + q["lid"] + ",ht" + q["htid"] + ",ar" + q["arid"] + "," + q["dt"] + "," + core.appWebSecretKey + "," + q["sc"];
        Assert.Equal(JTAppUtil.calcCrc32(signed + ",tt3").ToString(), q["ha"]);
        Assert.Equal(JTAppUtil.bytesToHexString(core.arid_), q["arid"]);
        return q;
    }

    /// <summary>The text on each button of a scene, in the order they were added.</summary>
    public static string[] labels(PlatformSceneBase scene)
    {
        var buttons = (JTArrayList<JTButton>)typeof(PlatformSceneBase).GetField("buttons_", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(scene);
        FieldInfo label = typeof(JTButton).GetField("textLabel_", BindingFlags.NonPublic | BindingFlags.Instance);
        FieldInfo text = typeof(JTTextLabel).GetField("text_", BindingFlags.NonPublic | BindingFlags.Instance);
        return Enumerable.Range(0, buttons.size()).Select(i => label.GetValue(buttons.get(i)))
            .Select(l => l == null ? null : (string)text.GetValue(l)).ToArray();
    }
}
