/*
 * Drives the player character each frame. It reads nine virtual buttons from touches or from the
 * input manager and turns them into held, pressed and released flags. While Game_WarpJudge.gamef
 * is 1 and play is neither paused nor in the item box, it runs jumping, attacks, specials,
 * walking, crouching, ladders, water and damage timers in a fixed order, so each step sees the
 * values left by the steps before it. Movement builds up in myvx/myvy and goes through
 * Game_SpHitBG; the returned position is mapped onto the transform. A sprite frame is chosen last
 * from the final state, and most player state sits in public static fields that other classes read
 * and write directly.
 */
using UnityEngine;

public class Game_MyCtrl : MonoBehaviour {
    /// <summary>
    /// Scales the index into Chr by 27 sprites per value and picks the per-character branches 0 to
    /// 4 in the attack code; the existing case comments name those branches.
    /// </summary>
    public static int mychr;
    /// <summary>
    /// Length in frames of the normal attack, which ends once myatt reaches it. A third of it,
    /// rounded down by integer division, sets firing and animation frames: for pfats 12 that third
    /// is 4, so the normal attack fires at myatt 8 and ends at 12.
    /// </summary>
    public static int pfats;
    /// <summary>
    /// Upward speed written into mycvy by a jump that starts with myj at 0.
    /// </summary>
    public static float pfjh;
    /// <summary>
    /// Horizontal speed cap. Water or the woodcutter's normal attack cuts it to pfrs/2, and both
    /// together cut it to pfrs/3. Ladder climbing also moves at pfrs/3.
    /// </summary>
    public static float pfrs;
    /// <summary>
    /// The only write here is the drowning branch, which sets it to 0.
    /// </summary>
    public static int mylife;
    /// <summary>
    /// Gauge for the special. The special needs 10, or 5 when Game_WarpJudge.spow is set. It costs
    /// the whole gauge, or 5 with spow, clamped at 0.
    /// </summary>
    public static float mypow;
    /// <summary>
    /// 0 when no attack is running, 1 for the attack button's attack, 2 for the special. While it
    /// is nonzero, new attacks are blocked, and the value 2 also blocks jumping, steering, crouch
    /// changes and ladder grabs.
    /// </summary>
    public static int myatn;
    /// <summary>
    /// Frame counter of the running attack, advanced before the firing and ending checks and reset
    /// to 0 when the attack ends.
    /// </summary>
    public static int myatt;
    /// <summary>
    /// Aim picked from the arrows when a magicgirl attack or special starts. Up alone gives 0 and
    /// up with a side gives 1. Down with a side gives 3, and anything else gives 2. It chooses the
    /// sixth EnemyBorn argument and some animation frames.
    /// </summary>
    public static int myath;
    /// <summary>
    /// Charge counter. It grows each frame the attack button is held with mychr 0, wpnp[0] set and
    /// no attack running. At 30 and 90 it changes the EnemyBorn argument, the tint and the sound,
    /// and any normal attack that fires zeroes it.
    /// </summary>
    public static int myatch;
    /// <summary>
    /// New normal attacks start only while this is 0 or less, or 1 or less for mychr 3 with
    /// wpnp[3]. Magicgirl and knight shots raise it.
    /// </summary>
    public static int myatcn;
    /// <summary>
    /// Countdown set to 400 by the woodcutter special. While it is above 0 the sprite cycles
    /// through three colours and drowning cannot trigger.
    /// </summary>
    public static int mymuts;
    /// <summary>
    /// Countdown; while above 0 the player cannot jump or start attacks, mycvx is forced to 0 and
    /// knockback may apply.
    /// </summary>
    public static int mydam;
    /// <summary>
    /// Values 1 to 3 make the damage frame blink, and values below 4 add knockback. The damage
    /// frame is mydamn + 21.
    /// </summary>
    public static int mydamn;
    /// <summary>
    /// Countdown that toggles sprite alpha every frame and blocks drowning; the gunner special sets
    /// it to 60 as it ends.
    /// </summary>
    public static int mymutd;
    /// <summary>
    /// Every jump sets it to 1, a ladder grab sets it to 2, and a lift landing sets it to 0.
    /// Jumping, gravity, walking, crouching and animation all branch on it.
    /// </summary>
    public static int myj;
    /// <summary>
    /// Set by the knight's double jump so the double jump happens once; a lift landing or a ladder
    /// grab resets it.
    /// </summary>
    public static int mydj;
    public static bool mybv;
    /// <summary>
    /// True while crouched with the shorter collider. Any frame with myj nonzero forces it back to
    /// false and restores the tall box.
    /// </summary>
    public static bool mys;
    /// <summary>
    /// While true, the extra deceleration for a released jump is skipped; a lift landing clears it.
    /// </summary>
    public static bool myfg;
    /// <summary>
    /// Outside water, selects the 1/24 per-frame walk acceleration and friction step instead of
    /// 1/8.
    /// </summary>
    public static bool myice;
    /// <summary>
    /// Bit flags read for ladder grabs. Either of the bits 1 and 2 allows a grab on an up press,
    /// and bit 4 allows one on a down press and picks the direction of the one-pixel nudge.
    /// </summary>
    public static int mylad;
    /// <summary>
    /// Recomputed each frame against Game_StageInit.lakeh. It halves gravity, the fall cap, walk
    /// acceleration and top speed.
    /// </summary>
    public static bool mylake;
    /// <summary>
    /// Each unit adds 1.25 to myvx when not on a ladder. It is zeroed right after use, so a value
    /// moves the player in one frame only.
    /// </summary>
    public static int myconv;
    /// <summary>
    /// Only the sign is used: a nonzero value adds ±1.5 to myvx. Like myconv, it is zeroed after
    /// one frame.
    /// </summary>
    public static int mysenp;
    /// <summary>
    /// Facing, 1 or -1. It sets the sprite flip and the side shots appear on, pushes knockback the
    /// other way, and spins the miss animation.
    /// </summary>
    public static int myh;
    /// <summary>
    /// Position in pixel units. The transform is placed at (myx - Game_FieldScrl.scrx - 200) *
    /// 0.01, so 100 pixels make one world unit.
    /// </summary>
    public static float myx;
    public static float myy;
    /// <summary>
    /// Displacement for this frame only. It is zeroed at the top of every gameplay frame, then
    /// collects conveyor, lift, own velocity and knockback.
    /// </summary>
    public static float myvx;
    public static float myvy;
    /// <summary>
    /// The player's own velocity, kept between frames. Game_SpHitBG returns the value to carry into
    /// the next frame.
    /// </summary>
    public static float mycvx;
    public static float mycvy;
    /// <summary>
    /// Object being ridden. While it is set, the player is treated as landed and its
    /// Game_EnemyCtrl.GetVec is added to this frame's move. Jumps, ladder grabs and drowning clear
    /// it.
    /// </summary>
    public static GameObject mylift;
    /// <summary>
    /// Chosen frame. anic % 100 indexes inside the character's 27 sprites, and a value of 100 or
    /// more (anic / 100 == 1) mirrors that frame.
    /// </summary>
    private int anic;
    /// <summary>
    /// Shared loop counter for the walk, ladder and damage-blink cycles. It is not reset between
    /// cycles, so a new cycle starts mid-loop.
    /// </summary>
    private int anit;
    /// <summary>
    /// Collider offset and size in pixels. They are read from myBC each frame, may be replaced by a
    /// crouch change, and are passed to Game_SpHitBG.
    /// </summary>
    private int px;
    private int py;
    private int w;
    private int h;
    /// <summary>
    /// Row 0 means held, row 1 means pressed this frame, and row 2 means released this frame.
    /// Columns 0 to 8 are up, down, left, right, jump, attack, special, pause and item box, in the
    /// order of the tags and input names read in Update.
    /// </summary>
    private bool[,] btn = new bool[3, 9];
    /// <summary>
    /// Raw state of the nine buttons for the current frame.
    /// </summary>
    private bool[] itsbtnf = new bool[9];
    /// <summary>
    /// Raw state from the previous frame; the press and release edges are computed from it.
    /// </summary>
    private bool[] itsbtno = new bool[9];
    /// <summary>
    /// Chosen once in Start. When true, input comes only from touches; otherwise it comes only from
    /// the input manager.
    /// </summary>
    private bool itsf;
    private int itc;
    private float itx;
    private float ity;
    /// <summary>
    /// Holds 27 sprites per mychr value; the block for a character starts at mychr * 27.
    /// </summary>
    public Sprite[] Chr;
    /// <summary>
    /// Needs at least nine masks, one for each button index; Update reads indices 0 to 8.
    /// </summary>
    public LayerMask[] ckLM;
    /// <summary>
    /// Vector returned by Game_SpHitBG: x and y become myx and myy, and z and w become mycvx and
    /// mycvy.
    /// </summary>
    private Vector4 shb;
    /// <summary>
    /// Movement of the ridden object for this frame, from GetVec.
    /// </summary>
    private Vector3 lip;
    private Vector2 tp;
    private Collider2D col;
    private SpriteRenderer mySR;
    private BoxCollider2D myBC;
    private Game_ItemBox iboxIB;
    private Game_EnemyBorn enpEB;
    private Game_WarpJudge bgWJ;
    private SoundManager soundM;

