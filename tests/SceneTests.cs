/*
 * Builds scenes through Scenes and steps them frame by frame, then checks what the game scripts
 * leave behind: texts, active flags, PlayerPrefs values, played clips, logs and spawned clones.
 * The engine, prefs and Photon classes keep their state in statics, so the constructor, which
 * xUnit runs before each test, empties the scene, PlayerPrefs and Photon rooms; Time.time is not
 * reset and keeps growing across tests. Steps counts frames of Scenes.Frame, so 10 of them make a
 * second, and Clones finds copies by the (Clone) suffix that Instantiate gives them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-ins' state is static: the tests of this one class run one at a time, each from an
// empty scene and cleared PlayerPrefs.
public class SceneTests
{
    public SceneTests()
    {
        Engine.NewScene();
        PlayerPrefs.DeleteAll();
        PhotonNetwork.rooms.Clear();
    }

    static void Steps(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Step(Scenes.Frame);
    }

    static List<GameObject> Clones(string name) => Engine.objects.Where(g => g.name == name + "(Clone)").ToList();

    [Fact]
    public void Distance_unlocks_obstacles_saves_a_new_best_and_handles_pickups()
    {
        var mesafe = Scenes.Runner();
        Scenes.Move(mesafe, 800f);
        Steps(1);
        Assert.Equal("800M", mesafe.Mesafenin.text);
        Assert.Equal("NewScoreText, rocketAttack, Magma", Scenes.On(mesafe));
        Assert.Equal(800, PlayerPrefs.GetInt("Mesafe"));
        Engine.Trigger(mesafe.gameObject, GameObject.Find("MagnetPickup"));
        Assert.True(mesafe.Magnet.activeSelf);
        Steps(151);
        Assert.False(mesafe.Magnet.activeSelf);
        // SetActive on a destroyed object throws a message containing "destroyed", and Send logs
        // the exception, so no matching line means no script touched a destroyed object.
        Assert.DoesNotContain(Debug.logs, l => l.Contains("destroyed"));
        Engine.Trigger(mesafe.gameObject, GameObject.Find("NosPickup"));
        Assert.Single(mesafe.Nitro.played);
    }

    [Fact]
    public void Tally_counts_the_distance_then_the_best_and_shows_NewScore_only_after_a_new_best()
    {
        var mesafe = Scenes.Runner();
        Scenes.Play(mesafe, 1000f, 0);
        Assert.Equal("1000 M", GameObject.Find("Camera/Canvas/Score/TabloMesafe").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("1000 M", mesafe.MaxMesafeTEXT.text);
        Assert.True(mesafe.NewScore.activeSelf);
        Assert.Single(Debug.logs, l => l.StartsWith("Interstitial shown"));
        // PlayerPrefs survive the new scene, so the 1000 best from the first run stays while the
        // 500 run is tallied.
        mesafe = Scenes.Runner();
        Scenes.Play(mesafe, 500f, 0);
        Assert.Equal("500 M", mesafe.Mesafenin.text);
        Assert.Equal("1000 M", mesafe.MaxMesafeTEXT.text);
        Assert.False(mesafe.NewScore.activeSelf);
    }

    [Fact]
    public void Metres_count_50_a_second_turn_rocketAttack_on_at_3000_and_save_Score()
    {
        var mesafe = Scenes.Runner();
        // 20 frames are 2 s, which makes 100 m at 50 m a second; 599 frames are 59.9 s, just short
        // of 3000 m, and the 600th frame reaches it.
        Steps(20);
        Assert.Equal("100 M", GameObject.Find("metre_text").GetComponent<GUIText>().text);
        Steps(579);
        Assert.False(mesafe.rocketAttack.activeSelf);
        Steps(1);
        Assert.True(mesafe.rocketAttack.activeSelf);
        // Switching MetreSayaci off sends its OnDisable, which is when Score gets saved.
        GameObject.Find("MetreSayaci").SetActive(false);
        Assert.Equal(3000, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void Gold_touched_by_the_player_plays_the_sound_and_counts_on_the_HUD()
    {
        Scenes.Runner();
        var hud = Object.FindObjectOfType<ALtinHud>();
        Engine.Trigger(GameObject.Find("Gold"), GameObject.Find("Player"));
        // A touch from something other than the player must not count, so the HUD still reads 1.
        Engine.Trigger(GameObject.Find("Gold"), GameObject.Find("NosPickup"));
        Steps(1);
        Assert.Equal("Gold x1", hud.AltinText.text);
        Assert.Equal(Color.yellow, hud.AltinText.color);
        Assert.Equal("altin", GameObject.Find("MainEventLog").GetComponent<AudioSource>().played.Single().name);
        // 1 - 3 leaves -2, which turns the text red and is the value OnDisable saves.
        hud.IncreaseScore(-3);
        Steps(1);
        Assert.Equal(Color.red, hud.AltinText.color);
        hud.gameObject.SetActive(false);
        Assert.Equal(-2, PlayerPrefs.GetInt("Altın"));
    }

    [Fact]
    public void Shop_spends_gold_on_jump_and_speed_only_when_it_covers_the_price()
    {
        PlayerPrefs.SetInt("Altın", 25);
        var shop = Scenes.Shop();
        Assert.Equal("25", shop.ToplamAltin.text);
        // 25 - 10 leaves 15 after the jump and 15 - 10 leaves 5 after speed, so the second Buy(10)
        // fails on 5 gold and plays yetersiz instead of sound.
        shop.Buy(10);
        shop.SpeedButton(10);
        shop.Buy(10);
        Assert.Equal("Jump1, Speed1", Scenes.On(shop));
        Assert.Equal("5", shop.ToplamAltin.text);
        Assert.Equal(5, PlayerPrefs.GetInt("Altın"));
        Assert.Equal(80f, PlayerPrefs.GetFloat("forcejump"));
        Assert.Equal(8000f, PlayerPrefs.GetFloat("SpeedPlayer"));
        Assert.Equal(new[] { "sound", "sound", "yetersiz" }, shop.GetComponent<AudioSource>().played.Select(c => c.name));
        shop.Back();
        Assert.Contains("Scene asked for: AnaMenu", Debug.logs);
    }

    [Fact]
    public void Spawners_place_floors_meteors_and_backgrounds()
    {
        var mesafe = Scenes.Runner();
        Steps(1);
        // Clones come in creation order, since Engine.objects keeps objects in the order they were
        // made.
        Assert.Equal(new[] { 0f, 19f, 38f }, Clones("Floor").Select(g => g.transform.position.x));
        Scenes.Move(mesafe, 75f);
        Assert.Equal(342f, Clones("Floor")[3].transform.position.x);
        Assert.Empty(Clones("Meteor"));
        Steps(20);
        Assert.Contains(Clones("Meteor").Single().transform.position.x, new[] { 40f, 80f });
        Steps(100);
        Assert.True(Clones("Background").Count >= 3);
        Assert.All(Clones("Background"), g => Assert.InRange(g.GetComponent<Renderer>().sortingOrder, -3, -2));
    }

    [Fact]
    public void Hodor_moves_at_its_speed_and_the_Destroyer_removes_it()
    {
        var mesafe = Scenes.Runner();
        mesafe.Hodor.SetActive(true);
        Steps(2);
        // Two frames of 0.1 s at -20 units a second take Hodor from 0 to about -4; the bound
        // leaves room for float rounding.
        Assert.Equal(new Vector2(-20f, 0f), mesafe.Hodor.GetComponent<Rigidbody2D>().velocity);
        Assert.True(mesafe.Hodor.transform.position.x < -3.9f);
        Engine.Trigger(GameObject.Find("Destroyer"), mesafe.Hodor);
        // The frame after the trigger removes Hodor, and a destroyed object converts to false.
        Steps(1);
        Assert.False(mesafe.Hodor);
    }

    [Fact]
    public void Internet_check_shows_Menu_with_a_listener_and_Uyari_without()
    {
        var (connections, lvlConnections) = Scenes.Menu(true);
        Assert.Equal("Menu", Scenes.On(connections));
        Assert.Equal("Menu", Scenes.On(lvlConnections));
        (connections, lvlConnections) = Scenes.Menu(false);
        Assert.Equal("Uyarı", Scenes.On(connections));
        Assert.Equal("Uyarı", Scenes.On(lvlConnections));
    }

    [Fact]
    public void Banner_asks_for_a_smart_banner_at_the_top_for_the_test_devices()
    {
        Scenes.Menu(false);
        Assert.Contains("Banner loaded: ca-app-pub-0000000000000000/0000000000 SmartBanner Top, test devices SIMULATOR, TEST_DEVICE_ID", Debug.logs);
    }

    [Fact]
    public void Lobby_creates_Lobi_then_joins_it_and_spawns_the_typed_skin()
    {
        var networkManager = Scenes.Lobby("Kunoichi");
        Assert.Contains("Oda Bulunamadı", Debug.logs);
        Assert.True(networkManager.Menu.activeSelf);
        Assert.Equal("Joined", GUILayout.label);
        networkManager.SpawnEt();
        var player = GameObject.Find("Player(Clone)");
        Assert.Contains(player.transform.position.x, new[] { -5f, 5f });
        Assert.Equal("Kunoichi", player.GetComponent<SpriteRenderer>().sprite.name);
        // Rooms are cleared only in the constructor, so this second lobby finds Lobi: CreateRoom
        // set it to 0 and joined (1), and this join makes 2. An empty name matches no skin, which
        // leaves skins[0].
        networkManager = Scenes.Lobby("");
        Assert.DoesNotContain("Oda Bulunamadı", Debug.logs);
        Assert.Equal(2, PhotonNetwork.rooms["Lobi"]);
        networkManager.SpawnEt();
        Assert.Equal("Ninja", GameObject.Find("Player(Clone)").GetComponent<SpriteRenderer>().sprite.name);
    }
}
