// The start: a console player that does the host's part (scenes, input, what the screen shows).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Every report line goes to this writer; Start swaps in another one when it is given one.
	/// </summary>
	static TextWriter output = Console.Out;
	/// <summary>
	/// Starts empty, so the first Report always prints the scene that Start loaded.
	/// </summary>
	static string lastScene = "";
	/// <summary>
	/// Counts of AudioSource.history and Application.openedURLs entries already printed, so that
	/// Report prints each entry once.
	/// </summary>
	static int sounds, urls;

	public static int Main(string[] args)
	{
		string file = null;
		// The default prefs file; a later --prefs argument replaces it.
		PlayerPrefs.path = "mona.prefs";
		for (int i = 0; i < args.Length; i++)
		{
			// --prefs and --seed each take the next argument as their value; any other argument
			// names the command file, and the last such argument wins.
			if (args[i] == "--prefs") PlayerPrefs.path = args[++i];
			else if (args[i] == "--seed") UnityEngine.Random.InitState(int.Parse(args[++i]));
			else file = args[i];
		}
		// With no file named, commands come from standard input.
		TextReader input = file == null ? Console.In : new StreamReader(file);
		Start();
		string line;
		while ((line = input.ReadLine()) != null)
		{
			// The first failing command prints its message and ends the run with exit code 1, so
			// no later lines run.
			try { Run(line); }
			catch (Exception e) { output.WriteLine("error: " + e.Message); return 1; }
		}
		return 0;
	}

	public static void Start(TextWriter writer = null)
	{
		if (writer != null) output = writer;
		Scenes.Register();
		// Scenes must be registered before a scene can load; with frame still 0, the first line
		// printed is "[0] scene rogo".
		Engine.LoadScene("rogo");
		Report();
	}

	// One command: wait N | click NAME | click X Y | hold BUTTON | release BUTTON | axis NAME VALUE | show
	public static void Run(string line)
	{
		// Runs of spaces and tabs count as one separator, so "  wait   3" gives the words "wait"
		// and "3".
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # do nothing.
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		switch (w[0])
		{
			case "wait":
				// Each frame is reported as it runs; a count of 0 or less runs no frames.
				for (int i = int.Parse(w[1]); i > 0; i--) Frame();
				break;
			case "click":
				Vector3 at;
				// With three words the click uses raw coordinates: "click 1.5 -0.2" clicks at
				// (1.5, -0.2, 0), in the same units as transform positions.
				if (w.Length == 3) at = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
				else
				{
					// An active object whose name matches wins over one whose tag matches; within
					// each search the earliest in creation order is taken.
					GameObject go = Engine.Live().FirstOrDefault(o => o.activeInHierarchy && o.name == w[1]) ?? Engine.Live().FirstOrDefault(o => o.activeInHierarchy && o.tag == w[1]);
					if (go == null) throw new ArgumentException("nothing named " + w[1] + " on screen");
					at = go.transform.position;
					var box = go.GetComponent<BoxCollider2D>();
					// Moves the point to the box's centre. For example, position (1, 0), offset
					// (0.1, 0.2) and local scale (2, 1) give (1.2, 0.2).
					if (box != null) at = at + new Vector3(box.offset.x * go.transform.localScale.x, box.offset.y * go.transform.localScale.y, 0);
				}
				Input.Click(at);
				// Input.EndFrame clears the click at the end of this step, so scripts see it
				// during exactly one frame.
				Frame();
				break;
			// A held button stays down for every later frame until release; GetButtonDown is true
			// only in the first frame after the hold.
			case "hold": Input.SetButton(w[1], true); break;
			case "release": Input.SetButton(w[1], false); break;
			// The value persists until the axis is set again.
			case "axis": Input.SetAxis(w[1], float.Parse(w[2])); break;
			case "show": Show(); break;
			default: throw new ArgumentException("unknown command " + w[0]);
		}
	}

	static void Frame()
	{
		Engine.Step();
		Report();
	}

	// Scene changes, music, sound effects and opened addresses as they happen.
	static void Report()
	{
		string scene = SceneManager.GetActiveScene().name;
		// A scene line is printed only when the active scene has changed since the last report.
		if (scene != lastScene) { output.WriteLine("[" + Engine.frame + "] scene " + scene); lastScene = scene; }
		// Each loop resumes at the first entry not yet printed and stamps it with the current
		// frame.
		for (; sounds < AudioSource.history.Count; sounds++) output.WriteLine("[" + Engine.frame + "] " + AudioSource.history[sounds]);
		for (; urls < Application.openedURLs.Count; urls++) output.WriteLine("[" + Engine.frame + "] open URL " + Application.openedURLs[urls]);
	}

	/// <summary>
	/// Sprites whose position falls outside this box are left out of Show.
	/// </summary>
	static bool OnScreen(Vector3 p) { return -2.2f <= p.x && p.x <= 2.2f && -1.4f <= p.y && p.y <= 1.4f; }

	/// <summary>
	/// True for the letter and tile sprites under a CharParent or BGParent; Show reports those as
	/// joined text and tile counts instead.
	/// </summary>
	static bool Part(GameObject go)
	{
		var parent = go.transform.parent;
		return parent != null && (parent.GetComponent<CharParent>() != null || parent.GetComponent<BGParent>() != null);
	}

	// What the screen shows: texts, sprites with positions, tile layers, and the field around the player.
	public static void Show()
	{
		output.WriteLine("== frame " + Engine.frame + ", scene " + SceneManager.GetActiveScene().name);
		var live = Engine.Live().Where(o => o.activeInHierarchy).ToList();
		foreach (GameObject go in live)
		{
			var cp = go.GetComponent<CharParent>();
			// The names of a CharParent's letter sprites are joined into one text line.
			if (cp != null && go.transform.childCount > 0)
			{
				string text = "";
				for (int i = 0; i < go.transform.childCount; i++)
					if (!go.transform.GetChild(i).gameObject.Equals(null)) text += go.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite.name;
				output.WriteLine("text " + go.name + ": " + text + " at " + go.transform.position);
			}
			var t = go.GetComponent<Text>();
			// Newlines in UI text print as " / " to keep each report on one line.
			if (t != null && t.text != "") output.WriteLine("text " + go.name + ": " + t.text.Replace("\n", " / "));
		}
		foreach (GameObject go in live)
		{
			var sr = go.GetComponent<SpriteRenderer>();
			// Skips objects with no renderer, a disabled renderer or no sprite, letters and tiles,
			// fully transparent sprites, and sprites off screen.
			if (sr == null || !sr.enabled || sr.sprite == null || Part(go) || sr.color.a <= 0f || !OnScreen(go.transform.position)) continue;
			output.WriteLine("sprite " + go.name + " " + sr.sprite.name + " at " + go.transform.position + (sr.flipX ? " flipped" : "") +
				(sr.color.r < 1f || sr.color.g < 1f || sr.color.b < 1f || sr.color.a < 1f ? " " + sr.color : ""));
		}
		foreach (GameObject go in live)
			if (go.GetComponent<BGParent>() != null)
			{
				int set = 0;
				// Counts the children whose sprite is not named "Chip_00".
				for (int i = 0; i < go.transform.childCount; i++) if (go.transform.GetChild(i).GetComponent<SpriteRenderer>().sprite.name != "Chip_00") set++;
				output.WriteLine("tiles " + go.name + " at " + go.transform.position + ": " + set + " chips drawn");
			}
		if (SceneManager.GetActiveScene().name == "game") Field();
	}

	// The tile map on screen (# wall, = platform, H ladder, ~ ice, > < conveyor, E exit), the player @ and enemies e.
	static void Field()
	{
		output.WriteLine("field " + Game_StageInit.fldw + "x" + Game_StageInit.fldh + " scroll (" + Game_FieldScrl.scrx + ", " + Game_FieldScrl.scry + ") player (" + Game_MyCtrl.myx.ToString("0.0") + ", " + Game_MyCtrl.myy.ToString("0.0") +
			") life " + Game_MyCtrl.mylife + " lives " + Game_WarpJudge.zanki + " coins " + Game_WarpJudge.coin + " gamef " + Game_WarpJudge.gamef + (Game_WarpJudge.missf ? " MISS" : "") + (Game_WarpJudge.pausef ? " PAUSE" : ""));
		// The value stored in fldhit is used as an index into this string, so 3 shows 'H'; 0 picks
		// '.', which is then blanked.
		string marks = ".#=H~><)(E";
		// Converts the scroll to tiles of 16 units; for example, scrx 40 gives x0 2.
		int x0 = Game_FieldScrl.scrx / 16, y0 = Game_FieldScrl.scry / 16;
		var enemies = GameObject.Find("EnemyParent").transform;
		// Prints 16 rows, top row first, because ty grows upward; each row is 26 cells wide.
		for (int ty = y0 + 15; ty >= y0; ty--)
		{
			var row = new char[26];
			for (int tx = x0; tx < x0 + 26; tx++)
			{
				char c = ' ';
				// Cells outside the field stay blank; the map is stored row by row, with a row's
				// width equal to fldw.
				if (tx >= 0 && tx < Game_StageInit.fldw && ty >= 0 && ty < Game_StageInit.fldh) c = marks[Game_StageInit.fldhit[ty * Game_StageInit.fldw + tx]];
				if (c == '.') c = ' ';
				row[tx - x0] = c;
			}
			for (int i = 0; i < enemies.childCount; i++)
			{
				Vector3 p = enemies.GetChild(i).GetComponent<Game_EnemyCtrl>().GetPos();
				int ex = Mathf.FloorToInt(p.x / 16) - x0;
				// An enemy is marked in the tile that holds its position, and only when it lies in
				// this row and within the 26 columns; 'e' covers the tile mark.
				if (Mathf.FloorToInt(p.y / 16) == ty && ex >= 0 && ex < 26) row[ex] = 'e';
			}
			int mx = Mathf.FloorToInt(Game_MyCtrl.myx / 16) - x0;
			// The player is placed last, so '@' shows even where an enemy shares the tile.
			if (Mathf.FloorToInt(Game_MyCtrl.myy / 16) == ty && mx >= 0 && mx < 26) row[mx] = '@';
			output.WriteLine("|" + new string(row) + "|");
		}
		for (int i = 0; i < enemies.childCount; i++)
		{
			var ec = enemies.GetChild(i).GetComponent<Game_EnemyCtrl>();
			output.WriteLine("enemy " + ec.GetNum() + " at (" + ec.GetPos().x.ToString("0") + ", " + ec.GetPos().y.ToString("0") + ") life " + ec.GetLife() + (ec.GetDie() ? " dying" : ""));
		}
	}
}
