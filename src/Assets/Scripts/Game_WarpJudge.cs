/*
 * Keeps game-wide state in static fields (stage, area, items, lives, save slot), so it carries
 * across scene loads. The instance sits on the BGParent_Main object. Start loads the area through
 * Game_StageInit, resets every player field in Game_MyCtrl, places the player and scroll, draws
 * the gauges and starts music and the fade-in. Update then runs the gamef state machine, which
 * waits on the FadeChange flags. Once a fade-out ends, Leave picks the next scene. Other scripts
 * call DrawGuage, OnBoss and ChangeMyChr while the area is played.
 */
using UnityEngine;

public class Game_WarpJudge : MonoBehaviour
{
    //ゲーム状態(0:開始待ち 1:プレイ中 2:エリア移動 3:ミス 4:イグジットパーツで脱出)
    public static int gamef;
    public static bool pausef;
    public static bool iboxf;
    public static bool missf;
    public static int missc;
    public static bool bossf;
    public static GameObject bossob;
    //エリア(-1:ステージ開始 -2:ステージクリア -3:隠し部屋)
    public static int area = -1;
    public static int stage;
    public static int cstage;
    public static int estagef;
    //所持品
    public static int coin;
    /// <summary>
    /// Starts at 5 only once per run; later values come from play or other scripts.
    /// </summary>
    public static int zanki = 5;
    public static int pdrink;
    public static int sdrink;
    public static int fallg;
    public static int lifeup;
    public static int atkup;
    public static bool[] wpnp = new bool[5];
    public static bool exitp;
    public static bool cchange;
    public static bool spow;
    //セーブファイル番号(0:A 1:B 2:C)
    public static int savedn;
    //隠し部屋の入口があるエリアとスイッチ
    public static int[] sclarea = new int[14];
    /// <summary>
    /// Indexed by stage number; Leave writes it only while stage &lt; 13.
    /// </summary>
    public static bool[] sclbtnf = new bool[13];
    public static bool sclbtnsf;

    private float bosslmax;
    private bool bossclf;
    private BGParent mainBGP;
    private BGParent backBGP;
    private Game_FieldScrl fieldFS;
    private Game_MyCtrl myMC;
    private CharParent lifeCP;
    private CharParent powCP;
    private CharParent bossCP;
    private CharParent zankiCP;
    private SoundManager soundM;

