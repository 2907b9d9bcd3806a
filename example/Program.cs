// Does Unity's part for one level: builds the scene's objects, sets their inspector values, runs
// frames, calls what the scene's events would call and prints what each script shows.
// Arguments: [level coins best x packs]
using System;
using System.Linq;
using UnityEngine;

int Arg (int i, int value) => args.Length > i ? int.Parse(args[i]) : value;
T Make<T> (string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
string At (GameObject o) => $"{o.name} at ({o.transform.position.x:0.##}, {o.transform.position.y:0.##})";

// Saved before the first frame so CoinCount counts to these coins and HScore compares the bird's
// level with this best; with no arguments, level 12 beats best 9.
PlayerPrefs.SetInt("Coins", Arg(1, 40));
PlayerPrefs.SetInt("levelmax", Arg(2, 9));

var bird = Make<ColisionPajaro>("bird");
bird.level = Arg(0, 12);
bird.transform.position = new Vector3(Arg(3, 50), 0, 0);
var rb = bird.gameObject.AddComponent<Rigidbody2D>();
// Held kinematic until TimerPausa's quitarPausa releases it, which the last lines print.
rb.isKinematic = true;

var bar = Make<ProgressBar>("progressBar");
bar.player = bird.transform;
bar.fin = new GameObject("fin").transform;
// With the bird at the default x of 50 and the finish at 200, the bar reads 25%.
bar.fin.position = new Vector3(200, 0, 0);

var gen = Make<TreeGenerator>("treeGenerator");
for (int i = 0; i < 3; i++) gen.tipoDeArboles[i] = new GameObject("arbol" + i);
// Laid grass keeps its template's y.
for (int i = 0; i < 2; i++) { gen.tipoDePastos[i] = new GameObject("pasto" + i); gen.tipoDePastos[i].transform.position = new Vector3(0, -4.5f, 0); }
for (int i = 0; i < 3; i++) gen.tipoDeCoins[i] = new GameObject("coin" + i);
gen.packArboles[0] = Make<PackArboles>("packArboles");
gen.packArboles[0].cantidad = Arg(4, 5);
// The pack's first tree goes at x 10 and the next ones 5.67 apart.
gen.packArboles[0].transform.position = new Vector3(10, 0, 0);

var score = Make<Score>("score");
score.colPajaro = bird;
var scoreText = score.gameObject.AddComponent<TextMesh>();
var coins = Make<CoinCount>("coinCount");
var coinText = coins.gameObject.AddComponent<TextMesh>();
var hs = Make<HScore>("highScore");
hs.colPajaro = bird;
hs.newHighScore = new GameObject("newHighScore");
hs.newHighScore.SetActive(false);
var hsText = hs.gameObject.AddComponent<TextMesh>();
var timer = Make<TimerPausa>("timerPausa");
timer.gameObject.AddComponent<SpriteRenderer>();
timer.rbBird = rb;
var level = Make<LevelMultiplayerGeneral>("levelMultiplayer");
Make<Destroyerd>("destroyerd");

// One second of frames runs every Start before the scene's events are called.
Engine.Run(1);
// Score and CoinCount show nothing until one second after these calls.
level.setLevel(bird.level);
timer.quitarPausa();
score.updateScore();
coins.updateScore();
// Long enough for both counts: 1 s, then a step every third 0.02 s frame.
Engine.Run(1 + 0.06f * (Math.Max(bird.level, PlayerPrefs.GetInt("Coins")) + 2));

// Lists only what the generator laid, which it parents to itself.
foreach (var o in Engine.objects.Where(o => o.transform.parent == gen.transform)) Console.WriteLine("laid: " + At(o));
// Each OnGUI draws five items: index 1 is the fill box and 4 the percentage label.
Console.WriteLine($"progress: {GUI.drawn[4].text}, fill width {GUI.drawn[1].rect.width:0.##}");
Console.WriteLine("score: " + scoreText.text);
Console.WriteLine("coins: " + coinText.text);
Console.WriteLine($"highScore: {hsText.text}, newHighScore shown: {hs.newHighScore.activeSelf}");
Console.WriteLine($"pausa: {GameManagerSingle.pausa}, bird kinematic: {rb.isKinematic}");
Console.WriteLine("getLevel: " + level.getLevel());
// Only objects marked by DontDestroyOnLoad, such as the one Destroyerd keeps, survive this.
Engine.LoadScene();
Console.WriteLine("left after loading a new scene: " + string.Join(", ", Engine.objects.Select(o => o.name)));
