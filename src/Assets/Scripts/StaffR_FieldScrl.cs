/*
 * Plays a scrolling credits scene: Start finds the five character objects and four background
 * objects, tiles the back layer and starts music. Update then animates the sprites, scrolls the
 * back layer, and every 32 frames spawns the next entry of b_staff as a text object. When the
 * frame counter srt equals a frame listed in b_object, it also spawns a cast sprite. Reaching
 * "*****" shows the closing texts and waits for a mouse click. After the click it fades out and
 * loads the "ssel" scene.
 */
using UnityEngine;

public class StaffR_FieldScrl : MonoBehaviour {

    /// <summary>
    /// -1 while waiting for the closing click; set to 0 once clicked, which starts the pbc
    /// countdown.
    /// </summary>
    private int pbn;
    /// <summary>
    /// Frames left before the scene change, counted down only after the click.
    /// </summary>
    private int pbc;
    private int fldw;
    private int fldh;
    private float scrx;
    /// <summary>
    /// Credits frame counter. It starts at -1 so that the first Update raises it to 0, which shows
    /// b_staff entry 0.
    /// </summary>
    private int srt;
    /// <summary>
    /// Set when b_staff reaches "*****". From then on Update only handles the click and the scene
    /// change.
    /// </summary>
    private bool endf;
    private int bganit;

    public Sprite[] myChr;
    public Sprite[] bgChr;
    public Sprite[] srChr;
    private BGParent backBGP;
    private SoundManager soundM;

    /// <summary>
    /// One entry is shown every 32 frames, so each empty string is a 32-frame gap between lines.
    /// </summary>
    private string[] b_staff = new string[] {
        "","","","MONA'S ADVENTURE V","","CAST","","","","","","MONA","","","",
        "GIKO","","","","MORALER","","","","CI","","","","FUSAGIKO","","","","",
        "WAKANNAINDESU","","","","SLIDEM","","","","RY-MAN","","","","JISAKU JIEN-F",
        "","","","SCARCINOV","","","","NIRAIMU","","","","ARAYADA","","","",
        "WAKATTEMASU","","","","ASAPI","","","","GOMEIFUKU","","","",
        "SAITAMA-RIGHT","","","","SAITAMA-LEFT","","","","IMANOUCHI","","","",
        "SAITAMA-SUN","","","","MINUS-KUN","","","","JISAKU JIEN-J","","","",
        "CHINPOPPO","","","","COLLINS","","","","+HAGESHIKU KUNOICHI+","","","",
        "EGGPLANTMAN","","","","ASSOSAN","","","","HOSSYU","","","",
        "KAWAISOSU","","","","","DELE","","","","DETTEIU","","","","","","3GET-ROBOT",
        "","","","","","KING KAWAISOSU","","","","SHIBUSAWA-SAN","","","",
        "SYABU-OJISAN","","","","FOON-ANI","","","","FOON-OTO","","","",
        "YARUMI","","","","KENMOU-KUN","","","","","","MAGAO","","","",
        "KING OF BEASTS","","","","TENGU","","","","SYAKIN","","","","NIDA",
        "","","","GANA","","","","","","","",
        "STAFF","","","","","PLANNER","","SAMPLEDEV",
        "","","","MAIN PROGRAMMER","","SAMPLEDEV","","","","GRAPHIC DESIGNER",
        "","SAMPLEDEV","","","","STAGE EDITOR","","SAMPLEDEV","","","","SOUND EDITOR","",
        "(C) SAMPLE COMPOSER","(C) ON-JIN","(C) PANICPUMPKIN","","","","SPECIAL THANKS",
        "","5-CHANNEL","MAPARRANGER","","","","","","","","","","","","","","","","","","",
        "*****"
    };
    /// <summary>
    /// Flat triples of (frame on srt, srChr index, flip flag). Update scans 44 triples, which
    /// matches the length of this array.
    /// </summary>
    private int[] b_object = new int[] {
        304,0,1,432,1,1,560,2,1,688,3,1,816,4,1,976,5,1,1104,6,1,1232,7,1,
        1360,8,1,1488,9,1,1616,10,1,1744,11,1,1872,12,1,2000,13,1,2128,14,0,
        2256,15,1,2384,16,0,2512,17,1,2640,18,0,2768,19,1,2896,20,1,
        3024,21,1,3152,22,0,3280,23,0,3408,24,1,3536,25,0,
        3664,26,1,3792,27,1,3952,28,1,4080,29,1,4240,30,1,4424,31,1,
        4592,32,0,4720,33,1,4848,34,0,4976,35,0,5104,36,1,5232,37,1,
        5392,38,0,5552,39,1,5680,40,1,5808,41,0,5936,42,0,6064,43,0
    };

