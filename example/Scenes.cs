/*
 * Builds each scene the way a saved scene would hold it: GameObjects with the scripts attached and
 * their public fields set. Menu, Shop and Lobby end with one Engine.Step so Start runs, while
 * Runner leaves that first frame to its caller. Every scene method first calls Load, which empties
 * the scene and the log, so objects and log lines last only until the next scene is built;
 * PlayerPrefs, Time and Photon rooms carry over. Fill gives each field left null a placeholder
 * named after it, and On reads back which GameObject fields are active. Move and Play then drive a
 * built Runner scene frame by frame.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;

// The editor's part: each scene's objects and public fields, built from the real scripts.
public static class Scenes
{
    public const float Frame = 0.1f;
    /// <summary>
    /// Port 0 lets the system pick a free port; this listener is static and never stopped, so the
    /// listening case keeps a port that accepts connections.
    /// </summary>
    static readonly TcpListener listener = new(IPAddress.Loopback, 0);

    public static (Connections, LVLConnections) Menu(bool online)
    {
        Load();
        var connections = Fill(new GameObject("Connections").AddComponent<Connections>());
        var lvlConnections = Fill(new GameObject("LVLConnections").AddComponent<LVLConnections>());
        connections.Adres = lvlConnections.Adres = "127.0.0.1";
        connections.Port = lvlConnections.Port = Port(online);
        new GameObject("BannerReklam").AddComponent<BannerReklam>();
        Engine.Step(Frame);
        return (connections, lvlConnections);
    }

    public static Mesafe Runner()
    {
        Load();
        var player = Body("Player", "Player");
        var mesafe = player.AddComponent<Mesafe>();
        mesafe.other = new GameObject("StartPoint").transform;
        mesafe.Hodor = Body("Hodor", "Untagged");
        // Hodor is switched off before its scripts are added, so AddComponent's wake-up is skipped
        // and HodorMove gets no Awake or Start until something activates it.
        mesafe.Hodor.SetActive(false);
        mesafe.Hodor.AddComponent<Rigidbody2D>();
        mesafe.Hodor.AddComponent<HodorMove>().Speed = -20f;
        // Fill runs after the fields set above, so only the ones still null get placeholder
        // objects.
        Fill(mesafe);
        new GameObject("metre_text").AddComponent<GUIText>();
        new GameObject("MetreSayaci").AddComponent<MetreSayaci>().rocketAttack = mesafe.rocketAttack;
        player.AddComponent<BGSpawnScript>().obj = new[] { Prefab("Background", typeof(SpriteRenderer)) };
        player.AddComponent<Floor_spawn_script>().obj = new[] { Prefab("Floor") };
        var cevherSpawn = new GameObject("CevherSpawn").AddComponent<CevherSpawn>();
        cevherSpawn.Meteor = Prefab("Meteor", typeof(Collider2D));
        cevherSpawn.spawnPoints = new[] { Point("MeteorPoint1", 40f), Point("MeteorPoint2", 80f) };
        cevherSpawn.spawnMin = 2f;
        cevherSpawn.spawnMax = 4f;
        new GameObject("Destroyer").AddComponent<Destroyer>();
        Body("Gold", "Gold").AddComponent<AltinSound>();
        Body("MagnetPickup", "Magnet");
        Body("NosPickup", "Nos");
        var mainEventLog = new GameObject("MainEventLog") { tag = "MainEventLog" }.AddComponent<MainEventsLog>();
        mainEventLog.altinHud = Fill(new GameObject("ALtinHud").AddComponent<ALtinHud>());
        mainEventLog.GetComponent<AudioSource>().clip = new AudioClip { name = "altin" };
        new GameObject("AdmobReq").AddComponent<AdmobReq>();
        // Label builds the chain Camera, Canvas, Score, TabloMesafe with a Text on the last, so
        // GameObject.Find with this path finds that text.
        Label("Camera/Canvas/Score/TabloMesafe");
        Label("Camera/Canvas/MaxScore/MaxMesafe");
        return mesafe;
    }

    // The player runs right to x (standing for the player's control), one frame at a time.
    public static void Move(Mesafe mesafe, float x)
    {
        // Each frame moves the player up to 10 units, clamped at x: from 0 to 75 it takes 8
        // frames, ending at 10, 20, ..., 70, 75. An x at or behind the player runs no frame at
        // all.
        for (var p = mesafe.transform; p.position.x < x; Engine.Step(Frame))
            p.position = new Vector3(Math.Min(p.position.x + 10f, x), 0f, 0f);
    }

    // A run: gold, a magnet and a nitro touched, then the run ends as the game ends it and the tally runs out.
    public static void Play(Mesafe mesafe, float metres, int gold)
    {
        Engine.Step(Frame);
        for (int i = 0; i < gold; i++) Engine.Trigger(GameObject.Find("Gold"), mesafe.gameObject);
        Engine.Trigger(mesafe.gameObject, GameObject.Find("MagnetPickup"));
        Engine.Trigger(mesafe.gameObject, GameObject.Find("NosPickup"));
        Move(mesafe, metres);
        // scoreTablosu ends the run; frames then step until no Invoke is pending on the Mesafe, so
        // the tally has finished when Play returns.
        mesafe.scoreTablosu();
        while (mesafe.IsInvoking()) Engine.Step(Frame);
    }

    public static TplmAltin Shop()
    {
        Load();
        var shop = new GameObject("Shop");
        shop.SetActive(false); // the scene sets the fields before Awake
        var tplmAltin = Fill(shop.AddComponent<TplmAltin>());
        shop.SetActive(true);
        Engine.Step(Frame);
        return tplmAltin;
    }

    public static NetworkManager Lobby(string typed)
    {
        Load();
        var player = Prefab("Player", typeof(SpriteRenderer), typeof(NinjaMovementScript));
        var skins = new[] { "Ninja", "Samurai", "Kunoichi" }.Select(n => new Sprite { name = n }).ToArray();
        player.GetComponent<NinjaMovementScript>().Skins = skins;
        player.GetComponent<SpriteRenderer>().sprite = skins[0];
        // The prefab stays out of Engine.objects, so Find misses it and its scripts get no Awake;
        // PhotonNetwork.Instantiate later copies it into the scene under this name.
        PhotonNetwork.prefabs["Player"] = player;
        var networkManager = Fill(new GameObject("NetworkManager").AddComponent<NetworkManager>());
        networkManager.SpawnNoktalari = new[] { Point("SpawnNoktasi1", -5f), Point("SpawnNoktasi2", 5f) };
        // InpuText is the placeholder Text that Fill just made; the typed name goes in before the
        // frame that runs Start.
        networkManager.InpuText.text = typed;
        Engine.Step(Frame);
        return networkManager;
    }

    // The names of a script's GameObject fields that are on.
    public static string On(object script) => string.Join(", ", script.GetType().GetFields()
        .Where(f => f.FieldType == typeof(GameObject)).Select(f => (GameObject)f.GetValue(script))
        .Where(g => g && g.activeSelf).Select(g => g.name));

    static void Load()
    {
        Engine.NewScene();
        Debug.logs.Clear();
    }

    // What the scene holds in a script's empty public fields: an inactive object for a GameObject,
    // an object with the component for a component, a clip; each named after the field.
    static T Fill<T>(T script)
    {
        // Only null fields are filled, and a GameObject placeholder starts inactive, so On lists
        // only what the scripts themselves turn on.
        foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
        {
            if (f.FieldType == typeof(GameObject))
            {
                var g = new GameObject(f.Name);
                g.SetActive(false);
                f.SetValue(script, g);
            }
            else if (f.FieldType.IsSubclassOf(typeof(Component))) f.SetValue(script, new GameObject(f.Name).AddComponent(f.FieldType));
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
        }
        return script;
    }

    static GameObject Prefab(string name, params Type[] components)
    {
        var prefab = Engine.Prefab(name);
        // Components added to a prefab get no Awake, since Wake skips objects outside the scene.
        foreach (var type in components) prefab.AddComponent(type);
        return prefab;
    }

    static GameObject Body(string name, string tag)
    {
        var g = new GameObject(name) { tag = tag };
        g.AddComponent<Collider2D>();
        return g;
    }

    static Transform Point(string name, float x)
    {
        var t = new GameObject(name).transform;
        t.position = new Vector3(x, 30f, 0f);
        return t;
    }

    static void Label(string path)
    {
        Transform parent = null;
        foreach (var name in path.Split('/'))
        {
            var t = new GameObject(name).transform;
            t.parent = parent;
            parent = t;
        }
        parent.gameObject.AddComponent<Text>();
    }

    // A port of this machine: one that listens, or one closed again.
    static int Port(bool listening)
    {
        var l = listening ? listener : new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        // The closed case opens a port only to learn a free number and stops at once, so a
        // connection to it should be refused.
        if (!listening) l.Stop();
        return port;
    }
}
