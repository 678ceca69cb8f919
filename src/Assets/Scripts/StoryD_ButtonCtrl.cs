/*
 * Plays one of five scripted story scenes, chosen in Start from the active scene name, and then
 * loads the scene that follows it. Start looks up the talk box, the sound manager and the scene
 * objects into charaGO, lays out the background tile layers and sets the flags. Each Update frame
 * waits for the fade-in, runs the scene's continuous animations and any scripted walk, and
 * otherwise alternates between starting the dialogue line for talkn and waiting for a click or
 * Jump to advance it. When talkn reaches the scene's last step, the scene fades out and the next
 * scene is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StoryD_ButtonCtrl : MonoBehaviour
{
	/// <summary>
	/// Field size in chips, read from the header row of the stage CSV; scene 0 never sets them.
	/// </summary>
	int fldw, fldh;
	/// <summary>
	/// scenen is 0–4 as picked in Start; talkn is the current dialogue step and only grows, by one
	/// per accepted click.
	/// </summary>
	int scenen, talkn;
	/// <summary>
	/// talkf[0] is true while a scripted walk runs and holds back the dialogue; talkf[1] is true
	/// once the line for talkn has been started and the script is waiting for input.
	/// </summary>
	bool[] talkf = new bool[2];
	/// <summary>
	/// Set when the last step is reached; from then on Update only waits for the fade-out to end
	/// and then loads the next scene.
	/// </summary>
	bool scenelf;
	CharaTalk storydCT;
	SoundManager soundM;
	CSVReader csvCB = new CSVReader();
	/// <summary>
	/// Scene objects looked up in Start; what each slot holds differs per scene, so Update indexes
	/// it together with scenen.
	/// </summary>
	GameObject[] charaGO = new GameObject[9];
	/// <summary>
	/// Both start at -1 so that the first increment in Update yields frame 0.
	/// </summary>
	int animc, walkc;

	/// <summary>
	/// Assigned outside this code. The walk code reads four sprites per character, three walk
	/// frames at offsets 0–2 and a standing pose at 3, so character n starts at n*4.
	/// </summary>
	public Sprite[] chara_Chr;

	// Use this for initialization
	void Start()
	{
		// Any scene name not listed here, including storyd_4, maps to scene 4.
		if (SceneManager.GetActiveScene().name == "storyd_0")
		{
			scenen = 0;
		}
		else if (SceneManager.GetActiveScene().name == "storyd_1")
		{
			scenen = 1;
		}
		else if (SceneManager.GetActiveScene().name == "storyd_2")
		{
			scenen = 2;
		}
		else if (SceneManager.GetActiveScene().name == "storyd_3")
		{
			scenen = 3;
		}
		else
		{
			scenen = 4;
		}

		// Both objects must exist in every story scene: GameObject.Find returns null for a missing
		// name, and the GetComponent call then throws.
		storydCT = GameObject.Find("TalkBack").GetComponent<CharaTalk>();
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

		// Each case fills the charaGO slots that Update reads for that scene; scene 4 leaves slot
		// 3 empty because none of its branches use it.
		switch (scenen)
		{
			case 0:
				soundM.bgmPlay(0, 0.5f);
				charaGO[0] = GameObject.Find("BGParent_Back");
				charaGO[1] = GameObject.Find("Plane");
				charaGO[2] = GameObject.Find("Nida");
				charaGO[3] = GameObject.Find("Shot");

				// Scene 0 builds only this back layer, which Update then scrolls sideways.
				charaGO[0].GetComponent<BGParent>().ChangeScr(26, 8);

				// Chip values are written as 32*row + column, the same form the CSV loop below
				// builds.
				charaGO[0].GetComponent<BGParent>().FillChip(0, 0, (26 - 1), (8 - 2), 32 * 12 + 8, 1.0f, 1.0f, 1.0f); // 空
				charaGO[0].GetComponent<BGParent>().FillChip(0, 7, (26 - 1), (8 - 1), 32 * 12 + 7, 1.0f, 1.0f, 1.0f); // 地面（土）
				charaGO[0].GetComponent<BGParent>().PrioBG(160);

				talkf[0] = false;
				break;

			case 1:
				charaGO[0] = GameObject.Find("BGParent_Main");
				charaGO[1] = GameObject.Find("BGParent_Back");
				charaGO[2] = GameObject.Find("Mona");
				charaGO[3] = GameObject.Find("Nida");

				// Row 0 of the CSV carries the width in column 1 and the height in column 2; each
				// following row holds one line of chips, three columns per chip.
				csvCB.CSVRead("Stages/storydemo_field_0");
				fldw = int.Parse(csvCB.csvDatas[0][1]);
				fldh = int.Parse(csvCB.csvDatas[0][2]);

				charaGO[0].GetComponent<BGParent>().ChangeScr(fldw, fldh);
				for (int h = 0; h < fldh; h++)
				{
					for (int w = 0; w < fldw; w++)
					{
						// CSV rows run top to bottom while h runs the other way, so h=0 reads the
						// last data row: with fldh=8, h=0 reads row 8 and h=7 reads row 1. Columns
						// w*3+1 and w*3+2 give the column and the row in the sheet, so values 5
						// and 2 become chip 2*32+5=69.
						charaGO[0].GetComponent<BGParent>().SetChip(w, h, int.Parse(csvCB.csvDatas[(fldh - 1 - h) + 1][(w * 3) + 2]) * 32 + int.Parse(csvCB.csvDatas[(fldh - 1 - h) + 1][(w * 3) + 1]), 1.0f, 1.0f, 1.0f);
					}
				}

				// 39×11 fits the tiling below exactly: three repeats of the 13-wide pattern
				// across, with its four rows placed at rows 7–10.
				charaGO[1].GetComponent<BGParent>().ChangeScr(39, 11);

				charaGO[1].GetComponent<BGParent>().FillChip(0, 0, (39 - 1), (11 - 6), 32 * 11 + 7, 1.0f, 1.0f, 1.0f); // 空
				charaGO[1].GetComponent<BGParent>().FillChip(0, 6, (39 - 1), (11 - 5), 32 * 11 + 6, 1.0f, 1.0f, 1.0f); // 地面（土）

				for (int w = 0; w < 3; w++)
				{
					for (int h = 0; h < 4; h++)
					{
						for (int paturn = 0; paturn < 13; paturn++)
						{
							// Pattern value 6 becomes chip 0; every other value is offset into
							// sheet row 11, so value 2 becomes 32*11+2=354.
							if (Game_StageInit.mtpaturn[h * 13 + paturn] == 6)
							{
								charaGO[1].GetComponent<BGParent>().SetChip(w * 13 + paturn, h + 7, 0, 1.0f, 1.0f, 1.0f); // 地面
							}
							else
							{
								charaGO[1].GetComponent<BGParent>().SetChip(w * 13 + paturn, h + 7, Game_StageInit.mtpaturn[h * 13 + paturn] + 32 * 11, 1.0f, 1.0f, 1.0f); // 地面
							}
						}
					}
				}
				charaGO[1].GetComponent<BGParent>().PrioBG(160);

				// Starting with talkf[0] set makes the walk-in play before the first line is
				// shown.
				talkf[0] = true;
				break;

			case 2:
				charaGO[0] = GameObject.Find("BGParent_Main");
				charaGO[1] = GameObject.Find("BGParent_Back");
				charaGO[2] = GameObject.Find("Mona");
				charaGO[3] = GameObject.Find("Nida");
				charaGO[4] = GameObject.Find("Syakin");

				csvCB.CSVRead("Stages/storydemo_field_1");
				fldw = int.Parse(csvCB.csvDatas[0][1]);
				fldh = int.Parse(csvCB.csvDatas[0][2]);

				charaGO[0].GetComponent<BGParent>().ChangeScr(fldw, fldh);
				for (int h = 0; h < fldh; h++)
				{
					for (int w = 0; w < fldw; w++)
					{
						charaGO[0].GetComponent<BGParent>().SetChip(w, h, int.Parse(csvCB.csvDatas[(fldh - 1 - h) + 1][(w * 3) + 2]) * 32 + int.Parse(csvCB.csvDatas[(fldh - 1 - h) + 1][(w * 3) + 1]), 1.0f, 1.0f, 1.0f);
					}
				}

				charaGO[1].GetComponent<BGParent>().ChangeScr(25, 8);

				charaGO[1].GetComponent<BGParent>().FillChip(0, 0, (25 - 1), (8 - 2), 32 * 12 + 8, 1.0f, 1.0f, 1.0f); // 空
				charaGO[1].GetComponent<BGParent>().FillChip(0, 7, (25 - 1), (8 - 1), 32 * 12 + 7, 1.0f, 1.0f, 1.0f); // 地面（土）
				charaGO[1].GetComponent<BGParent>().PrioBG(160);

				talkf[0] = true;
				break;

			case 3:
				soundM.bgmPlay(19, 0.5f);
				charaGO[0] = GameObject.Find("BGParent_Main");
				charaGO[1] = GameObject.Find("BGParent_Back");
				charaGO[2] = GameObject.Find("Mona");
				charaGO[3] = GameObject.Find("Giko");
				charaGO[4] = GameObject.Find("Moraler");
				charaGO[5] = GameObject.Find("Ci");
				charaGO[6] = GameObject.Find("Fusa");
				charaGO[7] = GameObject.Find("Nida");
				charaGO[8] = GameObject.Find("Plane");

				csvCB.CSVRead("Stages/storydemo_field_0");
				fldw = int.Parse(csvCB.csvDatas[0][1]);
				fldh = int.Parse(csvCB.csvDatas[0][2]);

				charaGO[0].GetComponent<BGParent>().ChangeScr(fldw, fldh);
				for (int h = 0; h < fldh; h++)
				{
					for (int w = 0; w < fldw; w++)
					{
						charaGO[0].GetComponent<BGParent>().SetChip(w, h, int.Parse(csvCB.csvDatas[(fldh - 1 - h) + 1][(w * 3) + 2]) * 32 + int.Parse(csvCB.csvDatas[(fldh - 1 - h) + 1][(w * 3) + 1]), 1.0f, 1.0f, 1.0f);
					}
				}

				charaGO[1].GetComponent<BGParent>().ChangeScr(25, 8);

				charaGO[1].GetComponent<BGParent>().FillChip(0, 0, (25 - 1), (8 - 2), 32 * 12 + 8, 1.0f, 1.0f, 1.0f); // 空
				charaGO[1].GetComponent<BGParent>().FillChip(0, 7, (25 - 1), (8 - 1), 32 * 12 + 7, 1.0f, 1.0f, 1.0f); // 地面（土）
				charaGO[1].GetComponent<BGParent>().PrioBG(160);

				talkf[0] = true;
				break;

			case 4:
				charaGO[0] = GameObject.Find("BGParent_Main");
				charaGO[1] = GameObject.Find("BGParent_Back");
				charaGO[2] = GameObject.Find("Mona");
				charaGO[4] = GameObject.Find("Syakin");

				csvCB.CSVRead("Stages/storydemo_field_2");
				fldw = int.Parse(csvCB.csvDatas[0][1]);
				fldh = int.Parse(csvCB.csvDatas[0][2]);

				charaGO[0].GetComponent<BGParent>().ChangeScr(fldw, fldh);
				for (int h = 0; h < fldh; h++)
				{
					for (int w = 0; w < fldw; w++)
					{
						charaGO[0].GetComponent<BGParent>().SetChip(w, h, int.Parse(csvCB.csvDatas[(fldh - 1 - h) + 1][(w * 3) + 2]) * 32 + int.Parse(csvCB.csvDatas[(fldh - 1 - h) + 1][(w * 3) + 1]), 1.0f, 1.0f, 1.0f);
					}
				}

				charaGO[1].GetComponent<BGParent>().ChangeScr(25, 12);

				charaGO[1].GetComponent<BGParent>().FillChip(0, 0, (25 - 1), (12 - 1), 32 * 12 + 11, 1.0f, 1.0f, 1.0f); // 空
				charaGO[1].GetComponent<BGParent>().PrioBG(160);

				talkf[0] = true;
				break;
		}
		talkn = 0;
		talkf[1] = false;
		scenelf = false;

		animc = -1;

		walkc = -1;

		// Starts the fade-in; Update does nothing until FadeChange.isFadeIn reads false again.
		FadeChange.isFadeIn = true;
	}

	// Update is called once per frame
	void Update()
	{
		if (!scenelf)
		{
			if (!FadeChange.isFadeIn)
			{
				if (scenen == 0)
				{
					// The back layer scrolls left by 0.03 per frame and jumps right by 0.16
					// whenever it reaches -2.16, so it keeps looping within a narrow range.
					charaGO[0].transform.position = new Vector3(charaGO[0].transform.position.x - 0.030f, -0.6f, 0.0f);
					if (charaGO[0].transform.position.x <= -2.16f)
					{
						charaGO[0].transform.position = new Vector3(charaGO[0].transform.position.x + 0.160f, -0.6f, 0.0f);
					}

					if (talkn >= 2)
					{
						// From step 2 the shot climbs toward the upper left for 40 frames. On the
						// frame animc becomes 40, the hit sound plays, the plane sprite changes,
						// the object in slot 2 is shown and the shot is moved away. animc reaches
						// 41 on the next frame, after which only the falling motion below runs.
						if (animc <= 40)
						{
							animc++;
							charaGO[3].transform.position = new Vector3(charaGO[3].transform.position.x - 0.06f, charaGO[3].transform.position.y + 0.04f, 0.0f);
							if (animc == 40)
							{
								soundM.sePlay(13, 0.75f); // バキッ！
								charaGO[1].GetComponent<SpriteRenderer>().sprite = chara_Chr[1];
								charaGO[2].GetComponent<SpriteRenderer>().enabled = true;
								charaGO[3].transform.position = new Vector3(1.76f, -1.2f, 0.0f);
							}
						}
						else
						{
							charaGO[1].transform.position = new Vector3(charaGO[1].transform.position.x + 0.03f, charaGO[1].transform.position.y - 0.04f, 0.0f);
							charaGO[2].transform.position = new Vector3(charaGO[2].transform.position.x - 0.03f, charaGO[2].transform.position.y - 0.04f, 0.0f);
						}
					}
				}

				if (scenen == 2 || scenen == 4)
				{
					// The object in slot 4 bobs in an 80-frame cycle, 40 frames up by 0.001 and
					// then 40 frames down, so it returns to the same height each cycle.
					animc++;
					if (animc >= 80)
					{
						animc = 0;
					}
					if (animc < 40)
					{
						charaGO[4].transform.position = new Vector3(1.44f, charaGO[4].transform.position.y + 0.001f, 0.0f);
					}
					else
					{
						charaGO[4].transform.position = new Vector3(1.44f, charaGO[4].transform.position.y - 0.001f, 0.0f);
					}
				}

				if (scenen == 3)
				{
					if (talkn >= 2)
					{
						// From step 2 the plane drifts up and to the right every frame until the
						// scene ends.
						charaGO[8].transform.position = new Vector3(charaGO[8].transform.position.x + 0.005f, charaGO[8].transform.position.y + 0.0075f, 0.0f);
					}

					if (2 <= talkn && talkn < 4)
					{
						// During steps 2 and 3, slot 2 swaps between sprites 26 and 27 every 10
						// frames.
						animc++;
						if (animc >= 20)
						{
							animc = 0;
						}
						if (animc < 10)
						{
							charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[26];
						}
						else
						{
							charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[27];
						}
					}
				}

				// A scripted walk moves characters right by 0.03 per frame and ends by clearing
				// talkf[0], which lets the dialogue code below run again.
				if (talkf[0])
				{
					switch (scenen)
					{
						case 1:
							walkc++;
							charaGO[2].transform.position = new Vector3(charaGO[2].transform.position.x + 0.03f, -0.13f, 0.0f);
							// Every 8 frames the walk frame is picked from (walkc % 32) / 8,
							// giving the sequence 0, 1, 2, 1 over each 32 frames.
							if (walkc % 8 == 0)
							{
								switch ((walkc % 32) / 8)
								{
									case 0:
										charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[0];
										break;

									case 1:
									case 3:
										charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[1];
										break;

									case 2:
										charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[2];
										break;
								}
							}
							// walkc goes from -1 to 39, so the walk lasts 40 frames and covers 1.2
							// units before the standing sprite is set.
							if (walkc >= 39)
							{
								charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[3];
								walkc = 0;
								talkf[0] = false;
							}
							break;

						case 2:
							walkc++;
							for (int cn = 0; cn < 2; cn++)
							{
								charaGO[cn + 2].transform.position = new Vector3(charaGO[cn + 2].transform.position.x + 0.03f, -0.13f, 0.0f);
							}

							if (walkc % 8 == 0)
							{
								switch ((walkc % 32) / 8)
								{
									case 0:
										// The walker in slot 2 is the player's character, so its
										// sprites start at Game_MyCtrl.mychr * 4.
										charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[Game_MyCtrl.mychr * 4 + 0];
										break;

									case 1:
									case 3:
										charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[Game_MyCtrl.mychr * 4 + 1];
										break;

									case 2:
										charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[Game_MyCtrl.mychr * 4 + 2];
										break;
								}

								// Slot 3 walks with sprites 20–22 and stands with sprite 23.
								switch ((walkc % 32) / 8)
								{
									case 0:
										charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[20];
										break;

									case 1:
									case 3:
										charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[21];
										break;

									case 2:
										charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[22];
										break;
								}
							}
							if (walkc >= 39)
							{
								charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[Game_MyCtrl.mychr * 4 + 3];
								charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[23];
								walkc = 0;
								talkf[0] = false;
							}
							break;

						case 3:
							if (talkn == 0)
							{
								walkc++;
								// Slots 2–7 walk together; character cn uses sprites cn*4 to
								// cn*4+3, so the six sets cover indices 0–23.
								for (int cn = 0; cn < 6; cn++)
								{
									charaGO[cn + 2].transform.position = new Vector3(charaGO[cn + 2].transform.position.x + 0.03f, -0.13f, 0.0f);
								}

								if (walkc % 8 == 0)
								{
									for (int cn = 0; cn < 6; cn++)
									{
										switch ((walkc % 32) / 8)
										{
											case 0:
												charaGO[cn + 2].GetComponent<SpriteRenderer>().sprite = chara_Chr[cn * 4 + 0];
												break;

											case 1:
											case 3:
												charaGO[cn + 2].GetComponent<SpriteRenderer>().sprite = chara_Chr[cn * 4 + 1];
												break;

											case 2:
												charaGO[cn + 2].GetComponent<SpriteRenderer>().sprite = chara_Chr[cn * 4 + 2];
												break;
										}
									}
								}
								// The walk ends at walkc 74, which is 75 frames from -1 and 2.25
								// units of travel.
								if (walkc >= 74)
								{
									for (int cn = 0; cn < 6; cn++)
									{
										charaGO[cn + 2].GetComponent<SpriteRenderer>().sprite = chara_Chr[cn * 4 + 3];
									}
									// Reset to 0 rather than -1, so the later walk at step 1 ends
									// after 30 frames, when walkc reaches 30.
									walkc = 0;
									talkf[0] = false;
								}
							}
							else if (talkn == 1)
							{
								walkc++;
								charaGO[7].transform.position = new Vector3(charaGO[7].transform.position.x + 0.03f, -0.13f, 0.0f);
								if (walkc % 8 == 0)
								{
									switch ((walkc % 32) / 8)
									{
										case 0:
											charaGO[7].GetComponent<SpriteRenderer>().sprite = chara_Chr[20];
											break;

										case 1:
										case 3:
											charaGO[7].GetComponent<SpriteRenderer>().sprite = chara_Chr[21];
											break;

										case 2:
											charaGO[7].GetComponent<SpriteRenderer>().sprite = chara_Chr[22];
											break;
									}
								}
								// After 30 frames slot 7 is hidden, a sound plays and slot 8 takes
								// sprite 24.
								if (walkc >= 30)
								{
									soundM.sePlay(19, 0.75f);
									charaGO[7].GetComponent<SpriteRenderer>().enabled = false;
									charaGO[8].GetComponent<SpriteRenderer>().sprite = chara_Chr[24];
									walkc = 0;
									talkf[0] = false;
								}
							}
							break;

						case 4:
							walkc++;
							charaGO[2].transform.position = new Vector3(charaGO[2].transform.position.x + 0.03f, -0.13f, 0.0f);
							if (walkc % 8 == 0)
							{
								switch ((walkc % 32) / 8)
								{
									case 0:
										charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[Game_MyCtrl.mychr * 4 + 0];
										break;

									case 1:
									case 3:
										charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[Game_MyCtrl.mychr * 4 + 1];
										break;

									case 2:
										charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[Game_MyCtrl.mychr * 4 + 2];
										break;
								}
							}
							if (walkc >= 39)
							{
								charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[Game_MyCtrl.mychr * 4 + 3];
								walkc = 0;
								talkf[0] = false;
							}
							break;
					}
				}

				// With no walk running and no line pending, the line for talkn is started; the
				// final step of each scene instead fades out and sets scenelf.
				if (!talkf[0] && !talkf[1])
				{
					switch (scenen)
					{
						case 0:
							switch (talkn)
							{
								case 0:
									storydCT.StartCT("", "これは、5匹の5度目の旅の話。", true);
									break;

								case 1:
									storydCT.StartCT("", "AA村も寝静まった頃、青い飛行機がもの凄い勢いで\n夜空を突っ切っていた。", true);
									break;

								case 2:
									storydCT.StartCT("", "しかし、突然大きな弾丸が飛行機に直撃！\nパイロットは放り出され、飛行機は墜落してしまう。", true);
									break;

								case 3:
									FadeChange.isFadeOut = true;
									scenelf = true;
									break;
							}
							break;

						case 1:
							switch (talkn)
							{
								case 0:
									storydCT.StartCT("", "翌日の早朝、モナーは墜落したパイロット「ニダー」を\n発見した。", true);
									break;

								case 1:
									storydCT.StartCT("モナー", "きみ、大丈夫かい？", true);
									break;

								case 2:
									storydCT.StartCT("ニダー", "…だ、大丈夫みたいニダ。", true);
									break;

								case 3:
									storydCT.StartCT("ニダー", "ウリは飛行機で旅をしていたニダが、何者かに\n砲撃されてしまったニダ。", true);
									break;

								case 4:
									storydCT.StartCT("ニダー", "おかげで飛行機は奪われ、ウリは空高くから\nここに落ちてしまったニダ…。", true);
									break;

								case 5:
									storydCT.StartCT("モナー", "それなら、このぼくが犯人から飛行機を\n取り戻してあげるよ！", true);
									break;

								case 6:
									storydCT.StartCT("ニダー", "本当ニカ？！　コマウォ、チョッパリ！", true);
									break;

								case 7:
									FadeChange.isFadeOut = true;
									scenelf = true;
									break;
							}
							break;

						case 2:
							switch (talkn)
							{
								case 0:
									// Only the speaker name follows Game_MyCtrl.mychr. For a value
									// outside 0–4 no line starts, yet talkf[1] is still set below,
									// so the next click simply advances.
									switch (Game_MyCtrl.mychr)
									{
										case 0:
											storydCT.StartCT("モナー", "こっ…、これは…。", true);
											break;

										case 1:
											storydCT.StartCT("ギコ", "こっ…、これは…。", true);
											break;

										case 2:
											storydCT.StartCT("モララー", "こっ…、これは…。", true);
											break;

										case 3:
											storydCT.StartCT("しぃ", "こっ…、これは…。", true);
											break;

										case 4:
											storydCT.StartCT("フサギコ", "こっ…、これは…。", true);
											break;
									}
									break;

								case 1:
									storydCT.StartCT("シャキーン", "ふははは。\u3000きさまたち、よくここまで\nたどり着いたな。", true);
									break;

								case 2:
									storydCT.StartCT("シャキーン", "だが、おれの打ち落とした飛行機は\n返さんぞ。", true);
									break;

								case 3:
									storydCT.StartCT("ニダー", "ウリの飛行機ニダ！　返還しる！！", true);
									break;

								case 4:
									storydCT.StartCT("シャキーン", "どうしても取り戻したくば、このおれ様から\n力ずくで奪うんだな！　ふははは！", true);
									break;

								case 5:
									switch (Game_MyCtrl.mychr)
									{
										case 0:
											storydCT.StartCT("モナー", "やってやるっ！！", true);
											break;

										case 1:
											storydCT.StartCT("ギコ", "やってやるっ！！", true);
											break;

										case 2:
											storydCT.StartCT("モララー", "やってやるっ！！", true);
											break;

										case 3:
											storydCT.StartCT("しぃ", "やってやるっ！！", true);
											break;

										case 4:
											storydCT.StartCT("フサギコ", "やってやるっ！！", true);
											break;
									}
									break;

								case 6:
									FadeChange.isFadeOut = true;
									scenelf = true;
									break;
							}
							break;

						case 3:
							switch (talkn)
							{
								case 0:
									storydCT.StartCT("ニダー", "良かったニダ！　飛行機があったニダ！", true);
									break;

								case 1:
									storydCT.StartCT("ニダー", "これで空の旅を続けられるニダ！\nカムサハムニダ、チョッパリ！！", true);
									break;

								case 2:
									storydCT.StartCT("モナー", "ニダーさよなら！　また村に来てね！", true);
									// Slot 8 changes sprite in the same frame this line starts.
									charaGO[8].GetComponent<SpriteRenderer>().sprite = chara_Chr[25];
									break;

								case 3:
									storydCT.StartCT("ニダー", "アンニョン！ チョッパリ！", true);
									break;

								case 4:
									storydCT.StartCT("モナー", "さて、ぼくたちも村に帰ろうか！", true);
									charaGO[2].GetComponent<SpriteRenderer>().flipX = true;
									charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[3];
									break;

								case 5:
									FadeChange.isFadeOut = true;
									scenelf = true;
									break;
							}
							break;

						case 4:
							switch (talkn)
							{
								case 0:
									storydCT.StartCT("真・シャキーン", "きさま！\u3000この前はよくもやってくれたな！\n今度は容赦せんぞ！　氏を覚悟しろっ！！", true);
									break;

								case 1:
									FadeChange.isFadeOut = true;
									scenelf = true;
									break;
							}
							break;
					}
					// Set even on a fade-out step; scenelf then keeps Update out of this branch.
					talkf[1] = true;
				}
				else if (!talkf[0] && talkf[1])
				{
					// Input counts only once storydCT.talkf is false; each click or Jump press
					// then advances talkn by one.
					if (!storydCT.talkf)
					{
						if (Input.GetMouseButtonDown(0) || Input.GetButtonDown("Jump"))
						{
							talkn++;
							talkf[1] = false;
						}
					}

					if (scenen == 3 && talkn == 1 && !talkf[1])
					{
						talkf[0] = true;
					}
				}
			}
		}
		else
		{
			// Once the fade-out has finished, the sound manager is kept across the load and the
			// next scene is chosen by scenen.
			if (!FadeChange.isFadeOut)
			{
				DontDestroyOnLoad(GameObject.Find("SoundManager"));

				switch (scenen)
				{
					case 0:
						// The music is not stopped here, so it carries on into storyd_1.
						SceneManager.LoadScene("storyd_1");
						break;

					case 1:
						soundM.bgmStop();
						SceneManager.LoadScene("ssel");
						break;

					case 2:
					case 4:
						soundM.bgmStop();
						SceneManager.LoadScene("game");
						break;

					case 3:
						soundM.bgmStop();
						SceneManager.LoadScene("staffr");
						break;
				}
			}
		}
	}
}
