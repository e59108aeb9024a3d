/*
 * Each test gets a new instance, so the constructor rebuilds the scene and clears the prefs file's
 * values before every test. Tests then drive the game as the console start does, with clicks and
 * fixed 0.02 s frames, and check which objects are shown, their texts and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the tests share the engine's static state, so they do not run in parallel.
public class GameTests
{
	_1v100_mob_light wall;
	Questions questions;

	public GameTests()
	{
		// Clearing comes before Build and the first frame, so no key left by a test or an earlier
		// run changes what the scripts' Start methods read.
		PlayerPrefs.DeleteAll();
		Scene.Build();
		Host.Frame(0.02f);
		wall = GameObject.Find("Mur").GetComponent<_1v100_mob_light>();
		// Found through Host.components because Find skips inactive objects, and the first frame
		// may already have hidden "Question".
		questions = Host.components.OfType<Questions>().Single();
	}

	static void Run(float seconds)
	{
		// Frames run while frame < seconds / 0.02, so Run(0.02f) is one frame and Run(25) is 1250
		// frames, 25 s of game time for coroutine waits.
		for (int frame = 0; frame < seconds / 0.02f; frame++)
			Host.Frame(0.02f);
	}

	/// <summary>
	/// Find returns null for an object not shown, so this throws rather than returning an empty
	/// text.
	/// </summary>
	static string Text(string name) => GameObject.Find(name).GetComponent<GUIText>().text;

	static bool Shown(string name) => GameObject.Find(name) != null;

	void Answer(bool right)
	{
		Host.Click("Bouton_Play");
		Run(0.02f);
		// Read before clicking, since a right answer advances numero.
		int bonne = questions.bonnes[questions.numero];
		// bonne % 3 + 1 maps 1→2, 2→3, 3→1, always a wrong answer within 1 to 3.
		Host.Click("Reponse " + (right ? bonne : bonne % 3 + 1));
	}

	[Fact]
	public void PlayShowsTheGame()
	{
		var cams = GameObject.Find("Camera principale").GetComponent<cameras>();
		Assert.True(cams.cam_start.enabled);
		Host.Click("Bouton_Play");
		Run(0.02f);
		Assert.True(cams.cam_princ.enabled);
		Assert.False(cams.cam_start.enabled);
		Assert.True(Shown("Question") && Shown("Ecran_Noir") && Shown("Jokers") && Shown("Compteur"));
		Assert.False(Shown("Bouton_Play"));
		Assert.Equal(0, PlayerPrefs.GetInt("Jeu Start"));
	}

	[Fact]
	public void ExitEndsTheRun()
	{
		Host.Click("Bouton_Exit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void RightAnswerRunsTheRound()
	{
		Answer(true);
		Assert.False(Shown("Question"));
		Run(25);
		Assert.True(wall.nb_eteint > 0);
		Assert.Equal(wall.nb_eteint, GameObject.FindGameObjectsWithTag("Black Screen").Length);
		Assert.Equal(wall.nb_eteint + " 000 €", Text("moneytext"));
		Assert.Equal("1\n\n" + (100 - wall.nb_eteint), Text("Compteur"));
		Assert.Equal(0, PlayerPrefs.GetInt("MobScreen"));
	}

	[Fact]
	public void WrongAnswerEndsTheGameWithNothing()
	{
		PlayerPrefs.SetInt("Best1", 7);
		Answer(false);
		Run(5);
		Assert.Equal("0 €", Text("guiscore"));
		Assert.Equal(0, wall.nb_eteint);
		Assert.Equal(7, PlayerPrefs.GetInt("Best1"));
		Assert.False(Shown("Mob"));
	}

	[Fact]
	public void ContinueAsksTheNextQuestion()
	{
		var premiere = questions.questions[questions.numero];
		Answer(true);
		Run(25);
		Host.Click("Mob");
		Run(2.9f);
		Assert.False(Shown("Question"));
		Run(0.2f);
		// The first answer was right, so Repondre moved numero from 0 to 1.
		Assert.Equal(questions.questions[1], Text("Question"));
		Assert.NotEqual(premiere, Text("Question"));
		Assert.True(Shown("Jokers"));
		Assert.False(Shown("Mob"));
		Assert.Equal(1, PlayerPrefs.GetInt("Clic_Enable"));
	}

	[Fact]
	public void CashOutEndsTheGameAndRanksTheScore()
	{
		PlayerPrefs.SetInt("Best1", 1000);
		Answer(true);
		Run(25);
		Host.Click("moneytext");
		Run(2.9f);
		Assert.False(Shown("guiscore"));
		Run(0.2f);
		Assert.Equal(wall.nb_eteint + " 000 €", Text("guiscore"));
		// The existing 1000 stays first and the round's score, nb_eteint, ranks second.
		Assert.Equal(new[] { 1000, wall.nb_eteint, 0 }, new[] { "Best1", "Best2", "Best3" }.Select(PlayerPrefs.GetInt));
	}

	// One round takes the three left: the wall is empty, the end screen shows and the score ranks.
	[Fact]
	public void EmptyWallEndsTheGame()
	{
		// Build makes 100 cubes, x from 6 to 402 in steps of 4, so 97 are turned black and 3 stay
		// blue.
		foreach (var cube in GameObject.FindGameObjectsWithTag("Blue Screen").Skip(3))
		{
			cube.GetComponent<Renderer>().material = wall.off_screen;
			cube.tag = "Black Screen";
		}
		wall.nb_eteint = 97;
		wall.random = 3;
		Answer(true);
		Run(40);
		Assert.Equal(100, wall.nb_eteint);
		Assert.Equal("100 000 €", Text("guiscore"));
		Assert.Equal(new[] { 100, 0, 0 }, new[] { "Best1", "Best2", "Best3" }.Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void ClicTrustRedsOnlyOtherAnswers()
	{
		var cubes = GameObject.FindGameObjectsWithTag("Blue Screen");
		// The 100 cubes split 50/50; with faux23 set to 4, four r2 cubes turn red, leaving 46.
		for (int c = 0; c < cubes.Length; c++)
			cubes[c].tag = c % 2 == 0 ? "Blue Screen r1" : "Blue Screen r2";
		PlayerPrefs.SetInt("Clic Trust", 1);
		PlayerPrefs.SetInt("reponse", 1);
		PlayerPrefs.SetInt("faux23", 4);
		PlayerPrefs.SetInt("MobScreen", 1);
		Run(4);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Red Screen").Length);
		Assert.Equal(50, GameObject.FindGameObjectsWithTag("Blue Screen r1").Length);
		Assert.Equal(46, GameObject.FindGameObjectsWithTag("Blue Screen r2").Length);
	}

	[Fact]
	public void TemprMovesAndRestartsTheQuestion()
	{
		Host.Click("Bouton_Play");
		Run(0.02f);
		var question = GameObject.Find("Question");
		float z = question.transform.position.z;
		question.GetComponent<GUIText>().text = "";
		Run(0.02f);
		Assert.Equal(z + 0.12f, question.transform.position.z, 4);
		Run(0.5f);
		Assert.Equal(questions.questions[0], Text("Question"));
	}
}
