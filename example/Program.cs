// The start: does the host's part that Unity and the game's scene would. It makes the objects that
// the scripts look up by name, wires their public fields, then reads the player's lines: a number
// is that many seconds of frames, anything else the name of the object clicked.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Scene
{
	public static GameObject Make(string name, GameObject parent = null, string text = null)
	{
		var made = new GameObject(name);
		if (parent != null)
			made.transform.parent = parent.transform;
		if (text != null)
			made.AddComponent<GUIText>().text = text;
		return made;
	}

	// "Mur" and "Question" come before the cameras, whose Start hides "Question" and "Screen de Fin".
	public static void Build()
	{
		Host.Clear();
		var blue = new Material();
		var mur = Make("Mur");
		var wall = mur.AddComponent<_1v100_mob_light>();
		wall.red_light = new Material();
		wall.off_screen = new Material();
		for (int x = 6; x <= 402; x += 4)
		{
			var cube = Make("Cube_" + x.ToString("000"), mur);
			cube.tag = "Blue Screen";
			cube.AddComponent<Renderer>().material = blue;
		}
		var question = Make("Question", null, "");
		var questions = question.AddComponent<Questions>();
		questions.reponses = new[] { 1, 2, 3 }.Select(n => Make("Reponse " + n, question, "")).ToArray();
		foreach (var reponse in questions.reponses)
			reponse.AddComponent<clic_reponse>();
		question.AddComponent<tempr>().scrip = question;
		var elimination = Make("Elimination gui");
		Make("People nb", elimination, "");
		Make("money text", elimination, "");
		var fin = Make("Screen de Fin");
		Make("guiscore", fin, "");
		var bestscore = Make("Best Scores");
		Make("Ecran_Noir");
		var jokers = Make("Jokers");
		var compteur = Make("Compteur", null, "");
		Make("Son d'ambiance").AddComponent<AudioSource>();
		var validm = Make("validm");
		var validcash = Make("validcash");
		validm.SetActive(false);
		validcash.SetActive(false);
		var mob_continue = Make("Mob continue");
		foreach (var bouton in new[] { Make("moneytext", mob_continue, ""), Make("Mob", mob_continue, "Continuer") })
		{
			var press = bouton.AddComponent<Press_mb_continue>();
			press.Ecran_de_fin = fin;
			press.Ecran_de_bestscore = bestscore;
			press.validm = validm;
			press.validcash = validcash;
			press.Jokers = jokers;
			press.Questions = question;
			press.Mob_cont = mob_continue;
		}
		wall.bip = mur.AddComponent<AudioSource>();
		wall.Jokers = jokers;
		wall.mob_continue = mob_continue;
		wall.compteurtext = compteur;
		questions.Ecran_de_fin = fin;
		Make("Bouton_Play", null, "Jouer").AddComponent<clic_bouton>();
		Make("Bouton_Exit", null, "Quitter").AddComponent<clic_bouton>();
		var princ = Make("Camera principale");
		var cams = princ.AddComponent<cameras>();
		cams.cam_princ = princ.AddComponent<Camera>();
		cams.cam_start = Make("Camera de depart").AddComponent<Camera>();
		cams.compteur = compteur;
	}
}

public static class Program
{
	public static void Main()
	{
		Scene.Build();
		Host.Frame(0.02f);
		Show();
		for (string line; !Host.quit && (line = Console.ReadLine()) != null; Show())
		{
			if (float.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
				for (int frame = 0; frame < Math.Round(seconds / 0.02f) && !Host.quit; frame++)
					Host.Frame(0.02f);
			else
				Host.Click(line.Trim());
		}
	}

	// The texts now shown, one a line.
	static void Show()
	{
		Console.WriteLine("--");
		foreach (var text in Host.components.OfType<GUIText>().Where(t => t.gameObject.activeInHierarchy))
			Console.WriteLine(text.name + ": " + text.text.Replace("\n", " "));
	}
}
