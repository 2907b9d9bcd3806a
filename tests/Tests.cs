using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene is static: one class runs the tests one at a time, each in a new scene.
public class Tests {

	/// <summary>
	/// Clears the previous test's objects, except any that a Destroyerd kept.
	/// </summary>
	public Tests () { Engine.LoadScene(); }

	static T Make<T> (string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	static ColisionPajaro Bird (int level, float x) {
		var bird = Make<ColisionPajaro>("bird");
		bird.level = level;
		bird.transform.position = new Vector3(x, 0, 0);
		return bird;
	}

	[Fact]
	public void TreeGeneratorLaysEvenlySpacedPacksOfEveryType () {
		var gen = Make<TreeGenerator>("generator");
		for (int i = 0; i < 3; i++) {
			gen.tipoDeArboles[i] = new GameObject("arbol" + i);
			gen.tipoDeCoins[i] = new GameObject("coin" + i);
		}
		gen.tipoDePastos = new[] { new GameObject("pasto0"), new GameObject("pasto1") };
		foreach (var p in gen.tipoDePastos) p.transform.position = new Vector3(0, -4, 0);
		gen.packArboles[0] = Make<PackArboles>("pack");
		gen.packArboles[0].cantidad = 60;
		gen.packArboles[0].transform.position = new Vector3(10, 0, 0);
		// One frame is enough, because the generator lays everything on its first frame.
		Engine.Run(0.02f);

		var laid = Engine.objects.Where(o => o.transform.parent == gen.transform).ToList();
		var trees = laid.Where(o => o.name.StartsWith("arbol")).Select(o => o.transform.position).ToList();
		var grass = laid.Where(o => o.name.StartsWith("pasto")).Select(o => o.transform.position).ToList();
		Assert.Equal(60, grass.Count);
		for (int i = 0; i < 60; i++) {
			// Trees start at the pack's x and step 5.67, so tree 2 sits at 21.34.
			Assert.Equal(10 + i * 5.67f, trees[i].x, 3);
			Assert.InRange(trees[i].y, -5.63f, -1.67f);
			// Each grass piece sits 1.3 right of its tree and keeps its template's y.
			Assert.Equal(trees[i].x + 1.3f, grass[i].x, 3);
			Assert.Equal(-4, grass[i].y);
		}
		// If any coins are laid, each one sits 1.75 left of some tree.
		Assert.All(laid.Where(o => o.name.StartsWith("coin")), c => Assert.Contains(trees, t => System.Math.Abs(t.x - 1.75f - c.transform.position.x) < 0.001f));
		// Every tree and grass type is picked.
		Assert.Equal(5, laid.Select(o => o.name).Where(n => !n.StartsWith("coin")).Distinct().Count());
	}

	/// <summary>
	/// At x 50 the bird has covered a quarter of the way to the finish at 200, and 1043 times 0.25
	/// gives the 260.75 fill; at 300 it is past the finish and the bar holds at full.
	/// </summary>
	[Theory]
	[InlineData(50, "25%", 260.75f)]
	[InlineData(300, "100%", 1043)]
	public void ProgressBarFillsTheShareOfTheWayToTheFinishAndHoldsPastIt (float x, string label, float fill) {
		var bar = Make<ProgressBar>("bar");
		bar.player = Bird(1, x).transform;
		bar.fin = new GameObject("fin").transform;
		bar.fin.position = new Vector3(200, 0, 0);
		Engine.Run(0.02f);

		// Index 1 is the fill box and index 4 the percentage label.
		Assert.Equal(5, GUI.drawn.Count);
		Assert.Equal(fill, GUI.drawn[1].rect.width, 3);
		Assert.Equal(label, GUI.drawn[4].text);
	}

	[Fact]
	public void ScoreCountsUpToTheBirdsLevelAfterOneSecond () {
		var score = Make<Score>("score");
		var text = score.gameObject.AddComponent<TextMesh>();
		score.colPajaro = Bird(12, 0);
		Engine.Run(0.1f);
		score.updateScore();
		// One second after updateScore has not yet passed, so nothing is shown.
		Engine.Run(0.9f);
		Assert.Null(text.text);
		// Showing starts at 0 and climbs to the level within two more seconds.
		Engine.Run(0.15f);
		Assert.Equal("Scores:0", text.text);
		Engine.Run(2);
		Assert.Equal("Scores:12", text.text);
	}

	[Fact]
	public void CoinCountCountsUpToTheSavedCoins () {
		PlayerPrefs.SetInt("Coins", 40);
		var count = Make<CoinCount>("coins");
		var text = count.gameObject.AddComponent<TextMesh>();
		count.updateScore();
		Engine.Run(4);
		Assert.Equal("Scores:40", text.text);
	}

	[Theory]
	[InlineData(9, true, 12)]
	[InlineData(15, false, 15)]
	public void HScoreSavesAndShowsOnlyALevelAboveTheBest (int best, bool shown, int saved) {
		PlayerPrefs.SetInt("levelmax", best);
		var hs = Make<HScore>("hscore");
		var text = hs.gameObject.AddComponent<TextMesh>();
		hs.colPajaro = Bird(12, 0);
		hs.newHighScore = new GameObject("new");
		hs.newHighScore.SetActive(false);
		// Two frames are run; the text shows the saved best either way.
		Engine.Run(0.04f);

		Assert.Equal(shown, hs.newHighScore.activeSelf);
		Assert.Equal(saved, PlayerPrefs.GetInt("levelmax"));
		Assert.Equal("HighScore:" + saved, text.text);
	}

	[Fact]
	public void QuitarPausaEndsThePause () {
		var timer = Make<TimerPausa>("timer");
		var sprite = timer.gameObject.AddComponent<SpriteRenderer>();
		timer.rbBird = Bird(1, 0).gameObject.AddComponent<Rigidbody2D>();
		timer.rbBird.isKinematic = true;
		// pausa is static, so it stays false for later tests.
		timer.quitarPausa();

		Assert.False(GameManagerSingle.pausa);
		Assert.False(sprite.enabled);
		Assert.False(timer.rbBird.isKinematic);
	}

	[Fact]
	public void LevelMultiplayerGeneralKeepsTheChosenLevel () {
		var level = Make<LevelMultiplayerGeneral>("level");
		level.setLevel(3);
		Assert.Equal(3, level.getLevel());
	}

	[Fact]
	public void DestroyerdKeepsItsObjectThroughASceneLoad () {
		var kept = Make<Destroyerd>("kept").gameObject;
		var other = new GameObject("other");
		// The first frame lets Destroyerd mark its object before the load.
		Engine.Run(0.02f);
		Engine.LoadScene();

		Assert.Contains(kept, Engine.objects);
		Assert.DoesNotContain(other, Engine.objects);
	}
}
