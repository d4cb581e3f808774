// Plays the engine's part for each scene in turn and prints what a player would see.
// dotnet run --project example [metres] [gold] [skin]
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static System.Console;

// int.Parse throws FormatException on an argument that is not a whole number, so metres and gold
// must be given as digits.
int metres = args.Length > 0 ? int.Parse(args[0]) : 1500;
int gold = args.Length > 1 ? int.Parse(args[1]) : 30;
string skin = args.Length > 2 ? args[2] : "Samurai";

WriteLine("== Menu");
// The menu is built twice, once against a port that listens and once against one opened and closed
// again, so both outcomes of the internet check get printed.
foreach (bool online in new[] { true, false })
{
    var (connections, lvlConnections) = Scenes.Menu(online);
    WriteLine($"internet check on a {(online ? "listening" : "closed")} port of 127.0.0.1: Connections shows {Scenes.On(connections)}, LVLConnections shows {Scenes.On(lvlConnections)}");
}
// Each scene build clears Debug.logs, so this banner line comes from the second, closed-port
// build; First throws if no line starts with Banner.
WriteLine(Debug.logs.First(l => l.StartsWith("Banner")));

// The second run is half the first, e.g. 1500 then 750, so it falls below the best the first run
// saved in PlayerPrefs.
foreach (int run in new[] { metres, metres / 2 })
{
    WriteLine($"== Runner, a run of {run} m");
    var mesafe = Scenes.Runner();
    var distance = mesafe.Mesafenin;
    Scenes.Play(mesafe, run, gold);
    WriteLine($"distance {distance.text}; on: {Scenes.On(mesafe)}");
    WriteLine($"best saved: {PlayerPrefs.GetInt("Mesafe")}");
    WriteLine($"tally: {mesafe.Mesafenin.text}, best {mesafe.MaxMesafeTEXT.text}; NewScore shown: {mesafe.NewScore.activeSelf}");
    WriteLine($"interstitial shown: {Debug.logs.Count(l => l.StartsWith("Interstitial shown"))} time(s)");
    WriteLine($"{GameObject.Find("AltinText").GetComponent<Text>().text}; metres {GameObject.Find("metre_text").GetComponent<GUIText>().text}");
    WriteLine($"spawned: {string.Join(", ", Engine.objects.Where(g => g.name.EndsWith("(Clone)")).GroupBy(g => g.name).Select(g => $"{g.Count()} {g.Key}"))}");
}
// Emptying the scene sends OnDisable to the run's active scripts, which is when the gold and metre
// totals printed next get saved.
Engine.NewScene();
WriteLine($"saved on leaving the run: Altın {PlayerPrefs.GetInt("Altın")}, Score {PlayerPrefs.GetInt("Score")}");

WriteLine("== Shop");
var shop = Scenes.Shop();
WriteLine($"gold: {shop.ToplamAltin.text}");
shop.Buy(10);
shop.SpeedButton(10);
shop.Buy(gold);
shop.Back();
WriteLine($"Buy(10), SpeedButton(10), Buy({gold}): markers lit {Scenes.On(shop)}; forcejump {PlayerPrefs.GetFloat("forcejump")}, SpeedPlayer {PlayerPrefs.GetFloat("SpeedPlayer")}; gold left {shop.ToplamAltin.text}");
WriteLine($"sounds: {string.Join(", ", shop.GetComponent<AudioSource>().played.Select(c => c.name))}");
WriteLine(Debug.logs.Last());

WriteLine("== Lobby");
var networkManager = Scenes.Lobby(skin);
WriteLine($"status: {GUILayout.label}; Menu shown: {networkManager.Menu.activeSelf}");
networkManager.SpawnEt();
// Instantiate names copies with a (Clone) suffix, which is how the spawned player is found.
var player = GameObject.Find("Player(Clone)");
WriteLine($"typed \"{skin}\": Player at {player.transform.position} with skin {player.GetComponent<SpriteRenderer>().sprite.name}");