    /// <summary>
    /// Per-character animation clocks. The starting values 0, 6 and 12 keep the characters from
    /// stepping in unison.
    /// </summary>
    private int[] myanit = new int[5];
    private CSVReader csvCB = new CSVReader();
    private GameObject[] myOB = new GameObject[5];
    private GameObject[] bgOB = new GameObject[4];

	// Use this for initialization
	void Start () {
        myOB[0] = GameObject.Find("Mona");
        myOB[1] = GameObject.Find("Giko");
        myOB[2] = GameObject.Find("Moraler");
        myOB[3] = GameObject.Find("Ci");
        myOB[4] = GameObject.Find("Fusa");
        for(int ii=0;ii<4;ii++) {
            bgOB[ii] = GameObject.Find("backg_" + ii);
        }
        backBGP = GameObject.Find("BGParent_Back").GetComponent<BGParent>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        backBGP.ChangeScr(39, 4);
        for(int ii=0;ii<3;ii++) {
            for(int jj=0;jj<4;jj++) {
                for(int kk=0;kk<13;kk++) {
                    // Tiles three copies of a 13x4 block from Game_StageInit.mtpaturn side by
                    // side. Column ii*13+kk repeats the pattern, for example kk=2 lands in columns
                    // 2, 15 and 28.
                    if (Game_StageInit.mtpaturn[jj * 13 + kk] == 6) {
                        backBGP.SetChip(ii * 13 + kk, jj, 0, 1f, 1f, 1f);
                    } else {
                        // A value of 6 maps to chip 0; every other value is offset by 8*44 = 352,
                        // so a value of 3 becomes chip 355.
                        backBGP.SetChip(ii * 13 + kk, jj, (Game_StageInit.mtpaturn[jj * 13 + kk] + 8 * 44), 1f, 1f, 1f);
                    }
                }
            }
        }
        backBGP.PrioBG(160);
        soundM.bgmPlay(20, 0.5f);

        pbn = -1;
        pbc = 46;
        scrx = 0f;
        srt = -1;
        endf = false;
        myanit[0] = 0;
        myanit[1] = 6;
        myanit[2] = 12;
        myanit[3] = 6;
        myanit[4] = 12;
        bganit = 0;

        FadeChange.isFadeIn = true;
	}
	
