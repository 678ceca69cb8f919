// The host's part: builds each scene's objects in code, as the Unity scenes would, with blank placeholder art and sound.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers a builder for each scene name with Engine. Each builder creates GameObjects at world
/// positions and attaches the scripts through Add, so their public sprite and clip arrays are
/// filled before use. Scripts then find these objects by name or tag.
/// </summary>
public static class Scenes
{
	// Placeholder counts for the public Sprite[]/AudioClip[] slots that the scripts index.
	static int Count(string field)
	{
		// Field names not listed get 64 slots. "Chr" gets 135, five blocks of 27 that
		// Game_WarpJudge.ChangeMyChr indexes as chr * 27.
		switch (field)
		{
			case "Chr": return 5 * 27;
			case "Chip_Chr": return 512;
			case "Font_Chr": return 128;
			case "chara_Chr": return 28;
			case "srChr": return 44;
			default: return 64;
		}
	}

	static string Label(string field, int i)
	{
		// Font slots are labelled with their ASCII character for codes 32 to 126 and "?"
		// otherwise. Other fields become e.g. "Chip_05", "chr_05" or "srchr_03", using at least
		// two digits.
		if (field == "Font_Chr") return i >= 32 && i < 127 ? ((char)i).ToString() : "?";
		return field.Replace("_Chr", "").Replace("Chr", "chr") + "_" + i.ToString("D2");
	}

