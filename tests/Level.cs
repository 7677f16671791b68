/*
 * Each test loads the jeu scene and runs one frame, then drives input, time and object fields
 * directly. It checks the results through positions, active objects counted by name, the life
 * bars' renderers and the text GUI drew.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Level : Game
{
	readonly GameObject ship;
	readonly control ctl;

	public Level()
	{
		// Load builds the scene, and each AddComponent already ran Awake. The extra frame lets
		// every Start run before a test acts.
		Engine.Load("jeu");
		Engine.Frame();
		ship = Find("ship");
		ctl = ship.GetComponent<control>();
	}

	static bool[] Bars() => new[] { "vie0", "vie1", "vie2" }.Select(n => Engine.objects.First(o => o.name == n).renderer.enabled).ToArray();
	/// <summary>
	/// The implicit bool conversion drops objects without a laucher.
	/// </summary>
	static laucher[] Turrets() => Engine.objects.Select(o => o.GetComponent<laucher>()).Where(l => l).ToArray();
	static float Dist(Vector3 a, Vector3 b) => System.MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	// La souris sur tower1 (-6, 3, 20), bouton tenu
	static void AimAtTower1()
	{
		// With the camera at (0, 0, -20) and a 60° view, (820, 610) gives a ray of about (-0.150,
		// 0.075, 1). Forty units on, that ray reaches (-6, 3, 20).
		Input.mousePosition = new Vector3(820, 610, 0);
		Input.held = true;
	}
	static void Bonuses(int n)
	{
		for (int i = 0; i < n; i++)
			Object.Instantiate(flow.BONUS, new Vector3(0, 0, 15), Quaternion.identity);
	}

	[Fact]
	public void TheShipFliesWithTheAxesAndStopsAtTheEdges()
	{
		Input.axes["Horizontal"] = 1;
		Input.axes["Vertical"] = -1;
		Run(0.1f);
		// Five frames reach x 2.1, which is 0.42 a frame.
		Assert.Equal(2.1f, ship.transform.localPosition.x, 3);
		Run(2);
		// Each range is one frame's 0.42 wide, so the last step may end anywhere within it.
		Assert.InRange(ship.transform.localPosition.x, 10.5f, 10.92f);
		Assert.InRange(ship.transform.localPosition.y, -6.42f, -6);
	}

	[Fact]
	public void TheModelTiltsWithTheAxesAndComesBackLevel()
	{
		Transform m = ship.transform.FindChild("ship");
		Input.axes["Horizontal"] = -1;
		Engine.Frame();
		Assert.True(m.localRotation == Quaternion.Euler(new Vector3(25, 0, 0)));
		Input.axes["Horizontal"] = 0;
		Input.axes["Vertical"] = 1;
		Engine.Frame();
		Assert.True(m.localRotation == Quaternion.Euler(new Vector3(0, -25, 0)));
		Input.axes["Vertical"] = 0;
		Engine.Frame();
		Assert.True(m.localRotation == Quaternion.identity);
	}

	[Fact]
	public void HoldingTheButtonAimsAtADamagaObjectElseFarAlongTheRay()
	{
		AimAtTower1();
		Run(0.1f);
		Assert.True(control.cible == Find("tower1").transform.position);
		Input.mousePosition = new Vector3(960, 540, 0);
		Run(0.1f);
		// This point lies 500 units beyond the camera at z -20, straight along the centre ray
		// (960, 540).
		Assert.True(control.cible == new Vector3(0, 0, 480));
	}

	[Fact]
	public void TheCannonFiresEveryFireRateAndAShotHurtsAMonsterOnceThenGoes()
	{
		AimAtTower1();
		Run(1.1f);
		Assert.Equal(19, Find("tower1").GetComponent<tower>().life);
		Assert.Equal(4, Count("tir"));
	}

	[Fact]
	public void AShotThatHitsNothingGoesAfterTimeDestoy()
	{
		Input.mousePosition = new Vector3(960, 1000, 0);
		Input.held = true;
		Run(0.3f);
		Input.held = false;
		// The two checks bracket a shot's lifetime: one shot remains at 4.9 s and none by 5.3 s.
		Run(4.6f);
		Assert.Equal(1, Count("tir"));
		Run(0.4f);
		Assert.Equal(0, Count("tir"));
	}

	[Fact]
	public void TheLaserBeamShowsWhileHeldTurnsToTheAimAndHurtsAMonster()
	{
		var l = (GameObject)Object.Instantiate(flow.refWeapon[1]);
		// The parent setter keeps world pose, so the copy is then zeroed onto slot1. The frame
		// after lets its Start run.
		l.transform.parent = Find("slot1").transform;
		l.transform.localPosition = new Vector3();
		Engine.Frame();
		AimAtTower1();
		Run(0.6f);
		Assert.Equal(18, Find("tower1").GetComponent<tower>().life);
		Assert.True(Dist(Find("bout").transform.position, control.cible) < 2);
		Input.held = false;
		Engine.Frame();
		// Count sees only active objects, and copies keep their names, so 0 means the beam copy is
		// off or gone.
		Assert.Equal(0, Count("rayon"));
	}

	[Fact]
	public void ATowerDiesBelowZeroNotAtZeroAndLeavesScoreExplosionAndABonus()
	{
		GameObject t = Find("tower1"), pt = t.GetComponent<laucher>().Point;
		// At life 0 the tower survives a frame, and one more point of damage takes it below zero.
		t.GetComponent<tower>().life = 0;
		Engine.Frame();
		Assert.True(t);
		t.GetComponent<tower>().TakeDamage(1);
		Random.seed = 6;	// tirage 86 : bonus sous 7 armes
		Engine.Frame();
		// A destroyed object converts to false.
		Assert.False(t);
		Assert.False(pt);
		Assert.Equal(new[] { "100" }, GUI.drawn);
		Assert.True(Find("explosion").transform.position == new Vector3(-6, 3, 20));
		Assert.Equal(1, Count("bonus"));
	}

	[Fact]
	public void ATurretAimsNearPool1FiresEveryRateAndDrawsItsLine()
	{
		GameObject t = Find("tower1"), pt = t.GetComponent<laucher>().Point;
		Assert.Equal("pool1", pt.transform.parent.gameObject.name);
		Assert.InRange(pt.transform.localPosition.x, -11, 11);
		Assert.InRange(pt.transform.localPosition.y, -6, 6);
		Run(3);
		Assert.Equal(2, Count("missile"));
		var line = t.GetComponent<LineRenderer>();
		Assert.True(line.GetPosition(0) == t.transform.position && line.GetPosition(1) == pt.transform.position);
		flow.pool1.transform.localPosition = new Vector3(0, 0, 5);	// pool1 hors de l'origine du rig
		// Instantiate wakes the copy at once, and the next frame runs its Start before its Point
		// is checked against the moved pool1.
		pt = ((GameObject)Object.Instantiate(t, t.transform.position, Quaternion.identity)).GetComponent<laucher>().Point;
		Engine.Frame();
		Assert.Equal(0, pt.transform.localPosition.z, 3);
	}

	[Fact]
	public void AWallOrAnEnemyMissileHurtsTheShip()
	{
		// With the rig at the origin, this sets the ship on mur at (-8, 5, 0). Their radii of 1 +
		// 1 overlap, so the next frame sends OnTriggerEnter to both.
		ship.transform.localPosition = new Vector3(-8, 5, 0);
		Engine.Frame();
		Assert.Equal(new[] { true, true, false }, Bars());
		ship.transform.localPosition = new Vector3();
		foreach (laucher l in Turrets())
			l.Point.transform.position = new Vector3();
		Run(5.2f);
		Assert.Equal(new[] { true, false, false }, Bars());
		Assert.Equal(0, Count("missile"));
	}

	[Fact]
	public void AHitCostsALifeGivesTwoSecondsOfSafetyAndTheLastLoadsMenu2()
	{
		Renderer m = ship.transform.FindChild("ship").renderer;
		// Two hits in one frame cost only one bar, because the second falls in the safety time.
		ctl.TakeDamage();
		ctl.TakeDamage();
		Assert.Equal(new[] { true, true, false }, Bars());
		Assert.Equal(0.6f, m.material.color.a);
		Assert.Equal(1, Count("sang"));
		Run(2.1f);
		Assert.Equal(1f, m.material.color.a);
		ctl.TakeDamage();
		Run(2.1f);
		ctl.TakeDamage();
		// Engine.level changes only after a frame, which is where the engine applies a requested
		// level.
		Engine.Frame();
		Assert.Equal("menu2", Engine.level);
	}

	[Fact]
	public void ABonusFliesToTheShipAndPutsAWeaponInTheFirstEmptySlot()
	{
		Bonuses(1);
		Run(0.5f);
		// The bonus starts 15 units away and is 7.5 away after 25 frames, which is 0.3 a frame.
		Assert.Equal(7.5f, Dist(Find("bonus").transform.position, ship.transform.position), 1);
		Run(0.5f);
		Assert.Equal(0, Count("bonus"));
		// slot0 already holds the cannon placed by the scene, so the weapon lands in slot1.
		Assert.Equal(1, Find("slot1").transform.childCount);
	}

	[Fact]
	public void BonusesGiveTheLaserOnceUpToSevenWeaponsThenALife()
	{
		// One bar is lost and the safety time waited out, so a later bonus can be seen restoring
		// it.
		ctl.TakeDamage();
		Run(2.1f);
		Bonuses(8);
		Run(0.5f);
		Random.seed = 6;	// que des lasers tirés
		Run(0.5f);
		Assert.All(ctl.emplacement, s => Assert.Equal(1, s.transform.childCount));
		// The laser prefab under the inactive prefabs object is not counted, so 1 is the copy in a
		// slot.
		Assert.Equal(1, Count("laser"));
		Assert.Equal(new[] { true, true, true }, Bars());
		Find("tower1").GetComponent<tower>().life = -1;
		Random.seed = 6;	// tirage 86 : pas de bonus à 7 armes
		Engine.Frame();
		Assert.Equal(0, Count("bonus"));
	}

	[Fact]
	public void EnteringASpawnZoneMakesMonstersByDifficultyThatWalkTheirWaypoints()
	{
		flow.difficulty = 2;
		// This puts the ship on the spawn zone at (8, 0, 0), with a radius of 1 each.
		ship.transform.localPosition = new Vector3(8, 0, 0);
		Engine.Frame();
		Assert.InRange(Count("dog"), 2, 8);
		Engine.Frame();
		Transform d = Find("dog").transform;
		Vector3 p = d.localPosition;
		Assert.InRange(p.x, -9.9f, 10.1f);
		Assert.InRange(p.y, -5, 5);
		Run(0.38f);
		// The asserts fit 0.1 a frame. Nineteen frames give +1.9, and the next 21 go 0.1 further
		// to the waypoint 2 units off and then 2 back.
		Assert.Equal(p.x + 1.9f, d.localPosition.x, 3);
		Run(0.42f);
		Assert.Equal(p.x, d.localPosition.x, 3);
	}

	[Fact]
	public void TheChaserMovesTowardTheShip()
	{
		Transform c = Find("chasseur").transform;
		float d = Dist(c.position, ship.transform.position);
		Run(1);
		// One second closes the gap by 2 units, which is 0.04 a frame.
		Assert.Equal(d - 2, Dist(c.position, ship.transform.position), 3);
	}

	[Fact]
	public void DifficultyRisesEveryThirtySecondsAndTheScoreShows()
	{
		foreach (laucher l in Turrets())
			l.rate = 99;
		// 29.9 s is 1495 frames and still difficulty 1, and 0.2 s more crosses 30 s.
		Run(29.9f);
		Assert.Equal(1, flow.difficulty);
		Run(0.2f);
		Assert.Equal(2, flow.difficulty);
		flow.score = 300;
		Engine.Frame();
		Assert.Equal(new[] { "300" }, GUI.drawn);
	}

	[Fact]
	public void ARockKeepsTurningAndTheLevelMeshesAreVerifiedOnWake()
	{
		// This pb_Object only records that Verify ran, and both flags are set before the test
		// starts.
		Assert.True(Find("bloc1").GetComponent<pb_Object>().verified && Find("bloc2").GetComponent<pb_Object>().verified);
		Transform r = Find("rocher").transform;
		for (int i = 0; i < 3; i++)
		{
			Quaternion q = r.rotation;
			Run(2);
			Assert.True(q != r.rotation);
		}
	}
}