    private void Start()
    {
        // Objects are found by name and must exist in the scene, as Scenes.Game builds them.
        // BGParent and Game_FieldScrl must be on this same object.
        this.mainBGP = GetComponent<BGParent>();
        this.fieldFS = GetComponent<Game_FieldScrl>();
        this.backBGP = GameObject.Find("BGParent_Back").GetComponent<BGParent>();
        this.myMC = GameObject.Find("My").GetComponent<Game_MyCtrl>();
        this.lifeCP = GameObject.Find("CharParent_Life").GetComponent<CharParent>();
        this.powCP = GameObject.Find("CharParent_Pow").GetComponent<CharParent>();
        this.bossCP = GameObject.Find("CharParent_Boss").GetComponent<CharParent>();
        this.zankiCP = GameObject.Find("CharParent_Zanki").GetComponent<CharParent>();
        this.soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // Area -1 marks a fresh stage entry: start at area 0 and clear the secret-switch flag. A
        // retry after a miss keeps the current area and reloads it.
        if (area == -1)
        {
            area = 0;
            sclbtnsf = false;
        }
        Game_StageInit.LoadStage(stage, area, this.mainBGP, this.backBGP);
        gamef = 0;
        pausef = false;
        iboxf = false;
        missf = false;
        missc = 0;
        bossf = false;
        bossob = null;
        //自キャラの初期化
        Game_MyCtrl.mylife = lifeup + 8;
        Game_MyCtrl.mypow = 0f;
        Game_MyCtrl.myatn = 0;
        Game_MyCtrl.myatt = 0;
        Game_MyCtrl.myath = 0;
        Game_MyCtrl.myatch = 0;
        Game_MyCtrl.myatcn = 0;
        Game_MyCtrl.mymuts = 0;
        Game_MyCtrl.mydam = 0;
        Game_MyCtrl.mydamn = 0;
        Game_MyCtrl.mymutd = 0;
        Game_MyCtrl.myj = 1;
        Game_MyCtrl.mydj = 0;
        Game_MyCtrl.mys = false;
        Game_MyCtrl.myfg = false;
        Game_MyCtrl.myice = false;
        Game_MyCtrl.mylad = 0;
        Game_MyCtrl.mylake = false;
        Game_MyCtrl.myconv = 0;
        Game_MyCtrl.mysenp = 0;
        Game_MyCtrl.myh = 1;
        // Start tile to field units: x is the tile's middle and y one unit under the top of the
        // tile, e.g. tile column 3 gives x 56.
        Game_MyCtrl.myx = Game_StageInit.fldmyx * 16f + 8f;
        Game_MyCtrl.myy = Game_StageInit.fldmyy * 16f + 15f;
        Game_MyCtrl.myvx = 0f;
        Game_MyCtrl.myvy = 0f;
        Game_MyCtrl.mycvx = 0f;
        Game_MyCtrl.mycvy = 0f;
        Game_MyCtrl.mylift = null;
        // A mychr outside 0 to 4 leaves the previous jump, speed and attack values in place.
        switch (Game_MyCtrl.mychr)
        {
            case 0:
                Game_MyCtrl.pfats = 15;
                Game_MyCtrl.pfjh = 6.5f;
                Game_MyCtrl.pfrs = 3f;
                break;
            case 1:
                Game_MyCtrl.pfats = 15;
                Game_MyCtrl.pfjh = 7.25f;
                Game_MyCtrl.pfrs = 2.5f;
                break;
            case 2:
                Game_MyCtrl.pfats = 12;
                Game_MyCtrl.pfjh = 6f;
                Game_MyCtrl.pfrs = 3.75f;
                break;
            case 3:
                Game_MyCtrl.pfats = 24;
                Game_MyCtrl.pfjh = 6f;
                Game_MyCtrl.pfrs = 2.25f;
                break;
            case 4:
                Game_MyCtrl.pfats = 12;
                Game_MyCtrl.pfjh = 7f;
                Game_MyCtrl.pfrs = 3.25f;
                break;
        }
        //画面位置と最初の敵
        Game_FieldScrl.scrx = 0;
        Game_FieldScrl.scry = 0;
        this.fieldFS.BGScr(true);
        this.fieldFS.LakeA();
        // Field to world: subtract the scroll and half of the 400×240 screen, then scale by 0.01.
        // With myx 56 and scrx 0, x is -1.44.
        this.myMC.transform.position = new Vector3((Game_MyCtrl.myx - Game_FieldScrl.scrx - 200) * 0.01f, (Game_MyCtrl.myy - Game_FieldScrl.scry - 120) * 0.01f, 0f);
        this.myMC.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        this.DrawGuage(0);
        this.DrawGuage(1);
        this.DrawGuage(2);
        this.DrawZanki(zanki);
        // Music track is 3 + stage.
        this.soundM.bgmPlay(3 + stage, 0.5f);
        FadeChange.isFadeIn = true;
    }

    private void Update()
    {
        // 0 waits for the fade-in; 1 is play; 2, 3 and 4 wait for the fade-out and then call
        // Leave.
        switch (gamef)
        {
            case 0:
                if (!FadeChange.isFadeIn)
                {
                    gamef = 1;
                }
                break;
            case 1:
                if (missf)
                {
                    //ミス演出が終わったら残機を減らしてやり直し
                    if (missc <= 0)
                    {
                        zanki--;
                        gamef = 3;
                        FadeChange.isFadeOut = true;
                    }
                }
                else if (!pausef && !iboxf)
                {
                    //出口のタイルに入ったら次のエリアへ
                    int tx = Mathf.FloorToInt(Game_MyCtrl.myx / 16f);
                    int ty = Mathf.FloorToInt(Game_MyCtrl.myy / 16f);
                    if (0 <= tx && tx < Game_StageInit.fldw && 0 <= ty && ty < Game_StageInit.fldh && Game_StageInit.fldhit[ty * Game_StageInit.fldw + tx] == 9)
                    {
                        this.soundM.sePlay(24, 0.75f);
                        // area now holds fldnext, and Leave's branches read it to choose the next
                        // scene.
                        area = Game_StageInit.fldnext;
                        gamef = 2;
                        FadeChange.isFadeOut = true;
                    }
                }
                break;
            case 2:
            case 3:
            case 4:
                if (!FadeChange.isFadeOut)
                {
                    this.Leave();
                }
                break;
        }
    }

