/*
 * Runs a three-slot file selection. Start labels each slot from its PlayerPrefs keys, and Update
 * waits for a click on a collider tagged for file A, B or C. A hit records the slot in
 * Game_WarpJudge.savedn, plays a sound and notes whether the slot has a save. Later frames count
 * pbc down from 105, blinking the button, starting a fade-out at 45 and, at 0, either loading the
 * saved progress and moving to "ssel" or resetting progress and moving to "storyd_0". Once a slot
 * is chosen, clicks are ignored.
 */
using UnityEngine;

public class FSel_ButtonCtrl : MonoBehaviour {
	//actionnum -1 = start,system process / 0 = File A / 1 = File B / 2 = File C
	private int pbn;
	//buttoncounter : MAX = 105(1.0 second)
	private int pbc;
	//選んだファイルにセーブがあるか
	private bool loadf;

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
		//ファイルごとの表示(新規 or 進行状況)
		for(int i = 0; i < 3; i++){
			// i from 0 to 2 gives "File_A" to "File_C", the prefix of every key for that slot.
			string fn = "File_" + ((char)('A' + i)).ToString();
			// A slot counts as saved when its _CStage key exists.
			if(PlayerPrefs.HasKey(fn + "_CStage")){
				// D2 and D3 pad with zeros: stage 7 and 42 coins show "CLEAR 07 COIN 042".
				GameObject.Find("CharParent_" + fn).GetComponent<CharParent>().SetText(
					"FILE " + ((char)('A' + i)).ToString() + " CLEAR " + PlayerPrefs.GetInt(fn + "_CStage").ToString("D2") + " COIN " + PlayerPrefs.GetInt(fn + "_Coin").ToString("D3"), 1f, 1f, 1f
				);
			}else{
				GameObject.Find("CharParent_" + fn).GetComponent<CharParent>().SetText(
					"FILE " + ((char)('A' + i)).ToString() + " NEW GAME", 0.75f, 0.75f, 1f
				);
			}
		}
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		pbn = -1;
		// The number of frames from the click to the scene change.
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
					if(col.gameObject.tag == "Button_FileA"){
						pbn = 0;
					}else if(col.gameObject.tag == "Button_FileB"){
						pbn = 1;
					}else if(col.gameObject.tag == "Button_FileC"){
						pbn = 2;
					}
					// Any other collider leaves pbn at -1, so the click is dropped.
					if(pbn != -1){
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, 0.75f);
						Game_WarpJudge.savedn = pbn;
						loadf = PlayerPrefs.HasKey("File_" + ((char)('A' + pbn)).ToString() + "_CStage");
					}
				}
			}
		}else{
			pbc--;
			if(pbc > 45){
				// pbc goes down before this test, so the first frame sees 104: (104-45)%10 is 9,
				// which turns the button grey, and at 99 the value is 4, which restores white. The
				// blink repeats every 10 frames and ends white at 49.
				if(((pbc - 45) % 10) == 9){
					buttonSR.color = new Color(0.5f, 0.5f, 0.5f, 1f);
				} else if(((pbc - 45) % 10) == 4){
					buttonSR.color = new Color(1f, 1f, 1f, 1f);
				}
			}else if(pbc == 45){
				// FadeChange needs 30 frames to reach full black, so the cover is opaque by pbc
				// 15, well before the load at 0.
				FadeChange.isFadeOut = true;
			}else if(pbc <= 0){
				// Keeps the SoundManager alive through the coming scene load.
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				Game_WarpJudge.stage = 0;
				Game_WarpJudge.area = -1;
				// loadf was decided at click time from whether _CStage existed.
				if(loadf){
					//セーブファイルから読み込んでステージ選択へ
					LoadFile("File_" + ((char)('A' + Game_WarpJudge.savedn)).ToString());
					Application.LoadLevel("ssel");
				}else{
					//新しいゲーム
					Game_WarpJudge.cstage = 0;
					Game_WarpJudge.estagef = 0;
					Game_WarpJudge.coin = 0;
					// A new game starts with zanki 5 and every other progress value zero or false.
					Game_WarpJudge.zanki = 5;
					Game_WarpJudge.pdrink = 0;
					Game_WarpJudge.sdrink = 0;
					Game_WarpJudge.fallg = 0;
					Game_WarpJudge.lifeup = 0;
					Game_WarpJudge.atkup = 0;
					for(int i = 0; i < 5; i++){
						Game_WarpJudge.wpnp[i] = false;
					}
					Game_WarpJudge.exitp = false;
					Game_WarpJudge.cchange = false;
					Game_WarpJudge.spow = false;
					// Clears the same 13 entries that LoadFile reads.
					for(int i = 0; i < 13; i++){
						Game_WarpJudge.sclbtnf[i] = false;
					}
					Game_MyCtrl.mychr = 0;
					Application.LoadLevel("storyd_0");
				}
			}
		}
	}

	//ステージ選択・ゲームオーバーで記録したキーを読み込む
	private void LoadFile(string fn){
		// Reads each progress value from the key with its suffix; a missing key reads as 0, which
		// gives false for the flags.
		Game_WarpJudge.cstage = PlayerPrefs.GetInt(fn + "_CStage");
		Game_WarpJudge.estagef = PlayerPrefs.GetInt(fn + "_EStageF");
		Game_WarpJudge.coin = PlayerPrefs.GetInt(fn + "_Coin");
		Game_WarpJudge.zanki = PlayerPrefs.GetInt(fn + "_Zanki");
		Game_WarpJudge.pdrink = PlayerPrefs.GetInt(fn + "_PDrink");
		Game_WarpJudge.sdrink = PlayerPrefs.GetInt(fn + "_SDrink");
		Game_WarpJudge.fallg = PlayerPrefs.GetInt(fn + "_FallG");
		Game_WarpJudge.lifeup = PlayerPrefs.GetInt(fn + "_LifeUp");
		Game_WarpJudge.atkup = PlayerPrefs.GetInt(fn + "_AtkUp");
		// Flags are stored as ints, and only exactly 1 reads as true.
		Game_WarpJudge.wpnp[0] = PlayerPrefs.GetInt(fn + "_WpnP_R") == 1;
		Game_WarpJudge.wpnp[1] = PlayerPrefs.GetInt(fn + "_WpnP_Y") == 1;
		Game_WarpJudge.wpnp[2] = PlayerPrefs.GetInt(fn + "_WpnP_S") == 1;
		Game_WarpJudge.wpnp[3] = PlayerPrefs.GetInt(fn + "_WpnP_G") == 1;
		Game_WarpJudge.wpnp[4] = PlayerPrefs.GetInt(fn + "_WpnP_K") == 1;
		Game_WarpJudge.exitp = PlayerPrefs.GetInt(fn + "_ExitP") == 1;
		Game_WarpJudge.cchange = PlayerPrefs.GetInt(fn + "_CChange") == 1;
		Game_WarpJudge.spow = PlayerPrefs.GetInt(fn + "_SPow") == 1;
		for(int i = 0; i < 13; i++){
			// D2 gives the keys "_SclBtnF_00" to "_SclBtnF_12".
			Game_WarpJudge.sclbtnf[i] = PlayerPrefs.GetInt(fn + "_SclBtnF_" + i.ToString("D2")) == 1;
		}
	}
}