	// Update is called once per frame
	void Update () {
        int ii;
        //キャラアニメーション
        for(ii=0;ii<5;ii++) {
            myanit[ii]++;
            // The clock cycles 0..31. The sprite alternates every 8 frames, and flipX is true for
            // 16..31, so each character faces one way for 16 frames and then the other.
            myanit[ii] %= (8 * 4);
            myOB[ii].GetComponent<SpriteRenderer>().sprite = myChr[ii * 2 + (int)Mathf.Floor(myanit[ii]/8) % 2];
            myOB[ii].GetComponent<SpriteRenderer>().flipX = (int)Mathf.Floor(myanit[ii]/16) == 1;
        }
        bganit++;
        // The cycle is 0..15. The sprite index (bganit/2)%4 advances every 2 frames, and flipX
        // holds for 8..15.
        bganit %= (2 * 8);
        for(ii=0;ii<4;ii++) {
            bgOB[ii].GetComponent<SpriteRenderer>().sprite = bgChr[(int)Mathf.Floor(bganit/2) % 4];
            bgOB[ii].GetComponent<SpriteRenderer>().flipX = (int)Mathf.Floor(bganit / 8) == 1;
        }

        //背景スクロール
        scrx++;
        // scrx%208 wraps the offset, so frames 0 and 208 both give x = -2.00. The layer slides
        // left 0.01 per frame and then jumps back.
        backBGP.GetComponent<BGParent>().OfsBG(new Vector3((- (scrx % 208) - 200) * 0.01f, 0f, 0f));
        
        //それぞれの処理
        if (endf) {
            if (pbn == -1) {
                //クリックしたかどうかを判定
                if (Input.GetMouseButtonDown(0)) {
                    soundM.sePlay(2, 0.75f);
                    pbn = 0;
                }
            } else {
                pbc--;
                // The first countdown frame after the click brings pbc to 45, which starts the
                // fade. The scene loads 45 frames later, when pbc reaches 0.
                if (pbc == 45) {
                    FadeChange.isFadeOut = true;
                } else if (pbc <= 0) {
                    // Keeps the SoundManager object alive across the scene load.
                    DontDestroyOnLoad(GameObject.Find("SoundManager"));
                    Application.LoadLevel("ssel");
                }
            }
        } else {
            srt++;
            if(srt % 32 == 0) {
                // srt/32 is integer division, so for example srt=96 reads entry 3. Only frames
                // that are multiples of 32 get here.
                if(b_staff[(int)Mathf.Floor(srt / 32)] == "*****") {
                    //文字が*で終了した場合，クリック待ちにする
                    endf = true;
                    GameObject.Find("CharParent_TFP").GetComponent<CharParent>().SetText("THANKS FOR PLAYING!!", 1f, 1f, 1f);
                    GameObject.Find("CharParent_PB").GetComponent<CharParent>().SetText("PRESENTED BY", 1f, 1f, 1f);
                    GameObject.Find("CharParent_TJ").GetComponent<CharParent>().SetText("XX-SAMPLEDEV", 0.25f, 1f, 1f);
                } else if (b_staff[(int)Mathf.Floor(srt / 32)] != "") {
                    //文字列を流す
                    GameObject csr_LoadObj = Resources.Load("Prefabs/CharParent_SR") as GameObject;
                    GameObject csr_Obj = (GameObject)Instantiate(csr_LoadObj);
                    // The x position shifts left by 0.04 per character beyond the first. A
                    // 5-character line is placed at -(4)*0.04+0.72 = 0.56.
                    csr_Obj.transform.position = new Vector3(-(b_staff[(int)Mathf.Floor(srt / 32)].Length - 1) * 0.04f + 0.72f, -1.52f, 0f);
                    csr_Obj.GetComponent<CharParent>().SetText(b_staff[(int)Mathf.Floor(srt / 32)], 1f, 1f, 1f);
                }
            }

            //対応する箇所にオブジェクト登場させる
            for(ii=0;ii<44;ii++) {
                // Compares every triple on every frame. A triple fires only on the single frame
                // where srt matches.
                if (srt == b_object[ii * 3]) {
                    GameObject osr_LoadObj = Resources.Load("Prefabs/CastObject_SR") as GameObject;
                    GameObject osr_Obj = (GameObject)Instantiate(osr_LoadObj);
                    // Starts at the same point as the credit text, so the sprite enters alongside
                    // the lines.
                    osr_Obj.transform.position = new Vector3(0.72f, -1.52f, 0f);
                    osr_Obj.GetComponent<SpriteRenderer>().sprite = srChr[b_object[ii * 3 + 1]];
                    // The third value of the triple selects the facing: 0 keeps the sprite
                    // unflipped, and any other value flips it.
                    if(b_object[ii * 3 + 2] == 0) {
                        osr_Obj.GetComponent<SpriteRenderer>().flipX = false;
                    } else {
                        osr_Obj.GetComponent<SpriteRenderer>().flipX = true;
                    }
                }
            }
        }
	}
}
