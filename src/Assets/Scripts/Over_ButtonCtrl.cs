/*
 * Runs the game over screen. Start shows the message and music, and Update waits for a tap on a
 * button tagged Continue or OK. Either button then plays the same 105-frame blink and fade
 * countdown as the shop. Continue resets lives to 5 and returns to stage select, keeping the
 * SoundManager and its music. OK resets lives to 5, writes the Game_WarpJudge progress into
 * PlayerPrefs keys for the current save slot, and loads the title scene.
 */
using UnityEngine;

public class Over_ButtonCtrl : MonoBehaviour {
	//actionnum -1 = start,system process / 0 = Continue / 1 = Title
	private int pbn;
	//buttoncounter : MAX = 105(1.0 second)
	private int pbc;

	//画面内座標2次元ベクトル(for.Raycast)
	private Vector2 tp;
	//オブジェクト衝突判定
	private Collider2D col;
	//タップ時点滅処理用
	private SpriteRenderer buttonSR;

	//サウンドマネージャ関連
	private SoundManager soundM;

	// Use this for initialization
	void Start () {
		//ゲームオーバー表示
		GameObject.Find("CharParent_GOverNC").GetComponent<CharParent>().SetText(
				"GAME OVER", 0.75f, 0f, 0.75f
		);
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmPlay(21, 0.5f);
		// pbn 0 or 1 records which button was pressed and chooses the destination when the
		// countdown reaches 0.
		pbn = -1;
		pbc = 105;
		FadeChange.isFadeIn = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(pbn == -1){
			if(Input.GetMouseButtonDown(0)){
				//mainCameraのスクリーン座標をワールド座標に変換して衝突判定を調べる
				tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				col = Physics2D.OverlapPoint(tp);
				//Collider2Dがnullでない場合、タグでボタンを判別
				if(col != null){
					// Each button stores its renderer before setting pbn, since the countdown
					// blinks that renderer.
					if(col.gameObject.tag == "Button_Continue"){
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, 0.75f);
						pbn = 0;
					} else if(col.gameObject.tag == "Button_OK"){
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(2, 0.75f);
						pbn = 1;
					}
				}
			}
		}else{
			// Same timing as the shop: grey at 104, 94 and so on down to 54, white at 99 down to
			// 49, fade at 45, scene change at 0.
			pbc--;
			if(pbc > 45){
				if(((pbc - 45) % 10) == 9){
					buttonSR.color = new Color(0.5f, 0.5f, 0.5f, 1f);
				} else if(((pbc - 45) % 10) == 4){
					buttonSR.color = new Color(1f, 1f, 1f, 1f);
				}
			}else if(pbc == 45){
				FadeChange.isFadeOut = true;
			}else if(pbc <= 0){
				// The SoundManager survives either scene load; only the title path stops its
				// music.
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				switch(pbn){
				case 0:
					//ステージ選択画面に戻る
					Game_WarpJudge.zanki = 5;
					Application.LoadLevel("ssel");
					break;
				case 1:
					soundM.bgmStop();
					//セーブファイルに記録してタイトル画面に戻る
					Game_WarpJudge.zanki = 5;
					// The key takes its slot letter from savedn + 65 cast to char, so slot 0
					// writes File_A_CStage and slot 1 writes File_B_CStage.
					PlayerPrefs.SetInt(
						"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_CStage",
						Game_WarpJudge.cstage
					);
					PlayerPrefs.SetInt(
						"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_EStageF",
						Game_WarpJudge.estagef
					);
					PlayerPrefs.SetInt(
						"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_Coin",
						Game_WarpJudge.coin
					);
					// Lives were reset just above, so the saved count is always 5.
					PlayerPrefs.SetInt(
						"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_Zanki",
						Game_WarpJudge.zanki
					);
					PlayerPrefs.SetInt(
						"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_PDrink",
						Game_WarpJudge.pdrink
					);
					PlayerPrefs.SetInt(
						"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_SDrink",
						Game_WarpJudge.sdrink
					);
					PlayerPrefs.SetInt(
						"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_FallG",
						Game_WarpJudge.fallg
					);
					PlayerPrefs.SetInt(
						"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_LifeUp",
						Game_WarpJudge.lifeup
					);
					PlayerPrefs.SetInt(
						"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_AtkUp",
						Game_WarpJudge.atkup
					);
					//ウエポンパーツ
					if(Game_WarpJudge.wpnp[0]){
						// PlayerPrefs stores ints, so flags are written as 1 or 0. The R, Y, S, G
						// and K suffixes follow wpnp indexes 0 to 4.
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_WpnP_R",
							1
						);
					}else{
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_WpnP_R",
							0
						);
					}
					if(Game_WarpJudge.wpnp[1]){
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_WpnP_Y",
							1
						);
					}else{
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_WpnP_Y",
							0
						);
					}
					if(Game_WarpJudge.wpnp[2]){
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_WpnP_S",
							1
						);
					}else{
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_WpnP_S",
							0
						);
					}
					if(Game_WarpJudge.wpnp[3]){
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_WpnP_G",
							1
						);
					}else{
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_WpnP_G",
							0
						);
					}
					if(Game_WarpJudge.wpnp[4]){
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_WpnP_K",
							1
						);
					}else{
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_WpnP_K",
							0
						);
					}
					if(Game_WarpJudge.exitp){
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_ExitP",
							1
						);
					}else{
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_ExitP",
							0
						);
					}
					if(Game_WarpJudge.cchange){
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_CChange",
							1
						);
					}else{
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_CChange",
							0
						);
					}
					if(Game_WarpJudge.spow){
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_SPow",
							1
						);
					}else{
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_SPow",
							0
						);
					}
					//スイッチ
					for(int i = 0; i < 13; i++){
						// Thirteen switch flags are written with a two-digit index,
						// File_A_SclBtnF_00 to File_A_SclBtnF_12 for slot 0; sclbtnf needs at
						// least 13 entries.
						PlayerPrefs.SetInt(
							"File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_SclBtnF_" + i.ToString("D2"),
							Game_WarpJudge.sclbtnf[i] ? 1 : 0
						);
					}
					// Writes the preferences to storage before the title scene loads.
					PlayerPrefs.Save();
					Application.LoadLevel("title");
					break;
				}
			}
		}
	}
}