	// Fills every public Sprite[] and AudioClip[] slot of a behaviour with named blanks.
	public static void Fill(Component c)
	{
		// Only public instance fields are touched; private or static arrays keep their values.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.FieldType == typeof(Sprite[]))
			{
				var a = f.GetValue(c) as Sprite[];
				// A non-empty array keeps its length but every slot is replaced; a null or empty
				// one gets Count's length.
				if (a == null || a.Length == 0) a = new Sprite[Count(f.Name)];
				for (int i = 0; i < a.Length; i++) a[i] = new Sprite(Label(f.Name, i));
				// Written back because a new array may have been made above.
				f.SetValue(c, a);
			}
			else if (f.FieldType == typeof(AudioClip[]))
			{
				var a = f.GetValue(c) as AudioClip[];
				// Clip names are "bgm_NN" for fields whose names start with "bgm" and "se_NN"
				// otherwise; the array length is kept.
				string kind = f.Name.StartsWith("bgm") ? "bgm_" : "se_";
				for (int i = 0; i < a.Length; i++) a[i] = new AudioClip(kind + i.ToString("D2"));
			}
		}
	}

	/// <summary>
	/// A SpriteRenderer is added only when a sprite name is given. Callers that later call
	/// GetComponent&lt;SpriteRenderer&gt; pass one.
	/// </summary>
	public static GameObject Obj(string name, float x, float y, string sprite = null, string tag = null)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		if (tag != null) go.tag = tag;
		if (sprite != null) go.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		Fill(c);
		return c;
	}

	// A button: a sprite with a collider (world units) that the scripts find by tag.
	public static GameObject Button(string name, float x, float y, string tag = null, int layer = 0)
	{
		// The sprite is the lower-cased name and the tag defaults to the name, e.g. "Button_OK"
		// gets sprite "button_ok" and tag "Button_OK". The box is 0.6 by 0.2 world units.
		var go = Obj(name, x, y, name.ToLower(), tag ?? name);
		go.layer = layer;
		go.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.2f);
		return go;
	}

	public static GameObject Text(string name, float x, float y)
	{
		var go = Obj(name, x, y);
		Add<CharParent>(go);
		return go;
	}

	static GameObject UIText(string name, float x, float y, Transform parent = null)
	{
		var go = Obj(name, x, y);
		go.AddComponent<Text>();
		if (parent != null) go.transform.SetParent(parent);
		return go;
	}

	static void Talk()
	{
		var talk = Obj("TalkBack", 0, -0.9f, "talk_window");
		var ct = Add<CharaTalk>(talk);
		// The two text children are what CharaTalk.StartCT and Update write into, so both fields
		// must be set here before any talk starts.
		ct.nameText = UIText("TalkName", -1.8f, -0.75f, talk.transform).GetComponent<Text>();
		ct.talkText = UIText("TalkText", -1.8f, -0.95f, talk.transform).GetComponent<Text>();
	}

	static GameObject BG(string name, float x, float y)
	{
		var go = Obj(name, x, y);
		Add<BGParent>(go);
		return go;
	}

	// Every scene: its fade cover, and the SoundManager unless one was kept.
	static void Common()
	{
		var fade = Obj("FadeCover", 0, 0, "fade_cover");
		// Order 1000 draws the fade cover above sprites with a lower sorting order.
		fade.GetComponent<SpriteRenderer>().sortingOrder = 1000;
		Add<FadeChange>(fade);
		// Game_WarpJudge.Leave keeps the SoundManager across loads, so this check stops a second
		// one from being built. The two AudioSources become its music and effect channels.
		if (GameObject.Find("SoundManager") == null)
		{
			var sm = Obj("SoundManager", 0, 0);
			var m = Add<SoundManager>(sm);
			m.bgmSource = sm.AddComponent<AudioSource>();
			m.seSource = sm.AddComponent<AudioSource>();
		}
	}

	public static void Register()
	{
		Engine.RegisterScene("rogo", () => { Common(); Add<RogoTimer>(Obj("RogoTimer", 0, 0, "logo")); });
		Engine.RegisterScene("title", () =>
		{
			Common();
			Obj("TitleBack", 0, 0, "title_back");
			UIText("Copyright", -1.0f, -1.1f);
			Button("Button_NewGame", 0, -0.3f);
			Button("Button_STest", 0, -0.6f);
			var link = Obj("PrivacyLink", 1.6f, -1.1f, "privacy_link");
			link.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.15f);
			Add<Title_PrivacyLink>(link);
			Add<Title_ButtonCtrl>(Obj("TitleCtrl", 0, 0));
		});
		Engine.RegisterScene("fsel", () =>
		{
			Common();
			// File slots A to C run down in 0.6 steps, e.g. i 2 is "Button_FileC" at y -0.6 with
			// its text 0.2 higher.
			for (int i = 0; i < 3; i++)
			{
				string f = ((char)('A' + i)).ToString();
				Button("Button_File" + f, 0, 0.6f - i * 0.6f);
				Text("CharParent_File_" + f, -1.2f, 0.6f - i * 0.6f + 0.2f);
			}
			Add<FSel_ButtonCtrl>(Obj("FSelCtrl", 0, 0));
		});
		Engine.RegisterScene("stest", () =>
		{
			Common();
			Text("CharParent_STestNC", -0.6f, 0.9f);
			Text("CharParent_BGMNC", -1.2f, 0.3f);
			Text("CharParent_SENC", -1.2f, -0.3f);
			Text("CharParent_BGMTrack", -0.4f, 0.3f);
			Text("CharParent_SETrack", -0.4f, -0.3f);
			Button("Button_BPrev", 0.3f, 0.3f); Button("Button_BNext", 0.9f, 0.3f); Button("Button_BPlay", 1.5f, 0.3f);
			Button("Button_SPrev", 0.3f, -0.3f); Button("Button_SNext", 0.9f, -0.3f); Button("Button_SPlay", 1.5f, -0.3f);
			Button("Button_OK", 0, -0.9f);
			Add<STest_ButtonCtrl>(Obj("STestCtrl", 0, 0));
		});
		// The objects each story demo finds.
		string[][] story = {
			new[] { "Plane", "Nida", "Shot" }, new[] { "Mona", "Nida" }, new[] { "Mona", "Nida", "Syakin" },
			new[] { "Mona", "Giko", "Moraler", "Ci", "Fusa", "Nida", "Plane" }, new[] { "Mona", "Syakin" } };
		// n is read only to build the scene name at registration. cast is declared inside the
		// loop, so each lambda keeps its own list.
		for (int n = 0; n < 5; n++)
		{
			string[] cast = story[n];
			Engine.RegisterScene("storyd_" + n, () =>
			{
				Common();
				Talk();
				BG("BGParent_Back", -2.0f, -0.6f);
				BG("BGParent_Main", -2.0f, -1.2f);
				for (int i = 0; i < cast.Length; i++)
				{
					// The default x steps left by 0.2 per cast member, e.g. the third at -2.3;
					// three names get fixed positions instead.
					var go = Obj(cast[i], -1.9f - i * 0.2f, -0.13f, cast[i].ToLower());
					if (cast[i] == "Plane") go.transform.position = new Vector3(0.4f, 0.6f, 0);
					if (cast[i] == "Shot") go.transform.position = new Vector3(1.9f, -0.4f, 0);
					if (cast[i] == "Syakin") go.transform.position = new Vector3(1.44f, 0.2f, 0);
					// A reference comparison, true only inside the first demo, where Nida starts
					// hidden.
					if (cast[i] == "Nida" && cast == story[0]) go.GetComponent<SpriteRenderer>().enabled = false;
				}
				Add<StoryD_ButtonCtrl>(Obj("StoryDCtrl", 0, 0));
			});
		}
		Engine.RegisterScene("ssel", () =>
		{
			Common();
			string[] names = { "button_mona", "button_giko", "button_moraler", "button_ci", "button_fusa" };
			// Each character button carries the tag at the same index, e.g. button_giko is tagged
			// "Button_Continue". They start greyed to half brightness.
			string[] tags = { "Button_NewGame", "Button_Continue", "Button_Manual", "Button_STest", "Button_Delete" };
			for (int i = 0; i < 5; i++)
			{
				var b = Button(names[i], -1.6f + i * 0.8f, 0.9f, tags[i]);
				b.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1);
			}
			Text("CharParent_Stage", -0.3f, 0.5f);
			BG("BGParent_StageSel", 0, 0);
			Obj("StageSel_plain0", 0, 0, "plain0"); Obj("StageSel_plain1", 0, 0, "plain1"); Obj("StageSel_syakin", 0, 0, "syakin");
			Button("Button_SPrev", -1.6f, 0.5f); Button("Button_SNext", 1.6f, 0.5f);
			Button("Button_Start", -1.0f, -1.0f); Button("Button_Shop", 0, -1.0f); Button("Button_OK", 1.0f, -1.0f);
			Add<SSel_ButtonCtrl>(Obj("SSelCtrl", 0, 0));
		});
		Engine.RegisterScene("ishop", () =>
		{
			Common();
			BG("BGParent_Main", -2.0f, -1.2f);
			Text("CharParent_MyWarall", 1.2f, 1.0f);
			Text("CharParent_Price", 1.2f, 0.7f);
			for (int i = 0; i < 3; i++) Obj("ItemPanel_" + i, -0.6f + i * 0.6f, 0.3f, "item_panel");
			Talk();
			Button("Button_BPrev", -1.2f, 0.3f); Button("Button_BNext", 1.2f, 0.3f);
			Button("Button_BPlay", 0, -0.2f); Button("Button_OK", 1.6f, -0.2f);
			Add<IShop_ButtonCtrl>(Obj("IShopCtrl", 0, 0));
		});
		Engine.RegisterScene("game", Game);
		Engine.RegisterScene("over", () =>
		{
			Common();
			Text("CharParent_GOverNC", -0.4f, 0.4f);
			Button("Button_Continue", -0.6f, -0.4f); Button("Button_OK", 0.6f, -0.4f);
			Add<Over_ButtonCtrl>(Obj("OverCtrl", 0, 0));
		});
		Engine.RegisterScene("staffr", () =>
		{
			Common();
			string[] walkers = { "Mona", "Giko", "Moraler", "Ci", "Fusa" };
			for (int i = 0; i < walkers.Length; i++) Obj(walkers[i], -1.6f + i * 0.3f, -0.9f, walkers[i].ToLower());
			// Four backdrops at x -1.5, -0.5, 0.5 and 1.5.
			for (int i = 0; i < 4; i++) Obj("backg_" + i, -1.5f + i * 1.0f, 0.8f, "backg");
			BG("BGParent_Back", -2.0f, -1.2f);
			Text("CharParent_TFP", -0.8f, 0.2f); Text("CharParent_PB", -0.5f, -0.2f); Text("CharParent_TJ", -0.5f, -0.4f);
			Add<StaffR_FieldScrl>(Obj("StaffRCtrl", 0, 0));
		});
		// Builds template objects once and registers them under Resources paths. Game_EnemyBorn
		// loads "Prefabs/Enemy" and clones it. The enemy uses the same 0.01 scale as the player.
		Engine.Build(() =>
		{
			var sr = Obj("CharParent_SR", 0, 0);
			Add<CharParent>(sr); sr.AddComponent<StaffR_ObjectScrl>();
			Resources.Register("Prefabs/CharParent_SR", sr);
			var cast = Obj("CastObject_SR", 0, 0, "cast");
			cast.AddComponent<StaffR_ObjectScrl>();
			Resources.Register("Prefabs/CastObject_SR", cast);
			var enemy = Obj("Enemy", 0, 0, "enemy", "Enemy");
			enemy.transform.localScale = new Vector3(0.01f, 0.01f, 1);
			enemy.AddComponent<BoxCollider2D>();
			Add<Game_EnemyCtrl>(enemy);
			Resources.Register("Prefabs/Enemy", enemy);
		});
	}

	/// <summary>
	/// Used both as the layer of the item-box buttons and, as 1 &lt;&lt; 5 = 32, as the mask given
	/// to Game_ItemBox.
	/// </summary>
	const int IBoxLayer = 5;

	static void Game()
	{
		Common();
		// Game_WarpJudge takes BGParent and Game_FieldScrl from its own object, so all three must
		// share this one.
		var main = BG("BGParent_Main", -2.0f, -1.2f);
		Add<Game_FieldScrl>(main);
		Add<Game_WarpJudge>(main);
		BG("BGParent_Back", -2.0f, -1.2f);
		Obj("Rain", 0, 0, "rain");
		Obj("Lake", 0, -1.2f, "lake");
		Add<Game_EnemyBorn>(Obj("EnemyParent", 0, 0));
		var my = Obj("My", 0, 0, "my", "My");
		// At 0.01 scale, sizes are in field units: 14 by 22 becomes 0.14 by 0.22 world units. This
		// matches the 0.01 factor Game_WarpJudge uses to place the player.
		my.transform.localScale = new Vector3(0.01f, 0.01f, 1);
		var box = my.AddComponent<BoxCollider2D>();
		box.offset = new Vector2(0, -4); box.size = new Vector2(14, 22);
		var mc = Add<Game_MyCtrl>(my);
		// Nine masks, all zero until set elsewhere.
		mc.ckLM = new LayerMask[9];
		var lift = Obj("LiftCol", 0, 0, null, "LiftCol");
		lift.transform.localScale = new Vector3(0.01f, 0.01f, 1);
		// Parented with zero local position, so the lift sensor follows the player; its box sits
		// 14 units below the centre.
		lift.transform.SetParent(my.transform);
		lift.transform.localPosition = new Vector3(0, 0, 0);
		var lbox = lift.AddComponent<BoxCollider2D>();
		lbox.offset = new Vector2(0, -14); lbox.size = new Vector2(10, 4);
		Text("CharParent_Life", -1.9f, 1.1f); Text("CharParent_Pow", -1.9f, 1.0f);
		Text("CharParent_Boss", 0.1f, 1.1f); Text("CharParent_Zanki", 1.5f, 1.0f);
		var ibox = Obj("ItemBox", 0, 0, "itembox_back");
		string[] panels = { "IBox_PDrink", "IBox_SDrink", "IBox_ExitP", "IBox_CChange", "IBox_FallG", "IBox_AtkUp", "IBox_WpnP_0", "IBox_WpnP_1", "IBox_WpnP_2", "IBox_WpnP_3", "IBox_WpnP_4", "IBox_SPow" };
		// Six panels per row, e.g. i 7 is in column 1, row 1, at x -0.9 and y 0.2.
		for (int i = 0; i < panels.Length; i++) Obj(panels[i], -1.5f + (i % 6) * 0.6f, 0.6f - (i / 6) * 0.4f, panels[i].ToLower()).transform.SetParent(ibox.transform);
		string[] buttons = { "Button_FileA", "Button_FileB", "Button_FileC", "Button_FileD" };
		for (int i = 0; i < 4; i++) Button(buttons[i], -1.5f + i * 1.0f, -0.4f, null, IBoxLayer).transform.SetParent(ibox.transform);
		string[] counts = { "CharParent_PDrinkC", "CharParent_SDrinkC", "CharParent_FallGC", "CharParent_AtkUpC", "CharParent_Coin" };
		for (int i = 0; i < counts.Length; i++) Text(counts[i], -1.5f + i * 0.7f, 0.0f).transform.SetParent(ibox.transform);
		// The mask has only the bit of the layer the four file buttons were put on.
		Add<Game_ItemBox>(ibox).ckLM = 1 << IBoxLayer;
	}
}