    //フェードアウト後に次のシーンへ
    private void Leave()
    {
        // The kept SoundManager is found by Scenes.Common in the next scene, so a second one is
        // not built.
        Object.DontDestroyOnLoad(GameObject.Find("SoundManager"));
        this.soundM.bgmStop();
        // Order matters: a miss is handled first, then the exit part, then stage clear. Only after
        // those come the story transitions and a plain area reload.
        if (gamef == 3)
        {
            if (zanki <= 0)
            {
                area = -1;
                Application.LoadLevel("over");
            }
            else
            {
                Application.LoadLevel("game");
            }
        }
        else if (gamef == 4)
        {
            area = -1;
            Application.LoadLevel("ssel");
        }
        else if (area == -2 || bossf)
        {
            //ステージクリア
            if (stage < 13)
            {
                // Flags and progress only grow: the switch flag is OR-ed in, and cstage takes the
                // larger of its value and stage + 1.
                sclbtnf[stage] = sclbtnf[stage] || sclbtnsf;
                cstage = Mathf.Max(cstage, stage + 1);
                if (stage == 12)
                {
                    estagef = Mathf.Max(estagef, 1);
                }
            }
            else
            {
                estagef = 2;
            }
            area = -1;
            if (stage == 12)
            {
                Application.LoadLevel("storyd_3");
            }
            else
            {
                Application.LoadLevel("ssel");
            }
        }
        else if (area == 1 && stage == 12)
        {
            Application.LoadLevel("storyd_2");
        }
        else if (area == 1 && stage == 13)
        {
            Application.LoadLevel("storyd_4");
        }
        else
        {
            Application.LoadLevel("game");
        }
    }

    //ゲージ表示(0:体力 1:必殺パワー 2:ボス体力)
    public void DrawGuage(int n)
    {
        switch (n)
        {
            case 0:
                // Max keeps both counts non-negative. With mylife 6 and lifeup 2 this gives six
                // bars and four dots.
                this.lifeCP.SetText("LIFE " + new string('|', Mathf.Max(Game_MyCtrl.mylife, 0)) + new string('.', Mathf.Max(lifeup + 8 - Game_MyCtrl.mylife, 0)), 1f, 1f, 1f);
                break;
            case 1:
                int pow = Mathf.FloorToInt(Game_MyCtrl.mypow);
                // The power gauge has 10 slots and the value is floored, e.g. mypow 3.7 gives
                // three bars and seven dots.
                this.powCP.SetText("POW " + new string('|', pow) + new string('.', 10 - pow), 1f, 1f, 0.5f);
                break;
            case 2:
                if (!bossf || bossob == null)
                {
                    this.bossCP.SetText("", 1f, 1f, 1f);
                    break;
                }
                float life = Mathf.Max(bossob.GetComponent<Game_EnemyCtrl>().GetLife(), 0f);
                // 20 segments, rounded up so any life left shows at least one, e.g. life 1 of 50
                // gives 0.4, then 1.
                int bar = Mathf.RoundToInt(Mathf.Ceil(life / this.bosslmax * 20f));
                this.bossCP.SetText("BOSS " + new string('|', bar) + new string('.', 20 - bar), 1f, 0.5f, 0.5f);
                // bossclf makes the fanfare play once per boss; OnBoss clears it.
                if (life <= 0f && !this.bossclf)
                {
                    //ボス撃破のファンファーレ
                    this.bossclf = true;
                    this.soundM.bgmPlay(17, 0.5f);
                }
                break;
        }
    }

    public void DrawZanki(int n)
    {
        // Two digits at least, e.g. 5 shows as "x05".
        this.zankiCP.SetText("x" + n.ToString("D2"), 1f, 1f, 1f);
    }

    //キャラクターチェンジャー：自キャラの画像を切り替える
    public void ChangeMyChr(int chr)
    {
        // Uses the first frame of each 27-frame block; Scenes sizes Chr as 5 * 27 = 135, so chr 0
        // to 4 fits.
        this.myMC.GetComponent<SpriteRenderer>().sprite = this.myMC.Chr[chr * 27];
    }

    //ボス登場
    public void OnBoss(int index, GameObject boss, float life)
    {
        bossf = true;
        bossob = boss;
        // The life at appearance is the 100 percent mark for the boss bar.
        this.bosslmax = life;
        this.bossclf = false;
        this.DrawGuage(2);
        this.soundM.bgmPlay(18, 0.5f);
    }
}