    /// <summary>
    /// Looks up four scene objects by name. If one is missing, GameObject.Find returns null and the
    /// chained GetComponent call throws, so every later Update would fail on these references.
    /// </summary>
    private void Start() {
        mySR = GetComponent<SpriteRenderer>();
        myBC = GetComponent<BoxCollider2D>();
        iboxIB = GameObject.Find("ItemBox").GetComponent<Game_ItemBox>();
        enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
        bgWJ = GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // Read once, so the input source never switches during the object's lifetime.
        itsf = Input.touchSupported;
        // Starts with the item box hidden; it is shown again only through the toggle in Update.
        iboxIB.ShowIB(false);
    }

    private void Update() {
        int i;
        // Touch path: all nine flags are cleared first, and then every touch can set any button. A
        // touch over a collider on that button's mask sets the flag only if the collider also
        // carries the matching tag, so two fingers can hold two buttons.
        if(itsf) {
            for(i = 0;i < 9;i++) {
                itsbtnf[i] = false;
            }
            itc = Input.touchCount;
            for(i = 0;i < itc;i++) {
                itx = Input.touches[i].position.x;
                ity = Input.touches[i].position.y;
                // Screen pixels go to world space; assigning the result to Vector2 drops z before
                // OverlapPoint.
                tp = Camera.main.ScreenToWorldPoint(new Vector3(itx, ity, 0));
                // Each button is tested separately against its own mask, so overlapping button
                // colliders on different layers can both register from one touch.
                col = Physics2D.OverlapPoint(tp, ckLM[0]);
                if(col != null) {
                    if(col.gameObject.tag == "Button_UpArrow") {
                        itsbtnf[0] = true;
                    }
                }
                col = Physics2D.OverlapPoint(tp, ckLM[1]);
                if(col != null) {
                    if(col.gameObject.tag == "Button_DownArrow") {
                        itsbtnf[1] = true;
                    }
                }
                col = Physics2D.OverlapPoint(tp,ckLM[2]);
                if(col != null) {
                    if(col.gameObject.tag == "Button_LeftArrow") {
                        itsbtnf[2] = true;
                    }
                }
                col = Physics2D.OverlapPoint(tp, ckLM[3]);
                if(col != null) {
                    if(col.gameObject.tag == "Button_RightArrow") {
                        itsbtnf[3] = true;
                    }
                }
                col = Physics2D.OverlapPoint(tp, ckLM[4]);
                if(col != null) {
                    if(col.gameObject.tag == "Button_Jump") {
                        itsbtnf[4] = true;
                    }
                }
                col = Physics2D.OverlapPoint(tp, ckLM[5]);
                if(col != null) {
                    if(col.gameObject.tag == "Button_Attack") {
                        itsbtnf[5] = true;
                    }
                }
                col = Physics2D.OverlapPoint(tp, ckLM[6]);
                if(col != null) {
                    if(col.gameObject.tag == "Button_Special") {
                        itsbtnf[6] = true;
                    }
                }
                col = Physics2D.OverlapPoint(tp, ckLM[7]);
                if(col != null) {
                    if(col.gameObject.tag == "Button_Pause") {
                        itsbtnf[7] = true;
                    }
                }
                col = Physics2D.OverlapPoint(tp, ckLM[8]);
                if(col != null) {
                    if(col.gameObject.tag == "Button_ItemBox") {
                        itsbtnf[8] = true;
                    }
                }
            }
        } else {
            // Keyboard or pad path: only the sign of each raw axis counts, so opposite directions
            // on one axis can never both be set.
            itsbtnf[0] = (Input.GetAxisRaw("Arrow_Y") > 0);
            itsbtnf[1] = (Input.GetAxisRaw("Arrow_Y") < 0);
            itsbtnf[2] = (Input.GetAxisRaw("Arrow_X") < 0);
            itsbtnf[3] = (Input.GetAxisRaw("Arrow_X") > 0);
            itsbtnf[4] = (Input.GetButton("Jump"));
            itsbtnf[5] = (Input.GetButton("Attack"));
            itsbtnf[6] = (Input.GetButton("Special"));
            itsbtnf[7] = (Input.GetButton("Pause"));
            itsbtnf[8] = (Input.GetButton("ItemBox"));
        }
        // Edge detection, repeated identically for all nine buttons. Raw input false, true, true,
        // false gives pressed on the second frame only and released on the fourth frame only,
        // while held stays true on the second and third frames.
        if(itsbtnf[0]) {
            btn[0, 0] = true;
            btn[1, 0] = !itsbtno[0];
            btn[2, 0] = false;
            itsbtno[0] = true;
        } else {
            btn[0, 0] = false;
            btn[1, 0] = false;
            btn[2, 0] = itsbtno[0];
            itsbtno[0] = false;
        }
        if(itsbtnf[1]) {
            btn[0, 1] = true;
            btn[1, 1] = !itsbtno[1];
            btn[2, 1] = false;
            itsbtno[1] = true;
        } else {
            btn[0, 1] = false;
            btn[1, 1] = false;
            btn[2, 1] = itsbtno[1];
            itsbtno[1] = false;
        }
        if(itsbtnf[2]) {
            btn[0, 2] = true;
            btn[1, 2] = !itsbtno[2];
            btn[2, 2] = false;
            itsbtno[2] = true;
        } else {
            btn[0, 2] = false;
            btn[1, 2] = false;
            btn[2, 2] = itsbtno[2];
            itsbtno[2] = false;
        }
        if(itsbtnf[3]) {
            btn[0, 3] = true;
            btn[1, 3] = !itsbtno[3];
            btn[2, 3] = false;
            itsbtno[3] = true;
        } else {
            btn[0, 3] = false;
            btn[1, 3] = false;
            btn[2, 3] = itsbtno[3];
            itsbtno[3] = false;
        }
        if(itsbtnf[4]) {
            btn[0, 4] = true;
            btn[1, 4] = !itsbtno[4];
            btn[2, 4] = false;
            itsbtno[4] = true;
        } else {
            btn[0, 4] = false;
            btn[1, 4] = false;
            btn[2, 4] = itsbtno[4];
            itsbtno[4] = false;
        }
        if(itsbtnf[5]) {
            btn[0, 5] = true;
            btn[1, 5] = !itsbtno[5];
            btn[2, 5] = false;
            itsbtno[5] = true;
        } else {
            btn[0, 5] = false;
            btn[1, 5] = false;
            btn[2, 5] = itsbtno[5];
            itsbtno[5] = false;
        }
        if(itsbtnf[6]) {
            btn[0, 6] = true;
            btn[1, 6] = !itsbtno[6];
            btn[2, 6] = false;
            itsbtno[6] = true;
        } else {
            btn[0, 6] = false;
            btn[1, 6] = false;
            btn[2, 6] = itsbtno[6];
            itsbtno[6] = false;
        }
        if(itsbtnf[7]) {
            btn[0, 7] = true;
            btn[1, 7] = !itsbtno[7];
            btn[2, 7] = false;
            itsbtno[7] = true;
        } else {
            btn[0, 7] = false;
            btn[1, 7] = false;
            btn[2, 7] = itsbtno[7];
            itsbtno[7] = false;
        }
        if(itsbtnf[8]) {
            btn[0, 8] = true;
            btn[1, 8] = !itsbtno[8];
            btn[2, 8] = false;
            itsbtno[8] = true;
        } else {
            btn[0, 8] = false;
            btn[1, 8] = false;
            btn[2, 8] = itsbtno[8];
            itsbtno[8] = false;
        }
        // When gamef is 0, only the character's first sprite is shown, unflipped and untinted; no
        // movement runs.
        if(Game_WarpJudge.gamef == 0) {
            mySR.sprite = Chr[mychr * 27];
            mySR.flipX = false;
            mySR.flipY = false;
            mySR.color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
        }
        if(Game_WarpJudge.gamef == 1) {
            // The collider values are truncated to ints each frame before any crouch change below
            // overrides them.
            px = (int)myBC.offset.x;
            py = (int)myBC.offset.y;
            w = (int)myBC.size.x;
            h = (int)myBC.size.y;
            // Displacement starts from zero every frame, which is why it never accumulates across
            // frames.
            myvx = 0;
            myvy = 0;
            // Pause toggles on the press edge, so holding the button toggles it once.
            if(btn[1, 7]) {
                //pause
                soundM.sePlay(4, 0.75f);
                Game_WarpJudge.pausef = !Game_WarpJudge.pausef;
            }
            if(btn[1, 8]) {
                //itembox
                if(Game_WarpJudge.iboxf || (myatn == 0 && myatch <= 0 && myatcn <= 0 && mydam <= 0 && myj == 0 && !mys && mycvx == 0 && mycvy == 0)) {
                    soundM.sePlay(4, 0.75f);
                    Game_WarpJudge.iboxf = !Game_WarpJudge.iboxf;
                    iboxIB.ShowIB(Game_WarpJudge.iboxf);
                }
            }
            // Everything below is frozen while paused or in the item box. Timers, gravity and
            // position then keep their values until both flags clear.
            if(!Game_WarpJudge.pausef && !Game_WarpJudge.iboxf) {
                if(Game_WarpJudge.missf) {
                    // Miss sequence. On the first frame missc is 180, so the player is launched
                    // backwards at 1.25 and upwards at 4, with the sprite switched to frame 21 and
                    // the facing flip kept.
                    if(Game_WarpJudge.missc >= 180) {
                        mycvx = -myh * 1.25f;
                        mycvy = 4;
                        mySR.sprite = Chr[mychr * 27 + 21];
                        if(myh == 1) {
                            mySR.flipX = false;
                        } else {
                            mySR.flipX = true;
                        }
                        mySR.color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
                    }
                    // After the launch, gravity is 0.125 per frame with no cap. Collision is
                    // skipped, so the body flies freely off screen.
                    Game_WarpJudge.missc--;
                    mycvy += -0.125f;
                    // Rotate adds to the current rotation, so the sprite keeps spinning 12 degrees
                    // per frame in the facing direction.
                    transform.Rotate(new Vector3(0, 0, 12 * myh));
                    myvx += mycvx;
                    myvy += mycvy;
                    myx += myvx;
                    myy += myvy;
                    // Example: myx 250 with scrx 0 gives x (250 - 0 - 200) * 0.01 = 0.5 world
                    // units.
                    transform.position = new Vector3((myx - Game_FieldScrl.scrx - 200) * 0.01f, (myy - Game_FieldScrl.scry - 120) * 0.01f, 0);
                } else {
                    // Jump acts only on the press edge, and not while damaged or during a special.
                    if(btn[1, 4] && mydam <= 0 && myatn != 2) {
                        // From a ladder, the jump lets go with zero vertical speed, so the player
                        // drops instead of rising.
                        if(myj == 2) {
                            //ladder jump
                            soundM.sePlay(5, 0.75f);
                            myj = 1;
                            mycvy = 0;
                            mylift = null;
                        } else {
                            if(myj == 0) {
                                //jump
                                soundM.sePlay(5, 0.75f);
                                myj = 1;
                                mycvy = pfjh;
                                mylift = null;
                            } else {
                                // Only mychr 3 gets a second jump. It uses a fixed 3.75 instead of
                                // pfjh, and mydj stops a third.
                                if(mychr == 3 && mydj == 0) {
                                    //doublejump
                                    soundM.sePlay(5, 0.75f);
                                    mydj = 1;
                                    myj = 1;
                                    mycvy = 3.75f;
                                    mylift = null;
                                }
                            }
                        }
                    }
                    // While rising with jump released, this subtracts the same amount as the
                    // gravity step further down, so releasing jump early doubles the deceleration
                    // and shortens the jump. It also sets myj to 1 for any upward motion that
                    // began with myj at 0.
                    if(!btn[0, 4] && myj != 2 && mycvy > 0 && mydam <= 0) {
                        myj = 1;
                        if(!myfg) {
                            if(mylake && (mychr != 4 || myatn != 1)) {
                                mycvy += -0.125f;
                            } else {
                                if(!mylake && mychr == 4 && myatn == 1) {
                                    mycvy += -0.375f;
                                } else {
                                    mycvy += -0.25f;
                                }
                            }
                        }
                    }
                    // The normal attack advances first, so an attack started by the code further
                    // down this frame begins counting on the next frame at myatt 1.
                    if(myatn == 1) {
                        if(mychr == 1) {
                            // The magicgirl counter stops at one past the firing frame, 2 *
                            // floor(pfats/3) + 1.
                            if(myatt != Mathf.FloorToInt(pfats / 3) * 2 + 1) {
                                myatt++;
                            }
                        } else {
                            if(mychr == 2) {
                                // The gunner counter stops growing at 8 * floor(pfats/3).
                                if(myatt < Mathf.FloorToInt(pfats / 3) * 8) {
                                    myatt++;
                                }
                            } else {
                                if(mychr == 4) {
                                    // While attack is held, the woodcutter's counter jumps back 4
                                    // frames each time it reaches the firing frame plus 4. With
                                    // pfats 12 it runs 9, 10, 11, then 12 becomes 8, which hits
                                    // the firing check below again, so it fires every 4 frames
                                    // until released.
                                    myatt++;
                                    if(btn[0, 5] && myatt == Mathf.FloorToInt(pfats / 3) * 2 + 4) {
                                        myatt -= 4;
                                    }
                                } else {
                                    myatt++;
                                }
                            }
                        }
                        // Firing frame of the normal attack, at 2 * floor(pfats/3).
                        if(myatt == Mathf.FloorToInt(pfats / 3) * 2) {
                            float yb;
                            // While crouched, yb lowers the spawn point by 6 pixels, or by 8 for
                            // the magicgirl's upward shot.
                            if(mys) {
                                yb = 1;
                            } else {
                                yb = 0;
                            }
                            switch(mychr) {
                                //swordman
                                case 0:
                                // The charge in myatch picks the EnemyBorn argument: below 30
                                // gives 59, 30 to 89 gives 60, and 90 or more gives 61. Facing
                                // picks +12 or -12 pixels and a sixth argument of 0 or 1.
                                soundM.sePlay(7, 0.75f);
                                if(myh == 1) {
                                    if(myatch < 30) {
                                        enpEB.EnemyBorn(-1, 59, myx + 12, myy - 3 - yb * 6, false, 0, 1, null);
                                    } else {
                                        if(myatch < 90) {
                                            enpEB.EnemyBorn(-1, 60, myx + 12, myy - 3 - yb * 6, false, 0, 1, null);
                                        } else {
                                            enpEB.EnemyBorn(-1, 61, myx + 12, myy - 3 - yb * 6, false, 0, 1, null);
                                        }
                                    }
                                } else {
                                    if(myatch < 30) {
                                        enpEB.EnemyBorn(-1, 59, myx - 12, myy - 3 - yb * 6, false, 1, 1, null);
                                    } else {
                                        if(myatch < 90) {
                                            enpEB.EnemyBorn(-1, 60, myx - 12, myy - 3 - yb * 6, false, 1, 1, null);
                                        } else {
                                            enpEB.EnemyBorn(-1, 61, myx - 12, myy - 3 - yb * 6, false, 1, 1, null);
                                        }
                                    }
                                }
                                break;

                                //magicgirl
                                case 1:
                                soundM.sePlay(9, 0.75f);
                                // With wpnp[1], each volley raises myatcn by 3 and sends two extra
                                // calls whose sixth argument is one below and one above the main
                                // one.
                                if(Game_WarpJudge.wpnp[1]) {
                                    myatcn += 3;
                                } else {
                                    myatcn++;
                                }
                                // The left-facing sixth argument is 14 minus the right-facing one:
                                // 5/9, 3/11 and 1/13. Aim 0 ignores facing and uses 7.
                                switch(myath) {
                                    case 0:
                                    enpEB.EnemyBorn(-1, 63, myx, myy + 10 - yb * 8, false, 7, 1, null);
                                    if(Game_WarpJudge.wpnp[1]) {
                                        enpEB.EnemyBorn(-1, 63, myx, myy + 10 - yb * 8, false, 6, 1, null);
                                        enpEB.EnemyBorn(-1, 63, myx, myy + 10 - yb * 8, false, 8, 1, null);
                                    }
                                    break;

                                    case 1:
                                    if(myh == 1) {
                                        enpEB.EnemyBorn(-1, 63, myx + 10, myy - 3 - yb * 6, false, 5, 1, null);
                                        if(Game_WarpJudge.wpnp[1]) {
                                            enpEB.EnemyBorn(-1, 63, myx + 10, myy - 3 - yb * 6, false, 4, 1, null);
                                            enpEB.EnemyBorn(-1, 63, myx + 10, myy - 3 - yb * 6, false, 6, 1, null);
                                        }
                                    } else {
                                        enpEB.EnemyBorn(-1, 63, myx - 10, myy - 3 - yb * 6, false, 9, 1, null);
                                        if(Game_WarpJudge.wpnp[1]) {
                                            enpEB.EnemyBorn(-1, 63, myx - 10, myy - 3 - yb * 6, false, 8, 1, null);
                                            enpEB.EnemyBorn(-1, 63, myx - 10, myy - 3 - yb * 6, false, 10, 1, null);
                                        }
                                    }
                                    break;

                                    case 2:
                                    if(myh == 1) {
                                        enpEB.EnemyBorn(-1, 63, myx + 10, myy - 3 - yb * 6, false, 3, 1, null);
                                        if(Game_WarpJudge.wpnp[1]) {
                                            enpEB.EnemyBorn(-1, 63, myx + 10, myy - 3 - yb * 6, false, 2, 1, null);
                                            enpEB.EnemyBorn(-1, 63, myx + 10, myy - 3 - yb * 6, false, 4, 1, null);
                                        }
                                    } else {
                                        enpEB.EnemyBorn(-1, 63, myx - 10, myy - 3 - yb * 6, false, 11, 1, null);
                                        if(Game_WarpJudge.wpnp[1]) {
                                            enpEB.EnemyBorn(-1, 63, myx - 10, myy - 3 - yb * 6, false, 10, 1, null);
                                            enpEB.EnemyBorn(-1, 63, myx - 10, myy - 3 - yb * 6, false, 12, 1, null);
                                        }
                                    }
                                    break;

                                    case 3:
                                    if(myh == 1) {
                                        enpEB.EnemyBorn(-1, 63, myx + 10, myy - 3 - yb * 6, false, 1, 1, null);
                                        if(Game_WarpJudge.wpnp[1]) {
                                            enpEB.EnemyBorn(-1, 63, myx + 10, myy - 3 - yb * 6, false, 0, 1, null);
                                            enpEB.EnemyBorn(-1, 63, myx + 10, myy - 3 - yb * 6, false, 2, 1, null);
                                        }
                                    } else {
                                        enpEB.EnemyBorn(-1, 63, myx - 10, myy - 3 - yb * 6, false, 13, 1, null);
                                        if(Game_WarpJudge.wpnp[1]) {
                                            enpEB.EnemyBorn(-1, 63, myx - 10, myy - 3 - yb * 6, false, 12, 1, null);
                                            enpEB.EnemyBorn(-1, 63, myx - 10, myy - 3 - yb * 6, false, 14, 1, null);
                                        }
                                    }
                                    break;
                                }
                                break;

                                //gunner
                                case 2:
                                soundM.sePlay(10, 0.75f);
                                if(myh == 1) {
                                    // Facing mirrors the x offset and switches the sixth argument
                                    // between 0 and 1. wpnp[2] adds a second call with argument 66
                                    // at a smaller offset.
                                    enpEB.EnemyBorn(-1, 65, myx + 22, myy + 1 - yb * 6, false, 0, 1, null);
                                    if(Game_WarpJudge.wpnp[2]) {
                                        enpEB.EnemyBorn(-1, 66, myx + 14, myy - 3 - yb * 6, false, 0, 1, null);
                                    }
                                } else {
                                    enpEB.EnemyBorn(-1, 65, myx - 22, myy + 1 - yb * 6, false, 1, 1, null);
                                    if(Game_WarpJudge.wpnp[2]) {
                                        enpEB.EnemyBorn(-1, 66, myx - 14, myy - 3 - yb * 6, false, 1, 1, null);
                                    }
                                }
                                break;

                                //knight
                                case 3:
                                soundM.sePlay(7, 0.75f);
                                // Each knight shot raises myatcn, which gates the next attack
                                // through the check on myatcn further down.
                                myatcn++;
                                if(myh == 1) {
                                    enpEB.EnemyBorn(-1, 68, myx + 10, myy - 3 - yb * 6, false, 0, 1, null);
                                } else {
                                    enpEB.EnemyBorn(-1, 68, myx - 10, myy - 3 - yb * 6, false, 1, 1, null);
                                }
                                break;

                                //woodcutter
                                case 4:
                                soundM.sePlay(9, 0.75f);
                                // The woodcutter call passes neither facing nor yb, so it is the
                                // same on both sides and when crouched.
                                enpEB.EnemyBorn(-1, 69, myx, myy - 4, false, 0, 1, null);
                                break;
                            }
                            // Firing always clears the charge, so the release check further down
                            // cannot restart a charge attack from leftover myatch.
                            myatch = 0;
                        }
                        // The attack ends at pfats. The next frame may then start a new one, if
                        // the button conditions hold.
                        if(myatt >= pfats) {
                            myatn = 0;
                            myatt = 0;
                        }
                    }
                    // Special progression, advanced before new input as with the normal attack.
                    if(myatn == 2) {
                        if(mychr == 1) {
                            // For the magicgirl, counting stops at 4 * floor(pfats/3) + 1.
                            if(myatt != Mathf.FloorToInt(pfats / 3) * 4 + 1) {
                                myatt++;
                            }
                        } else {
                            myatt++;
                        }
                        if(mychr == 2) {
                            // The gunner special fires once at 8 * floor(pfats/3), when the forced
                            // upward speed below turns into a fall.
                            if(myatt == Mathf.FloorToInt(pfats / 3) * 8) {
                                soundM.sePlay(11, 0.75f);
                                if(myh == 1) {
                                    enpEB.EnemyBorn(-1, 67, myx + 8, myy - 4, false, 0, 1, null);
                                } else {
                                    enpEB.EnemyBorn(-1, 67, myx - 8, myy - 4, false, 1, 1, null);
                                }
                            }
                        } else {
                            if(mychr == 4) {
                                // The woodcutter special fires nothing. On its first frame it
                                // starts the 400-frame mymuts countdown, and the end check further
                                // down stops it in that same frame.
                                if(myatt == 1) {
                                    soundM.sePlay(1, 0.75f);
                                    mymuts = 400;
                                }
                            } else {
                                // For the swordman, magicgirl and knight, the special fires at 4 *
                                // floor(pfats/3). The gunner case is empty because it fires above.
                                if(myatt == Mathf.FloorToInt(pfats / 3) * 4) {
                                    float yb;
                                    if(mys) {
                                        yb = 1;
                                    } else {
                                        yb = 0;
                                    }
                                    switch(mychr) {
                                        //swordman
                                        case 0:
                                        soundM.sePlay(8, 0.75f);
                                        if(myh == 1) {
                                            enpEB.EnemyBorn(-1, 62, myx + 18, myy - 3 - yb * 6, false, 0, 1, null);
                                        } else {
                                            enpEB.EnemyBorn(-1, 62, myx - 18, myy - 3 - yb * 6, false, 1, 1, null);
                                        }
                                        break;

                                        //magicgirl
                                        case 1:
                                        soundM.sePlay(10, 0.75f);
                                        myatcn++;
                                        switch(myath) {
                                            case 0:
                                            enpEB.EnemyBorn(-1, 64, myx, myy + 18 - yb * 8, false, 7, 1, null);
                                            break;

                                            case 1:
                                            if(myh == 1) {
                                                enpEB.EnemyBorn(-1, 64, myx + 18, myy - 3 - yb * 6, false, 5, 1, null);
                                            } else {
                                                enpEB.EnemyBorn(-1, 64, myx - 18, myy - 3 - yb * 6, false, 9, 1, null);
                                            }
                                            break;

                                            case 2:
                                            if(myh == 1) {
                                                enpEB.EnemyBorn(-1, 64, myx + 18, myy - 3 - yb * 6, false, 3, 1, null);
                                            } else {
                                                enpEB.EnemyBorn(-1, 64, myx - 18, myy - 3 - yb * 6, false, 11, 1, null);
                                            }
                                            break;

                                            case 3:
                                            if(myh == 1) {
                                                enpEB.EnemyBorn(-1, 64, myx + 18, myy - 3 - yb * 6, false, 1, 1, null);
                                            } else {
                                                enpEB.EnemyBorn(-1, 64, myx - 18, myy - 3 - yb * 6, false, 13, 1, null);
                                            }
                                            break;
                                        }
                                        break;

                                        //gunner
                                        case 2:
                                        break;

                                        //knight
                                        case 3:
                                        soundM.sePlay(13,0.75f);
                                        // The knight special calls ClashEnemys on the EnemyBorn
                                        // object instead of passing a position.
                                        enpEB.ClashEnemys();
                                        break;
                                    }
                                }
                            }
                        }
                        // Special end frames: 5 * floor(pfats/3) for the magicgirl and 8 *
                        // floor(pfats/3) for the gunner. The gunner also needs myj 0. The
                        // woodcutter ends at 1 and all others end at 7 * floor(pfats/3).
                        if(mychr == 1) {
                            if(myatt >= Mathf.FloorToInt(pfats / 3) * 5) {
                                myatn = 0;
                                myatt = 0;
                            }
                        } else {
                            if(mychr == 2) {
                                if(myatt >= Mathf.FloorToInt(pfats / 3) * 8 && myj == 0) {
                                    //gunner
                                    myatn = 0;
                                    myatt = 0;
                                    // Ending the gunner special starts a 60-frame alpha blink.
                                    mymutd = 60;
                                }
                            } else {
                                if(mychr == 4) {
                                    if(myatt >= 1) {
                                        myatn = 0;
                                        myatt = 0;
                                    }
                                } else {
                                    if(myatt >= Mathf.FloorToInt(pfats / 3) * 7) {
                                        myatn = 0;
                                        myatt = 0;
                                    }
                                }
                            }
                        }
                    }
                    // New actions start only with no attack running and no damage.
                    if(myatn == 0 && mydam <= 0) {
                        // An attack starts on the press edge, or when the button is no longer held
                        // while charge is stored. A held swordman charge therefore fires on
                        // release.
                        if(btn[1, 5] || (!btn[0, 5] && myatch > 0)) {
                            // myatcn gates the start; the knight with wpnp[3] may start with one
                            // count outstanding.
                            if(myatcn <= 0 || (mychr == 3 && Game_WarpJudge.wpnp[3] && myatcn <= 1)) {
                                myatn = 1;
                                // Aim is read from the arrows held at the moment the attack starts
                                // and stays fixed while it runs.
                                if(mychr == 1) {
                                    if(btn[0, 0]) {
                                        if(btn[0, 2] || btn[0, 3]) {
                                            myath = 1;
                                        } else {
                                            myath = 0;
                                        }
                                    } else {
                                        if(btn[0, 1] && (btn[0, 2] || btn[0, 3])) {
                                            myath = 3;
                                        } else {
                                            myath = 2;
                                        }
                                    }
                                }
                                // Clears any charge tint left on the sprite.
                                mySR.color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
                            }
                        }
                        // A special needs enough gauge, a press edge, no stored charge and myj at
                        // most 0, so not while airborne or on a ladder.
                        if(mypow >= 10 || (Game_WarpJudge.spow && mypow >= 5)) {
                            if(btn[1, 6] && myatch <= 0 && myj <= 0) {
                                myatn = 2;
                                if(Game_WarpJudge.spow) {
                                    // With spow the cost is 5, clamped at 0. For example, mypow 7
                                    // becomes 2 and leaves room for no second special. Without
                                    // spow the gauge empties.
                                    mypow = Mathf.Max(mypow - 5, 0);
                                } else {
                                    mypow = 0;
                                }
                                // Tells the background object the gauge changed; the argument 1 is
                                // fixed here.
                                bgWJ.DrawGuage(1);
                                switch(mychr) {
                                    //magicgirl
                                    case 1:
                                    if(btn[0, 0]) {
                                        if(btn[0, 2] || btn[0, 3]) {
                                            myath = 1;
                                        } else {
                                            myath = 0;
                                        }
                                    } else {
                                        if(btn[0, 1] && (btn[0, 2] || btn[0, 3])) {
                                            myath = 3;
                                        } else {
                                            myath = 2;
                                        }
                                    }
                                    break;

                                    //gunner
                                    case 2:
                                    // The gunner special starts airborne and leaves any lift; the
                                    // vertical speed it uses is forced further down.
                                    soundM.sePlay(5, 0.75f);
                                    myj = 1;
                                    mylift = null;
                                    break;

                                    //knight
                                    case 3:
                                    soundM.sePlay(12, 0.75f);
                                    break;
                                }
                            }
                        }
                        // Charge grows only while attack is held between attacks, and only for
                        // mychr 0 with wpnp[0].
                        if(btn[0, 5] && mychr == 0 && Game_WarpJudge.wpnp[0] && myatn == 0) {
                            myatch++;
                        }
                    }
                    // Horizontal control runs only when not damaged. The damaged branch at the end
                    // zeroes mycvx.
                    if(mydam <= 0) {
                        // Full steering is allowed only off ladders, standing, and outside a
                        // special.
                        if(myj != 2 && !mys && myatn != 2) {
                            if(btn[0, 2]) {
                                myh = -1;
                                // Acceleration per frame is 0.0625 in water, 1/24 on ice, and
                                // 0.125 otherwise, capped further down.
                                if(mylake) {
                                    mycvx += -0.0625f;
                                } else {
                                    if(myice) {
                                        mycvx += -0.041666666f;
                                    } else {
                                        mycvx += -0.125f;
                                    }
                                }
                            } else {
                                if(btn[0, 3]) {
                                    myh = 1;
                                    if(mylake) {
                                        mycvx += 0.0625f;
                                    } else {
                                        if(myice) {
                                            mycvx += 0.041666666f;
                                        } else {
                                            mycvx += 0.125f;
                                        }
                                    }
                                } else {
                                    // With no side held, friction moves mycvx toward 0 by the same
                                    // step, and any remainder below 0.125 snaps to 0. For example,
                                    // 0.5 on normal ground goes 0.375, 0.25, 0.125, 0. On ice, 0.2
                                    // goes to about 0.158 and then snaps to 0.
                                    if(mycvx != 0) {
                                        if(mylake) {
                                            mycvx += -Mathf.Sign(mycvx) * 0.0625f;
                                        } else {
                                            if(myice) {
                                                mycvx += -Mathf.Sign(mycvx) * 0.041666666f;
                                            } else {
                                                mycvx += -Mathf.Sign(mycvx) * 0.125f;
                                            }
                                        }
                                    }
                                    if(Mathf.Abs(mycvx) < 0.125f) {
                                        mycvx = 0;
                                    }
                                }
                            }
                        } else {
                            // On a ladder, crouched or during a special, the arrows only turn the
                            // player and speed always decays by friction.
                            if(btn[0, 2]) {
                                myh = -1;
                            }
                            if(btn[0, 3]) {
                                myh = 1;
                            }
                            if(mycvx != 0) {
                                if(mylake) {
                                    mycvx += -Mathf.Sign(mycvx) * 0.0625f;
                                } else {
                                    if(myice) {
                                        mycvx += -Mathf.Sign(mycvx) * 0.041666666f;
                                    } else {
                                        mycvx += -Mathf.Sign(mycvx) * 0.125f;
                                    }
                                }
                            }
                            if(Mathf.Abs(mycvx) < 0.125f) {
                                mycvx = 0;
                            }
                        }
                        // Speed caps: water with the woodcutter's normal attack gives pfrs/3,
                        // either one alone gives pfrs/2, and otherwise pfrs. The sign is kept.
                        if(mylake && mychr == 4 && myatn == 1) {
                            if(Mathf.Abs(mycvx) > pfrs / 3) {
                                mycvx = Mathf.Sign(mycvx) * pfrs / 3;
                            }
                        } else {
                            if(mylake || (mychr == 4 && myatn == 1)) {
                                if(Mathf.Abs(mycvx) > pfrs / 2) {
                                    mycvx = Mathf.Sign(mycvx) * pfrs / 2;
                                }
                            } else {
                                if(Mathf.Abs(mycvx) > pfrs) {
                                    mycvx = Mathf.Sign(mycvx) * pfrs;
                                }
                            }
                        }
                    } else {
                        mycvx = 0;
                    }
                    // Crouch changes happen only with myj at 0 and outside a special. Any airborne
                    // or ladder frame restores the standing box.
                    if(myj == 0) {
                        if(myatn != 2) {
                            if(btn[0, 1] && !mys) {
                                // The crouch box has bottom edge -8 - 14/2 = -15, and the standing
                                // box has -4 - 22/2 = -15. Switching therefore keeps the feet in
                                // place and only lowers the top, from 7 to -1.
                                px = 0;
                                py = -8;
                                w = 14;
                                h = 14;
                                myBC.offset = new Vector2(px, py);
                                myBC.size = new Vector2(w, h);
                                mys = true;
                            } else {
                                if(!btn[0, 1] && mys) {
                                    px = 0;
                                    py = -4;
                                    w = 14;
                                    h = 22;
                                    myBC.offset = new Vector2(px, py);
                                    myBC.size = new Vector2(w, h);
                                    mys = false;
                                }
                            }
                        }
                    } else {
                        if(mys) {
                            px = 0;
                            py = -4;
                            w = 14;
                            h = 22;
                            myBC.offset = new Vector2(px, py);
                            myBC.size = new Vector2(w, h);
                            mys = false;
                        }
                    }
                    // Ladder logic runs only when not damaged, outside a special and with mylad
                    // set.
                    if(mydam <= 0 && myatn != 2 && mylad != 0) {
                        if(myj == 2) {
                            // On a ladder the player climbs at pfrs/3 while up or down is held,
                            // and holds still otherwise or during an attack.
                            if(myatn == 0) {
                                if(btn[0, 0]) {
                                    mycvy = pfrs / 3;
                                } else {
                                    if(btn[0, 1]) {
                                        mycvy = -pfrs / 3;
                                    } else {
                                        mycvy = 0;
                                    }
                                }
                            } else {
                                mycvy = 0;
                            }
                        } else {
                            // The grab needs a press edge. It snaps x to a column centre and
                            // nudges y by one pixel toward the climb, then clears speed, double
                            // jump and lift.
                            if(((mylad & 3) != 0 && btn[1, 0]) || ((mylad & 4) != 0 && btn[1, 1])) {
                                myj = 2;
                                mydj = 0;
                                // Centres x on 16-pixel columns offset by 8. For example, myx 37
                                // gives round(29.0078 / 16) = 2, so x becomes 40. The 1/128 nudge
                                // makes exact halves round up: myx 16 gives 0.5005, which rounds
                                // to 1 and gives 24, while Mathf.Round would give 0 for a bare
                                // 0.5.
                                myx = Mathf.Round((myx - 8 + 0.0078125f) / 16) * 16 + 8;
                                if((mylad & 4) != 0) {
                                    myy--;
                                } else {
                                    myy++;
                                }
                                mycvx = 0;
                                mycvy = 0;
                                mylift = null;
                            }
                        }
                    }
                    // Gravity is skipped on ladders. Water gives 0.125 per frame with a fall cap
                    // of -3.25, except during the woodcutter's normal attack. The woodcutter's
                    // normal attack out of water gives 0.375, and everything else gives 0.25, both
                    // capped at -6.5.
                    if(myj != 2) {
                        if(mylake && (mychr != 4 || myatn != 1)) {
                            mycvy += -0.125f;
                            if(mycvy < -3.25f) {
                                mycvy = -3.25f;
                            }
                        } else {
                            if(!mylake && mychr == 4 && myatn == 1) {
                                mycvy += -0.375f;
                                if(mycvy < -6.5f) {
                                    mycvy = -6.5f;
                                }
                            } else {
                                mycvy += -0.25f;
                                if(mycvy < -6.5f) {
                                    mycvy = -6.5f;
                                }
                            }
                        }
                    }
                    // This overrides gravity for the gunner special: a fixed 4.625 upward until
                    // the firing frame, and a fixed -8 from then on.
                    if(mychr == 2 && myatn == 2) {
                        if(myatt < Mathf.FloorToInt(pfats / 3) * 8) {
                            mycvy = 4.625f;
                        } else {
                            mycvy = -8;
                        }
                    }
                    // Water test against the previous frame's myy. With lakeh 5, the surface is at
                    // 80, so the player counts as in water while myy is 97 or less. A negative
                    // lakeh disables water.
                    if(myy - 17 <= Game_StageInit.lakeh * 16 && Game_StageInit.lakeh >= 0) {
                        mylake = true;
                        // With laken 1, entering water kills the player unless a mymuts or mymutd
                        // countdown is active or a miss is already running. It stops the music and
                        // starts the 180-frame miss sequence from the next frame.
                        if(Game_StageInit.laken == 1 && mymuts <= 0 && mymutd <= 0 && !Game_WarpJudge.missf) {
                            soundM.sePlay(15, 0.75f);
                            soundM.sePlay(20, 0.75f);
                            soundM.bgmStop();
                            mylife = 0;
                            myatn = 0;
                            myatt = 0;
                            mylift = null;
                            Game_WarpJudge.missf = true;
                            Game_WarpJudge.missc = 180;
                        }
                    } else {
                        mylake = false;
                    }
                    // Charge feedback runs between attacks and outside damage. From 30 the sound
                    // plays every 4 frames, louder from 90.
                    if(myatn == 0 && mydam <= 0) {
                        if(myatch % 4 == 1) {
                            if(myatch >= 90) {
                                soundM.sePlay(0, 0.625f);
                            } else {
                                if(myatch >= 30) {
                                    soundM.sePlay(0, 0.3125f);
                                }
                            }
                        }
                        // In the first 2 frames of every 4 the sprite is tinted, with one colour
                        // from 30 and another from 90, and it is white in the other 2. The mymutd
                        // blink owns the colour while active.
                        if(mymutd <= 0) {
                            if(myatch % 4 < 2) {
                                if(myatch >= 90) {
                                    mySR.color = new Color(1.00f, 0.50f, 0.50f, 1.00f);
                                } else {
                                    if(myatch >= 30) {
                                        mySR.color = new Color(0.50f, 1.00f, 1.00f, 1.00f);
                                    }
                                }
                            } else {
                                mySR.color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
                            }
                        }
                    }
                    // mymutd counts down only once mydam has reached 0, so a blink waits until
                    // damage ends.
                    if(mydam > 0) {
                        mydam--;
                    } else {
                        if(mymutd > 0) {
                            mymutd--;
                            // mymutd is never negative here, so Abs has no effect. Alpha
                            // alternates every frame, ending visible when mymutd reaches 0.
                            if((Mathf.Abs(mymutd) % 2 == 0)) {
                                mySR.color = new Color(1, 1, 1, 1);
                            } else {
                                mySR.color = new Color(1, 1, 1, 0);
                            }
                        }
                    }
                    // mymuts % 8 / 2 gives 0 to 3, each held for 2 frames: 0 is white, 2 is black,
                    // and 1 and 3 are grey. This runs after the other colour code, so it overrides
                    // them.
                    if(mymuts > 0) {
                        mymuts--;
                        switch(Mathf.Abs(mymuts) % 8 / 2) {
                            case 0:
                            mySR.color = new Color(1, 1, 1, 1);
                            break;

                            case 2:
                            mySR.color = new Color(0, 0, 0, 1);
                            break;

                            default:
                            mySR.color = new Color(0.5f, 0.5f, 0.5f, 1);
                            break;
                        }
                    }
                    // Conveyor and push contributions are skipped on ladders.
                    if(myj != 2) {
                        myvx += myconv * 1.25f;
                        if(mysenp != 0) {
                            myvx += Mathf.Sign(mysenp) * 1.5f;
                        }
                    }
                    // Both pushes are cleared every frame, including on ladders, so a value set
                    // for a ladder frame is lost.
                    myconv = 0;
                    mysenp = 0;
                    // A lift counts as landing each frame: it plays the landing sound only when
                    // coming from myj 1, clears vertical speed and double jump, and adds the
                    // lift's own movement.
                    if(mylift != null) {
                        if(myj == 1) {
                            soundM.sePlay(6, 0.75f);
                        }
                        mycvy = 0;
                        myj = 0;
                        mydj = 0;
                        myfg = false;
                        lip = mylift.GetComponent<Game_EnemyCtrl>().GetVec();
                        myvx += lip.x;
                        myvy += lip.y;
                    }
                    // Own velocity goes in last, together with the external pushes.
                    myvx += mycvx;
                    myvy += mycvy;
                    // Knockback of 0.75 opposite the facing, only for damage kinds below 4. It
                    // adds to myvx only, so it does not carry into mycvx.
                    if(mydam > 0) {
                        if(mydamn < 4) {
                            myvx += -myh * 0.75f;
                        }
                    }
                    // The returned vector, not the raw sum, decides the final position and the
                    // velocities carried into the next frame.
                    shb = new Game_SpHitBG().SpHitBG(-1, myx, myy, px, py, w, h, myvx, myvy, mycvx, mycvy);
                    myx = shb.x;
                    myy = shb.y;
                    mycvx = shb.z;
                    mycvy = shb.w;
                    // Same pixel-to-world mapping as the miss sequence, using the current scroll.
                    transform.position = new Vector3((myx - Game_FieldScrl.scrx - 200) * 0.01f, (myy - Game_FieldScrl.scry - 120) * 0.01f, 0);
                    // Damage frames: kinds 1 to 3 alternate every 4 frames between frame mydamn +
                    // 21 and frame 21, and other kinds hold mydamn + 21.
                    if(mydam > 0) {
                        if(1 <= mydamn && mydamn < 4) {
                            anit = (anit + 1) % 8;
                            if(anit < 4) {
                                anic = mydamn + 21;
                            } else {
                                anic = 21;
                            }
                        } else {
                            anic = mydamn + 21;
                        }
                    } else {
                        // Ground frames depend on the attack and its progress, otherwise on crouch
                        // and movement.
                        if(myj == 0) {
                            if(myatn != 0) {
                                // Magicgirl attack frames use thresholds scaled by myatn: the
                                // special reaches each stage twice as late as the normal attack.
                                // There is a 2-frame pose after 2 * floor(pfats/3) * myatn, using
                                // frame 19 for the upward aim.
                                if(mychr == 1) {
                                    if(myatt < Mathf.FloorToInt(pfats / 3) * myatn) {
                                        if(mys) {
                                            anic = 15;
                                        } else {
                                            anic = 9;
                                        }
                                    } else {
                                        if(myatt < Mathf.FloorToInt(pfats / 3) * myatn * 2) {
                                            if(mys) {
                                                anic = 15;
                                            } else {
                                                anic = 10;
                                            }
                                        } else {
                                            if(myatt < Mathf.FloorToInt(pfats / 3) * myatn * 2 + 2) {
                                                if(myath == 0) {
                                                    anic = 19;
                                                } else {
                                                    if(mys) {
                                                        anic = 16;
                                                    } else {
                                                        anic = 11;
                                                    }
                                                }
                                            } else {
                                                if(mys) {
                                                    anic = 15;
                                                } else {
                                                    anic = 10;
                                                }
                                            }
                                        }
                                    }
                                } else {
                                    // The knight special switches from frame 19 to 20 at its
                                    // firing frame.
                                    if(mychr == 3 && myatn == 2) {
                                        if(myatt < Mathf.FloorToInt(pfats / 3) * 4) {
                                            anic = 19;
                                        } else {
                                            anic = 20;
                                        }
                                    } else {
                                        // The woodcutter's normal attack picks frames by offset 0
                                        // to 3 from 2 * floor(pfats/3), the range its held loop
                                        // cycles through. Values of 100 or more select mirrored
                                        // frames, and any other offset leaves anic unchanged from
                                        // the previous frame.
                                        if(mychr == 4 && myatn == 1) {
                                            if(myatt < Mathf.FloorToInt(pfats / 3)) {
                                                if(mys) {
                                                    anic = 14;
                                                } else {
                                                    anic = 9;
                                                }
                                            } else {
                                                if(myatt < Mathf.FloorToInt(pfats / 3) * 2) {
                                                    if(mys) {
                                                        anic = 14;
                                                    } else {
                                                        anic = 10;
                                                    }
                                                } else {
                                                    if(mys) {
                                                        switch(myatt - Mathf.FloorToInt(pfats / 3) * 2) {
                                                            case 0:
                                                            anic = 15;
                                                            break;

                                                            case 1:
                                                            anic = 115;
                                                            break;

                                                            case 2:
                                                            anic = 116;
                                                            break;

                                                            case 3:
                                                            anic = 16;
                                                            break;
                                                        }
                                                    } else {
                                                        switch(myatt - Mathf.FloorToInt(pfats / 3) * 2) {
                                                            case 0:
                                                            anic = 11;
                                                            break;

                                                            case 1:
                                                            anic = 12;
                                                            break;

                                                            case 2:
                                                            anic = 111;
                                                            break;

                                                            case 3:
                                                            anic = 13;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        } else {
                                            // Default attack frames: before floor(pfats/3) *
                                            // myatn, then before twice that, then the final pose.
                                            // Crouched versions replace the first two with the
                                            // same frame.
                                            if(myatt < Mathf.FloorToInt(pfats / 3) * myatn) {
                                                if(mys) {
                                                    anic = 15;
                                                } else {
                                                    anic = 9;
                                                }
                                            } else {
                                                if(myatt < Mathf.FloorToInt(pfats / 3) * myatn * 2) {
                                                    if(mys) {
                                                        anic = 15;
                                                    } else {
                                                        anic = 10;
                                                    }
                                                } else {
                                                    if(mys) {
                                                        anic = 16;
                                                    } else {
                                                        anic = 11;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            } else {
                                // Standing still with no side held shows frame 0. Moving or
                                // pushing shows a 32-frame walk cycle.
                                if(mys) {
                                    anic = 6;
                                } else {
                                    if(mycvx == 0 && !btn[0, 2] && !btn[0, 3]) {
                                        anic = 0;
                                    } else {
                                        // anit % 32 steps through frames 1, 2, 3 and 2 for 8
                                        // frames each.
                                        anit = (anit + 1) % 32;
                                        if(anit < 8) {
                                            anic = 1;
                                        } else {
                                            if(anit < 16) {
                                                anic = 2;
                                            } else {
                                                if(anit < 24) {
                                                    anic = 3;
                                                } else {
                                                    anic = 2;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        } else {
                            // Airborne frames follow the same attack stages. The gunner special
                            // shows 19, then 20 from 7 * floor(pfats/3), then 14 after it fires.
                            if(myj == 1) {
                                if(myatn != 0) {
                                    if(mychr == 1) {
                                        if(myatt < Mathf.FloorToInt(pfats / 3) * myatn) {
                                            anic = 12;
                                        } else {
                                            if(myatt < Mathf.FloorToInt(pfats / 3) * myatn * 2) {
                                                anic = 13;
                                            } else {
                                                if(myatt < Mathf.FloorToInt(pfats / 3) * myatn * 2 + 2) {
                                                    if(myath == 0) {
                                                        anic = 20;
                                                    } else {
                                                        anic = 14;
                                                    }
                                                } else {
                                                    anic = 13;
                                                }
                                            }
                                        }
                                    } else {
                                        if(mychr == 2 && myatn == 2) {
                                            if(myatt < Mathf.FloorToInt(pfats / 3) * 7) {
                                                anic = 19;
                                            } else {
                                                if(myatt < Mathf.FloorToInt(pfats / 3) * 8) {
                                                    anic = 20;
                                                } else {
                                                    anic = 14;
                                                }
                                            }
                                        } else {
                                            if(mychr == 3 && myatn == 2) {
                                                if(myatt < Mathf.FloorToInt(pfats / 3) * 4) {
                                                    anic = 19;
                                                } else {
                                                    anic = 20;
                                                }
                                            } else {
                                                if(mychr == 4 && myatn == 1) {
                                                    if(myatt < Mathf.FloorToInt(pfats / 3)) {
                                                        anic = 9;
                                                    } else {
                                                        if(myatt < Mathf.FloorToInt(pfats / 3) * 2) {
                                                            anic = 10;
                                                        } else {
                                                            switch(myatt - Mathf.FloorToInt(pfats / 3) * 2) {
                                                                case 0:
                                                                anic = 11;
                                                                break;

                                                                case 1:
                                                                anic = 12;
                                                                break;

                                                                case 2:
                                                                anic = 111;
                                                                break;

                                                                case 3:
                                                                anic = 13;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                } else {
                                                    if(myatt < Mathf.FloorToInt(pfats / 3) * myatn) {
                                                        anic = 12;
                                                    } else {
                                                        if(myatt < Mathf.FloorToInt(pfats / 3) * myatn * 2) {
                                                            anic = 13;
                                                        } else {
                                                            anic = 14;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                } else {
                                    // Without an attack, rising shows frame 4 and falling or level
                                    // shows frame 5.
                                    if(mycvy > 0) {
                                        anic = 4;
                                    } else {
                                        anic = 5;
                                    }
                                }
                            } else {
                                // Ladder frames: attacks use 17 and 18, and the woodcutter's
                                // normal attack cycles 18, 19, 20, 19 through its held loop.
                                if(myj == 2) {
                                    if(myatn != 0) {
                                        if(mychr == 1) {
                                            if(myatt < Mathf.FloorToInt(pfats / 3) * myatn) {
                                                anic = 17;
                                            } else {
                                                if(myatt < Mathf.FloorToInt(pfats / 3) * myatn * 2) {
                                                    anic = 17;
                                                } else {
                                                    if(myatt < Mathf.FloorToInt(pfats / 3) * myatn * 2 + 2) {
                                                        anic = 18;
                                                    } else {
                                                        anic = 17;
                                                    }
                                                }
                                            }
                                        } else {
                                            if(mychr == 4 && myatn == 1) {
                                                if(myatt < Mathf.FloorToInt(pfats / 3)) {
                                                    anic = 17;
                                                } else {
                                                    if(myatt < Mathf.FloorToInt(pfats / 3) * 2) {
                                                        anic = 17;
                                                    } else {
                                                        switch(myatt - Mathf.FloorToInt(pfats / 3) * 2) {
                                                            case 0:
                                                            anic = 18;
                                                            break;

                                                            case 1:
                                                            anic = 19;
                                                            break;

                                                            case 2:
                                                            anic = 20;
                                                            break;

                                                            case 3:
                                                            anic = 19;
                                                            break;
                                                        }
                                                    }
                                                }
                                            } else {
                                                if(myatt < Mathf.FloorToInt(pfats / 3) * myatn) {
                                                    anic = 17;
                                                } else {
                                                    if(myatt < Mathf.FloorToInt(pfats / 3) * myatn * 2) {
                                                        anic = 17;
                                                    } else {
                                                        anic = 18;
                                                    }
                                                }
                                            }
                                        }
                                    } else {
                                        // Idle on a ladder shows frame 7. Climbing or pressing up
                                        // or down alternates frames 8 and 7 every 8 frames.
                                        if(mycvy == 0 && !btn[0, 0] && !btn[0, 1]) {
                                            anic = 7;
                                        } else {
                                            anit = (anit + 1) % 16;
                                            if(anit < 8) {
                                                anic = 8;
                                            } else {
                                                anic = 7;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // anic % 100 keeps the index inside the character's block. For example, mychr
                    // 2 with anic 111 gives Chr[54 + 11] = Chr[65].
                    mySR.sprite = Chr[mychr * 27 + anic % 100];
                    if(myh == 1) {
                        mySR.flipX = false;
                    } else {
                        mySR.flipX = true;
                    }
                    // Anic values of 100 to 199 flip the facing result, so one sprite serves as
                    // its own mirror image.
                    if(anic / 100 == 1) {
                        mySR.flipX = !mySR.flipX;
                    }
                }
            }
        }
    }
}
