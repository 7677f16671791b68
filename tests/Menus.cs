/*
 * Tests drive the menu scenes frame by frame: the first menu's labels and buttons, the Escape key,
 * the tutorial and high-score panels, and how the second menu merges a finished score into the
 * saved top three. Frame, Click and Run advance the scene, and GUI.drawn is checked for the labels
 * drawn.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Menus : Game
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from a freshly loaded menu1.
	/// </summary>
	public Menus() => Engine.Load("menu1");

	[Fact]
	public void Menu1DrawsTitleAndButtonsAndSeedsHighScoresOnAFirstRun()
	{
		Engine.Frame();
		Assert.Equal(new[] { "Dog' n 'Ship", "[Jouer]", "[Instruction]", "[High-Score]" }, GUI.drawn);
		Assert.Equal(new[] { "1=2500", "2=1000", "3=500" }, File.ReadAllLines(PlayerPrefs.path));
	}

	[Fact]
	public void JouerLoadsJeu()
	{
		Engine.Frame();
		Click(800, 700);
		Assert.Equal("jeu", Engine.level);
	}

	[Fact]
	public void InstructionShowsTheTutorialUntilAClickAfterAFifthOfASecond()
	{
		Engine.Frame();
		Click(800, 430);
		Assert.True(Find("tuto").activeInHierarchy);
		Click(800, 430);
		Assert.True(Find("tuto").activeInHierarchy);
		Assert.DoesNotContain("[Jouer]", GUI.drawn);
		// The earlier click came too soon and was ignored; Run(0.2f) passes the delay, so the next
		// click closes the panel.
		Run(0.2f);
		Click(800, 430);
		Assert.Equal(0, Count("tuto"));
		Engine.Frame();
		Assert.Contains("[Jouer]", GUI.drawn);
	}

	[Fact]
	public void HighScoreShowsTheSavedScoresUntilAClickAfterAFifthOfASecond()
	{
		// Written before the first frame, these scores replace the defaults that would otherwise
		// be seeded.
		File.WriteAllLines(PlayerPrefs.path, new[] { "1=3000", "2=2000", "3=100" });
		Engine.Frame();
		Click(800, 160);
		Engine.Frame();
		Assert.Equal(new[] { "Dog' n 'Ship", "1 - 3000", "2 - 2000", "3 - 100" }, GUI.drawn);
		Click(800, 160);
		Assert.Contains("1 - 3000", GUI.drawn);
		Run(0.2f);
		Click(800, 160);
		Engine.Frame();
		Assert.Contains("[High-Score]", GUI.drawn);
	}

	[Fact]
	public void EscapeQuits()
	{
		Engine.Frame();
		Input.keyUp = KeyCode.Escape;
		Engine.Frame();
		Assert.True(Engine.quit);
	}

	/// <summary>
	/// For example, 1500 lands between 2500 and 1000, so 1000 moves to third and 500 drops out.
	/// </summary>
	[Theory]
	[InlineData(100, 2500, 1000, 500)]
	[InlineData(700, 2500, 1000, 700)]
	[InlineData(1500, 2500, 1500, 1000)]
	[InlineData(3000, 3000, 2500, 1000)]
	public void Menu2PutsTheScoreIntoTheTopThree(int score, int a, int b, int c)
	{
		Engine.Frame();
		flow.score = score;
		Engine.Load("menu2");
		Assert.Equal(new[] { a, b, c }, new[] { "1", "2", "3" }.Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void Menu2ShowsTheScoreKeepsItAndItsButtonStartsAgain()
	{
		Engine.Frame();
		flow.score = 700;
		flow.difficulty = 3;
		Engine.Load("menu2");
		Engine.Frame();
		Assert.Equal(new[] { "Votre score : 700", "[menu]" }, GUI.drawn);
		Application.Quit();
		PlayerPrefs.path = PlayerPrefs.path;	// relues du fichier, comme à la partie suivante
		Assert.Equal(700, PlayerPrefs.GetInt("3"));
		Click(700, 200);
		// The menu2 button returns to menu1 with the score reset to 0 and the difficulty to 1.0.
		Assert.Equal(("menu1", 0, 1.0), (Engine.level, flow.score, flow.difficulty));
	}
}
