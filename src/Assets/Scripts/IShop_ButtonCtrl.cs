/*
 * Runs an item shop screen. Start rebuilds the background from a CSV field and shows the player's
 * coins and the selected item's price. Update then reads mouse taps on tagged colliders to browse,
 * buy or leave. Browsing moves one index through the 14 entries of the price array, the talk array
 * and the item sprites, so all three must keep the same order. Buying checks the coin total and a
 * per-item cap or owned flag in the shared Game_WarpJudge statics, and BuyTalk takes the coins.
 * Pressing OK starts a countdown that blinks the button, fades out and loads the stage select
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class IShop_ButtonCtrl : MonoBehaviour {
	//actionnum -1 = start,system process / 0 = Enter!
	private int pbn;
	//buttoncounter : MAX = 105(1.0 second)
	private int pbc;

	//料金リスト
	private int[] b_pricetemp = {100, 50, 150, 50, 200, 200, 300, 300,
		300, 300, 300, 100, 700, 700};
	//アイテム説明(ガナー発言)
	private string[] b_ganatalk = {"1UP：残機が1つ増えるアイテム。\nたくさん持っておけば、長いステージも安心だ。",
		"回復ドリンクP：好きなタイミングで体力を3目盛り\n回復できるアイテム。\u30009つまで持っておけるよ。",
		"回復ドリンクS：好きなタイミングで体力を全て\n回復できるアイテム。\u30002つまで持っておけるよ。",
		"ファールガード：穴に落ちても、大ジャンプで\n復帰できるアイテム。\u30005つまで持っておけるよ。",
		"ライフアップ：体力の最大値が1目盛り上がる\nアイテム。\u300016目盛りまで上げられるよ。",
		"アタックアップ：通常攻撃の威力が上がる\nアイテム。\u30005段階まで上げられるよ。",
		"ウエポンパーツR：ATTACKキーを押し続けて、\n光弾をチャージできるアイテムだ。",
		"ウエポンパーツY：ヨーヨーが3方向に発射され、\n攻撃範囲が広がるアイテムだ。",
		"ウエポンパーツS：剣から衝撃波が発射され、\n射程距離が伸びるアイテムだ。",
		"ウエポンパーツG：手榴弾を一度に2つまで投げられる\nようになるアイテムだ。",
		"ウエポンパーツK：高速回転の衝撃波が大幅に\n大きくなるアイテムだ。",
		"イグジットパーツ：クリアしたステージから\n脱出できるようになるよ。",
		"キャラクターチェンジャー：ステージの中でもキャラを\n変更できる、凄いアイテム。",
		"パワーセイバー：必殺パワーの消費量を半分に\n減らしてくれる、凄いアイテム。"};
	//csv読み込み
	private CSVReader csvCB = new CSVReader();
	//フィールドサイズ(w&h)
	private int fldw;
	/// <summary>
	/// Together with fldw, the chip count read from the CSV header; both bound the loops that
	/// rebuild the field.
	/// </summary>
	private int fldh;
	//BGP Main
	private BGParent mainBGP;

	//所持金・料金表示CP
	private CharParent[] warallCP = new CharParent[2];

	//選択中の商品番号
	private int itemn;
	//画面内座標2次元ベクトル(for.Raycast)
	private Vector2 tp;
	//オブジェクト衝突判定
	private Collider2D col;
	//ガナー発言用
	private CharaTalk ganaCT;
	//タップ時点滅処理用
	private SpriteRenderer buttonSR;
	//商品欄画像
	public Sprite[] item_Chr;
	//商品欄表示スプライト
	private SpriteRenderer[] ipanelSR = new SpriteRenderer[3];
	
	//サウンドマネージャ関連
	private SoundManager soundM;

	// Use this for initialization
	void Start () {
		// Every lookup goes by scene object name, so a missing object or component makes Start
		// throw before the screen is set up.
		mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
		
		// Slot 0 is the coin readout and slot 1 the price readout; BuyTalk and the browse buttons
		// rely on this order.
		warallCP[0] = GameObject.Find("CharParent_MyWarall").GetComponent<CharParent>();
		warallCP[1] = GameObject.Find("CharParent_Price").GetComponent<CharParent>();
		//ipanel get
		for(int i = 0; i < 3; i++){
			// Panels 0, 1 and 2 hold the previous, selected and next items.
			ipanelSR[i] = GameObject.Find("ItemPanel_" + i.ToString()).GetComponent<SpriteRenderer>();
		}
		ganaCT = GameObject.Find("TalkBack").GetComponent<CharaTalk>();
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmPlay(2, 0.5f);
		//CSVデータを配列に
		csvCB.CSVRead("Stages/itemshop_field");
		//配置するチップ数取得
		fldw = int.Parse(csvCB.csvDatas[0][1]);
		// Row 0 of the CSV is a header: cells 1 and 2 give width and height, and chip rows start
		// at row 1.
		fldh = int.Parse(csvCB.csvDatas[0][2]);
		//フィールド再構築
		mainBGP.ChangeScr(fldw, fldh);
		// The row index fldh - 1 - i + 1 reads rows bottom-up. With fldh = 10, chip row 0 takes
		// CSV row 10 and chip row 9 takes row 1, so the first data row gets the highest y. Each
		// column uses three cells, and the chip number is the cell at j*3+2 times 32 plus the cell
		// at j*3+1; for example 2 and 5 give 69.
		for (int i = 0; i < fldh; ++i)
			for (int j = 0; j < fldw; ++j)
				mainBGP.SetChip(j, i,
				          int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 2]) * 32
				          + int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 1]),
				          1f, 1f, 1f
				);

		// -1 keeps Update in its input branch; pbc only counts down once pbn changes.
		pbn = -1;
		pbc = 105;
		itemn = 0;
		// D3 pads to three digits, so 7 coins shows as 007; larger totals show in full.
		warallCP[0].SetText(Game_WarpJudge.coin.ToString("D3"), 1f, 1f, 1f);
		warallCP[1].SetText(b_pricetemp[itemn].ToString("D3"), 1f, 1f, 1f);
		for(int i = 0; i < 3; i++){
			// (itemn + 13 + i) % 14 picks the previous, current and next item with wrap-around: at
			// itemn 0 the panels get sprites 13, 0 and 1. item_Chr needs at least 14 sprites.
			ipanelSR[i].sprite = item_Chr[(itemn+13+i)%14];
		}
		ganaCT.StartCT("ガナー", b_ganatalk[itemn], false);
		FadeChange.isFadeIn = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Only the idle state reads taps, so further taps are ignored once OK is pressed.
		if(pbn == -1){
			if(Input.GetMouseButtonDown(0)){
				//mainCameraのスクリーン座標をワールド座標に変換して衝突判定を調べる
				tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// Gives the collider at the tapped world point, or null when nothing is hit.
				col = Physics2D.OverlapPoint(tp);
				//Collider2Dがnullでない場合、タグでボタンを判別
				if(col != null){
					if(col.gameObject.tag == "Button_OK"){
						// The renderer is stored before pbn changes, because the countdown branch
						// blinks it on the following frames.
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(2, 0.75f);
						pbn = 0;
					}else if(col.gameObject.tag == "Button_BNext"){
						soundM.sePlay(0, 0.75f);
						// Next wraps from 13 back to 0.
						itemn = (itemn + 1)%14;
						warallCP[1].SetText(b_pricetemp[itemn].ToString("D3"), 1f, 1f, 1f);
						for(int i = 0; i < 3; i++){
							ipanelSR[i].sprite = item_Chr[(itemn+13+i)%14];
						}
						ganaCT.StartCT("ガナー", b_ganatalk[itemn], false);
					}else if(col.gameObject.tag == "Button_BPrev"){
						soundM.sePlay(0, 0.75f);
						// Adding 13 before % 14 steps back one without going negative: 0 becomes
						// 13.
						itemn = (itemn + 13)%14;
						warallCP[1].SetText(b_pricetemp[itemn].ToString("D3"), 1f, 1f, 1f);
						for(int i = 0; i < 3; i++){
							ipanelSR[i].sprite = item_Chr[(itemn+13+i)%14];
						}
						ganaCT.StartCT("ガナー", b_ganatalk[itemn], false);
					}else if(col.gameObject.tag == "Button_BPlay"){
						//料金チェック
						if(b_pricetemp[itemn] > Game_WarpJudge.coin){
							//残金不足
							soundM.sePlay(3, 0.75f);
							// A price equal to the coin total is still allowed, so 100 coins buys
							// the 100 item and leaves 0.
							ganaCT.StartCT("ガナー", "お金が足りないぞ！", false);
						}else{
							// Each case checks its cap or owned flag before buying. A refused item
							// costs nothing, and only BuyTalk subtracts coins.
							switch(itemn){
							// Lives are capped at 10. Because the test is >=, a count already
							// above the cap is also refused.
							case 0:
								//所持数チェック
								if(Game_WarpJudge.zanki >= 10){
									//上限到達
									OverTalk();
								}else{
									//購入処理
									Game_WarpJudge.zanki++;
									BuyTalk();
								}
								break;
							case 1:
								//所持数チェック
								if(Game_WarpJudge.pdrink >= 9){
									//上限到達
									OverTalk();
								}else{
									//購入処理
									Game_WarpJudge.pdrink++;
									BuyTalk();
								}
								break;
							case 2:
								//所持数チェック
								if(Game_WarpJudge.sdrink >= 2){
									//上限到達
									OverTalk();
								}else{
									//購入処理
									Game_WarpJudge.sdrink++;
									BuyTalk();
								}
								break;
							case 3:
								//所持数チェック
								if(Game_WarpJudge.fallg >= 5){
									//上限到達
									OverTalk();
								}else{
									//購入処理
									Game_WarpJudge.fallg++;
									BuyTalk();
								}
								break;
							// Life ups are capped at 8 purchases.
							case 4:
								//所持数チェック
								if(Game_WarpJudge.lifeup >= 8){
									//上限到達
									OverTalk();
								}else{
									//購入処理
									Game_WarpJudge.lifeup++;
									BuyTalk();
								}
								break;
							case 5:
								//所持数チェック
								if(Game_WarpJudge.atkup >= 5){
									//上限到達
									OverTalk();
								}else{
									//購入処理
									Game_WarpJudge.atkup++;
									BuyTalk();
								}
								break;
							// Cases 6 to 10 map in order to wpnp[0] through wpnp[4]. Each is a
							// one-time purchase, refused once its flag is set.
							case 6:
								//所持チェック
								if(Game_WarpJudge.wpnp[0]){
									//上限到達
									OverTalk();
								}else{
									//購入処理
									Game_WarpJudge.wpnp[0] = true;
									BuyTalk();
								}
								break;
							case 7:
								//所持チェック
								if(Game_WarpJudge.wpnp[1]){
									//上限到達
									OverTalk();
								}else{
									//購入処理
									Game_WarpJudge.wpnp[1] = true;
									BuyTalk();
								}
								break;
							case 8:
								//所持チェック
								if(Game_WarpJudge.wpnp[2]){
									//上限到達
									OverTalk();
								}else{
									//購入処理
									Game_WarpJudge.wpnp[2] = true;
									BuyTalk();
								}
								break;
							case 9:
								//所持チェック
								if(Game_WarpJudge.wpnp[3]){
									//上限到達
									OverTalk();
								}else{
									//購入処理
									Game_WarpJudge.wpnp[3] = true;
									BuyTalk();
								}
								break;
							case 10:
								//所持チェック
								if(Game_WarpJudge.wpnp[4]){
									//上限到達
									OverTalk();
								}else{
									//購入処理
									Game_WarpJudge.wpnp[4] = true;
									BuyTalk();
								}
								break;
							// Cases 11 to 13 are also one-time purchases, each with its own flag.
							case 11:
								//所持チェック
								if(Game_WarpJudge.exitp){
									//上限到達
									OverTalk();
								}else{
									//購入処理
									Game_WarpJudge.exitp = true;
									BuyTalk();
								}
								break;
							case 12:
								//所持チェック
								if(Game_WarpJudge.cchange){
									//上限到達
									OverTalk();
								}else{
									//購入処理
									Game_WarpJudge.cchange = true;
									BuyTalk();
								}
								break;
							case 13:
								//所持チェック
								if(Game_WarpJudge.spow){
									//上限到達
									OverTalk();
								}else{
									//購入処理
									Game_WarpJudge.spow = true;
									BuyTalk();
								}
								break;
							}
						}
					}
				}
			}
		}else{
			// pbc drops by one per frame from 105. Above 45, the button goes grey when (pbc-45)%10
			// is 9 and white when it is 4. The first frame, 104, gives 9 and turns it grey; 99
			// turns it white; so it flashes every 10 frames until 49.
			pbc--;
			if(pbc > 45){
				if(((pbc - 45) % 10) == 9){
					buttonSR.color = new Color(0.5f, 0.5f, 0.5f, 1f);
				} else if(((pbc - 45) % 10) == 4){
					buttonSR.color = new Color(1f, 1f, 1f, 1f);
				}
			}else if(pbc == 45){
				// The fade-out starts here, leaving 45 frames before the scene load.
				FadeChange.isFadeOut = true;
			}else if(pbc <= 0){
				// The SoundManager is kept across the scene load, with its music stopped.
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				soundM.bgmStop();
				Application.LoadLevel("ssel");
			}
		}
	}

	/// <summary>
	/// Refusal for an item at its cap or already owned; no game state changes.
	/// </summary>
	private void OverTalk(){
		soundM.sePlay(3, 0.75f);
		ganaCT.StartCT("ガナー", "そのアイテムはこれ以上持てないなぁ。", false);
	}
	/// <summary>
	/// Takes the price of the current itemn, so it must run in the same tap as the check, before
	/// itemn can change. It then refreshes the coin readout.
	/// </summary>
	private void BuyTalk(){
		soundM.sePlay(24, 0.75f);
		Game_WarpJudge.coin -= b_pricetemp[itemn];
		warallCP[0].SetText(Game_WarpJudge.coin.ToString("D3"), 1f, 1f, 1f);
		ganaCT.StartCT("ガナー", "買い上げありがとう！", false);
	}
}
