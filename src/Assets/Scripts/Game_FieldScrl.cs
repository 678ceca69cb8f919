/*
 * Keeps the player near a fixed point of the view by moving the static scroll origin (scrx, scry)
 * one pixel at a time, then places the main, back, rain and lake layers from that origin. As the
 * origin steps, stage enemies from Game_StageInit.flden are spawned when their tile reaches an
 * entry line ahead of or behind the view. Each spawn is marked in Game_StageInit.fldenf so it
 * happens once. Update runs scrolling and shutters each frame unless paused, the item box is open,
 * or a miss is in progress, and it animates the rain even during a miss. ShutClose writes shutter
 * tiles into the drawn map and into the Game_StageInit.fld and fldhit arrays together, so graphics
 * and collision stay in step.
 */
using UnityEngine;

public class Game_FieldScrl : MonoBehaviour
{
    private BGParent mainBGP;
    /// <summary>
    /// Shared sprite table: RainA uses entries 0 to 6 and LakeA uses 7 and 8.
    /// </summary>
    public Sprite[] Rain_Chr;
    /// <summary>
    /// Frame counter for the rain animation; RainA cycles it through 0 to 23.
    /// </summary>
    public static int rainc;
    private Transform rainTR;
    private SpriteRenderer rainSR;
    private Transform lakeTR;
    private SpriteRenderer lakeSR;

    /// <summary>
    /// Scroll origin in pixels, static so other classes can read it. Starting from inside the
    /// stage, BGScr keeps scrx in 0..fldw*16-400 and scry in 0..fldh*16-240.
    /// </summary>
    public static int scrx;
    public static int scry;
    private Game_EnemyBorn enpEB;
    private BGParent backBGP;

    private void Awake()
    {
        this.mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
        this.backBGP = GameObject.Find("BGParent_Back").GetComponent<BGParent>();
        this.rainTR = GameObject.Find("Rain").transform;
        this.rainSR = GameObject.Find("Rain").GetComponent<SpriteRenderer>();
        this.lakeTR = GameObject.Find("Lake").transform;
        this.lakeSR = GameObject.Find("Lake").GetComponent<SpriteRenderer>();
        this.enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
    }

    private void Update()
    {
        // While paused or while the item box is open, nothing here runs, not even the rain.
        if (!Game_WarpJudge.pausef && !Game_WarpJudge.iboxf)
        {
            if (!Game_WarpJudge.missf)
            {
                this.BGScr(false);
                this.ShutClose();
            }
            this.RainA();
        }
    }

    /// <summary>
    /// With bornf false, enemies spawn at the entry line on every tile-aligned step. With bornf
    /// true, no per-step spawns happen; after the origin settles, one scan spawns everything
    /// pending inside the whole box.
    /// </summary>
    public void BGScr(bool bornf)
    {
        int i;
        // scrborn[0] is the direction of the current step (-1 when the origin grew, +1 when it
        // shrank). scrborn[1] is the relative coordinate where new enemies enter.
        int[] scrborn = new int[2];
        while (true)
        {
            scrborn[0] = 0;
            // Dead zone of 119 to 121 pixels. Example: myy=300, scry=150 gives 150, so scry steps
            // up to 180, where 300-180=120 and the loop ends.
            if (119f <= Game_MyCtrl.myy - scry && Game_MyCtrl.myy - scry < 121f)
            {
                break;
            }
            // Upper clamp: stepping stops once scry reaches fldh*16-240, for example 240 when
            // fldh=30.
            if (Game_MyCtrl.myy - scry >= 121f && Game_StageInit.fldh * 16 - 241 < scry)
            {
                break;
            }
            // Lower clamp: the origin never steps below 0.
            if (Game_MyCtrl.myy - scry < 119f && scry <= 0)
            {
                break;
            }
            // Each pass moves by exactly one pixel, so the spawn check sees every intermediate
            // value and no tile row is skipped.
            if (Game_MyCtrl.myy - scry >= 121f)
            {
                scrborn[0]--;
                scry++;
            }
            if (Game_MyCtrl.myy - scry < 119f)
            {
                scrborn[0]++;
                scry--;
            }
            if (!bornf)
            {
                if (scrborn[0] < 0)
                {
                    // Entry row is 320 pixels past the origin when scry grew, and -96 when it
                    // shrank.
                    scrborn[1] = 320;
                }
                else
                {
                    scrborn[1] = -96;
                }
                // Both 320 and -96 are multiples of 16, so the equality below can only hold on a
                // tile boundary; this skips the scan on every other step.
                if (scry % 16 == 0)
                {
                    for (i = 0; i < Game_StageInit.fldenc; i++)
                    {
                        // Enemy types 45 to 58 are not spawned while Game_WarpJudge.bossf is set.
                        if (45 <= Game_StageInit.flden[i, 2] && Game_StageInit.flden[i, 2] < 59 && Game_WarpJudge.bossf)
                        {
                            continue;
                        }
                        // Matches entries whose row lands exactly on the entry row and whose
                        // column is within -96..480 of scrx. Negative types never spawn. Example:
                        // tile row 30 gives 480-scry, which equals 320 at scry=160.
                        if (Game_StageInit.flden[i, 1] * 16 - scry == scrborn[1] && -96 <= Game_StageInit.flden[i, 0] * 16 - scrx && Game_StageInit.flden[i, 0] * 16 - scrx <= 480 && 0 <= Game_StageInit.flden[i, 2] && !Game_StageInit.fldenf[i])
                        {
                            Game_StageInit.fldenf[i] = true;
                            // Spawns at the tile centre, for example tile (5,30) goes to pixel
                            // (88,488).
                            this.enpEB.EnemyBorn(i, Game_StageInit.flden[i, 2], Game_StageInit.flden[i, 0] * 16f + 8f, Game_StageInit.flden[i, 1] * 16f + 8f, false, 0f, 0f, null);
                        }
                    }
                }
            }
        }
        // Horizontal pass, mirroring the vertical one: dead zone 199 to 201, upper clamp
        // fldw*16-400, lower clamp 0.
        while (true)
        {
            scrborn[0] = 0;
            if (199f <= Game_MyCtrl.myx - scrx && Game_MyCtrl.myx - scrx < 201f)
            {
                break;
            }
            if (Game_MyCtrl.myx - scrx >= 201f && Game_StageInit.fldw * 16 - 401 < scrx)
            {
                break;
            }
            if (Game_MyCtrl.myx - scrx < 199f && scrx <= 0)
            {
                break;
            }
            if (Game_MyCtrl.myx - scrx >= 201f)
            {
                scrborn[0]--;
                scrx++;
            }
            if (Game_MyCtrl.myx - scrx < 199f)
            {
                scrborn[0]++;
                scrx--;
            }
            if (!bornf)
            {
                if (scrborn[0] < 0)
                {
                    // Entry column is 480 pixels past the origin when scrx grew, and -96 when it
                    // shrank.
                    scrborn[1] = 480;
                }
                else
                {
                    scrborn[1] = -96;
                }
                if (scrx % 16 == 0)
                {
                    for (i = 0; i < Game_StageInit.fldenc; i++)
                    {
                        if (45 <= Game_StageInit.flden[i, 2] && Game_StageInit.flden[i, 2] < 59 && Game_WarpJudge.bossf)
                        {
                            continue;
                        }
                        // Same test as the vertical pass with the axes swapped: the column must
                        // hit the entry line and the row must lie within -96..320.
                        if (Game_StageInit.flden[i, 0] * 16 - scrx == scrborn[1] && -96 <= Game_StageInit.flden[i, 1] * 16 - scry && Game_StageInit.flden[i, 1] * 16 - scry <= 320 && 0 <= Game_StageInit.flden[i, 2] && !Game_StageInit.fldenf[i])
                        {
                            Game_StageInit.fldenf[i] = true;
                            this.enpEB.EnemyBorn(i, Game_StageInit.flden[i, 2], Game_StageInit.flden[i, 0] * 16f + 8f, Game_StageInit.flden[i, 1] * 16f + 8f, false, 0f, 0f, null);
                        }
                    }
                }
            }
        }
        // One full scan over rows -96..320 and columns -96..480 relative to the settled origin.
        if (bornf)
        {
            for (i = 0; i < Game_StageInit.fldenc; i++)
            {
                if (45 <= Game_StageInit.flden[i, 2] && Game_StageInit.flden[i, 2] < 59 && Game_WarpJudge.bossf)
                {
                    continue;
                }
                if (-96 <= Game_StageInit.flden[i, 1] * 16 - scry && Game_StageInit.flden[i, 1] * 16 - scry <= 320 && -96 <= Game_StageInit.flden[i, 0] * 16 - scrx && Game_StageInit.flden[i, 0] * 16 - scrx <= 480 && 0 <= Game_StageInit.flden[i, 2] && !Game_StageInit.fldenf[i])
                {
                    Game_StageInit.fldenf[i] = true;
                    this.enpEB.EnemyBorn(i, Game_StageInit.flden[i, 2], Game_StageInit.flden[i, 0] * 16f + 8f, Game_StageInit.flden[i, 1] * 16f + 8f, false, 0f, 0f, null);
                }
            }
        }
        // This object's BGParent is offset by the negated origin minus a fixed 200/120 pixels, at
        // 0.01 units per pixel. Example: scrx=500, scry=0 gives (-7.0, -1.2).
        GetComponent<BGParent>().OfsBG(new Vector3((-scrx - 200f) * 0.01f, (-scry - 120f) * 0.01f, 0f));
        // Each back pattern uses the scroll taken modulo its repeat size, so the layer never moves
        // more than one period. The integer division already truncates, so Floor has no further
        // effect. bbg values not listed leave the back layer untouched.
        switch (Game_StageInit.bbg)
        {
            case 0:
            case 1:
            case 2:
            case 6:
                // x wraps every 208 pixels (13 tiles) and y follows the full scroll. Example:
                // scrx=500 gives 500-2*208=84, so x=(-84-200)*0.01=-2.84.
                this.backBGP.GetComponent<BGParent>().OfsBG(new Vector3((-(scrx - Mathf.Floor(scrx / 208) * 13f * 16f) - 200f) * 0.01f, (-scry - 120f) * 0.01f, 0f));
                break;
            case 3:
            case 4:
            case 10:
                // Both axes wrap every 16 pixels.
                this.backBGP.GetComponent<BGParent>().OfsBG(new Vector3((-(scrx - Mathf.Floor(scrx / 16) * 16f) - 200f) * 0.01f, (-(scry - Mathf.Floor(scry / 16) * 16f) - 120f) * 0.01f, 0f));
                break;
            case 5:
                // x wraps every 160 pixels (10 tiles); y is unwrapped.
                this.backBGP.GetComponent<BGParent>().OfsBG(new Vector3((-(scrx - Mathf.Floor(scrx / 160) * 10f * 16f) - 200f) * 0.01f, (-scry - 120f) * 0.01f, 0f));
                break;
            case 7:
                // x wraps every 96 pixels and y every 80.
                this.backBGP.GetComponent<BGParent>().OfsBG(new Vector3((-(scrx - Mathf.Floor(scrx / 96) * 6f * 16f) - 200f) * 0.01f, (-(scry - Mathf.Floor(scry / 80) * 5f * 16f) - 120f) * 0.01f, 0f));
                break;
            case 8:
                // x wraps every 16 pixels; y is unwrapped.
                this.backBGP.GetComponent<BGParent>().OfsBG(new Vector3((-(scrx - Mathf.Floor(scrx / 16) * 16f) - 200f) * 0.01f, (-scry - 120f) * 0.01f, 0f));
                break;
            case 9:
                // Both axes wrap every 80 pixels.
                this.backBGP.GetComponent<BGParent>().OfsBG(new Vector3((-(scrx - Mathf.Floor(scrx / 80) * 5f * 16f) - 200f) * 0.01f, (-(scry - Mathf.Floor(scry / 80) * 5f * 16f) - 120f) * 0.01f, 0f));
                break;
        }
        // Rain shifts with the map but only within one 16-pixel tile.
        this.rainTR.position = new Vector3((-(scrx - Mathf.Floor(scrx / 16) * 16f) - 200f) * 0.01f, (-(scry - Mathf.Floor(scry / 16) * 16f) - 120f) * 0.01f, 0f);
        // Lake x wraps every 8 pixels. Its y follows row lakeh but is capped at 248. Example:
        // lakeh=20, scry=0 gives min(320,248)=248, so 1.28; at scry=200 it gives 120, so 0.
        this.lakeTR.position = new Vector3((-(scrx - Mathf.Floor(scrx / 8) * 8f) - 200f) * 0.01f, (Mathf.Min(-scry + Game_StageInit.lakeh * 16, 248) - 120f) * 0.01f, 0f);
    }
    /// <summary>
    /// The sprite changes only every 4th frame; brain values other than 0, 1 and 2 leave the sprite
    /// as it is.
    /// </summary>
    public void RainA()
    {
        // 24 is a common multiple of both animation cycles below, so wrapping never cuts a frame
        // short.
        rainc = (rainc + 1) % 24;
        if (rainc % 4 == 0)
        {
            switch (Game_StageInit.brain)
            {
                case 0:
                    this.rainSR.sprite = this.Rain_Chr[0];
                    break;
                case 1:
                    // rainc values 0,4,8,12,16,20 map to sprites 1,2,3,1,2,3, giving three sprites
                    // held 4 frames each.
                    this.rainSR.sprite = this.Rain_Chr[rainc % 12 / 4 + 1];
                    break;
                case 2:
                    // The same rainc values map to 4,4,5,5,6,6, giving three sprites held 8 frames
                    // each.
                    this.rainSR.sprite = this.Rain_Chr[rainc / 8 + 4];
                    break;
            }
        }
    }

    /// <summary>
    /// Chooses the lake sprite and its translucency from laken; any other value leaves the renderer
    /// unchanged.
    /// </summary>
    public void LakeA()
    {
        switch (Game_StageInit.laken)
        {
            case 0:
                this.lakeSR.sprite = this.Rain_Chr[7];
                this.lakeSR.color = new Color(1f, 1f, 1f, 0.5f);
                break;
            case 1:
                this.lakeSR.sprite = this.Rain_Chr[8];
                this.lakeSR.color = new Color(1f, 1f, 1f, 0.75f);
                break;
        }
    }

    /// <summary>
    /// Each fldsh row holds tile x, tile y, length and kind. Kinds 0 to 3 close once the player has
    /// passed; kinds 4 and 5 reopen after the boss's life drops to 0 or below.
    /// </summary>
    public void ShutClose()
    {
        for (int i = 0; i < Game_StageInit.fldshc; i++)
        {
            int j;
            if (Game_StageInit.fldsh[i, 3] == 0)
            {
                // Kind 0 is horizontal and closes when myy exceeds y*16+31. fldshf makes it fire
                // once.
                if ((Game_StageInit.fldsh[i, 1] + 1) * 16 + 15 < Game_MyCtrl.myy && !Game_StageInit.fldshf[i])
                {
                    Game_StageInit.fldshf[i] = true;
                    // Fills length tiles rightward with chip 5 and sets fldhit to 1. Indices are
                    // row-major y*fldw+x; for example fldw=50 at (10,4) with length 3 gives 210,
                    // 211 and 212.
                    for (j = 0; j < Game_StageInit.fldsh[i, 2]; j++)
                    {
                        this.mainBGP.SetChip(j + Game_StageInit.fldsh[i, 0], Game_StageInit.fldsh[i, 1], 5, 1f, 1f, 1f);
                        Game_StageInit.fld[Game_StageInit.fldsh[i, 1] * Game_StageInit.fldw + j + Game_StageInit.fldsh[i, 0]] = 5;
                        Game_StageInit.fldhit[Game_StageInit.fldsh[i, 1] * Game_StageInit.fldw + j + Game_StageInit.fldsh[i, 0]] = 1;
                        // Spawns kind 96 at each tile centre with index -1, so no fldenf entry is
                        // touched.
                        this.enpEB.EnemyBorn(-1, 96, (j + Game_StageInit.fldsh[i, 0]) * 16f + 8f, Game_StageInit.fldsh[i, 1] * 16f + 8f, false, 0f, 0f, null);
                    }
                }
            }
            else if (Game_StageInit.fldsh[i, 3] == 1)
            {
                // Kind 1 is vertical and extends toward smaller y from the given row, using chip
                // 6. It closes when myx exceeds x*16+23.
                if ((Game_StageInit.fldsh[i, 0] + 1) * 16 + 7 < Game_MyCtrl.myx && !Game_StageInit.fldshf[i])
                {
                    Game_StageInit.fldshf[i] = true;
                    for (j = 0; j < Game_StageInit.fldsh[i, 2]; j++)
                    {
                        this.mainBGP.SetChip(Game_StageInit.fldsh[i, 0], -j + Game_StageInit.fldsh[i, 1], 6, 1f, 1f, 1f);
                        Game_StageInit.fld[(-j + Game_StageInit.fldsh[i, 1]) * Game_StageInit.fldw + Game_StageInit.fldsh[i, 0]] = 6;
                        Game_StageInit.fldhit[(-j + Game_StageInit.fldsh[i, 1]) * Game_StageInit.fldw + Game_StageInit.fldsh[i, 0]] = 1;
                        this.enpEB.EnemyBorn(-1, 96, Game_StageInit.fldsh[i, 0] * 16f + 8f, (-j + Game_StageInit.fldsh[i, 1]) * 16f + 8f, false, 0f, 0f, null);
                    }
                }
            }
            else if (Game_StageInit.fldsh[i, 3] == 2)
            {
                // Kind 2 is horizontal and closes when myy drops below y*16-7.
                if (Game_StageInit.fldsh[i, 1] * 16 - 7 > Game_MyCtrl.myy && !Game_StageInit.fldshf[i])
                {
                    Game_StageInit.fldshf[i] = true;
                    for (j = 0; j < Game_StageInit.fldsh[i, 2]; j++)
                    {
                        this.mainBGP.SetChip(j + Game_StageInit.fldsh[i, 0], Game_StageInit.fldsh[i, 1], 5, 1f, 1f, 1f);
                        Game_StageInit.fld[Game_StageInit.fldsh[i, 1] * Game_StageInit.fldw + j + Game_StageInit.fldsh[i, 0]] = 5;
                        Game_StageInit.fldhit[Game_StageInit.fldsh[i, 1] * Game_StageInit.fldw + j + Game_StageInit.fldsh[i, 0]] = 1;
                        this.enpEB.EnemyBorn(-1, 96, (j + Game_StageInit.fldsh[i, 0]) * 16f + 8f, Game_StageInit.fldsh[i, 1] * 16f + 8f, false, 0f, 0f, null);
                    }
                }
            }
            else if (Game_StageInit.fldsh[i, 3] == 3)
            {
                // Kind 3 is vertical and closes when myx drops below x*16-7.
                if (Game_StageInit.fldsh[i, 0] * 16 - 7 > Game_MyCtrl.myx && !Game_StageInit.fldshf[i])
                {
                    Game_StageInit.fldshf[i] = true;
                    for (j = 0; j < Game_StageInit.fldsh[i, 2]; j++)
                    {
                        this.mainBGP.SetChip(Game_StageInit.fldsh[i, 0], -j + Game_StageInit.fldsh[i, 1], 6, 1f, 1f, 1f);
                        Game_StageInit.fld[(-j + Game_StageInit.fldsh[i, 1]) * Game_StageInit.fldw + Game_StageInit.fldsh[i, 0]] = 6;
                        Game_StageInit.fldhit[(-j + Game_StageInit.fldsh[i, 1]) * Game_StageInit.fldw + Game_StageInit.fldsh[i, 0]] = 1;
                        this.enpEB.EnemyBorn(-1, 96, Game_StageInit.fldsh[i, 0] * 16f + 8f, (-j + Game_StageInit.fldsh[i, 1]) * 16f + 8f, false, 0f, 0f, null);
                    }
                }
            }
            else if (Game_StageInit.fldsh[i, 3] == 4)
            {
                // Kind 4 reopens a horizontal run only if the boss object exists, bossf is set,
                // its life is 0 or below, and the flag is already set. Clearing the flag makes
                // this run once.
                if (Game_WarpJudge.bossob != null && Game_WarpJudge.bossf && Game_WarpJudge.bossob.GetComponent<Game_EnemyCtrl>().GetLife() <= 0f && Game_StageInit.fldshf[i])
                {
                    Game_StageInit.fldshf[i] = false;
                    for (j = 0; j < Game_StageInit.fldsh[i, 2]; j++)
                    {
                        // Chip 0 with fldhit 0 removes both the drawing and the collision.
                        this.mainBGP.SetChip(j + Game_StageInit.fldsh[i, 0], Game_StageInit.fldsh[i, 1], 0, 1f, 1f, 1f);
                        Game_StageInit.fld[Game_StageInit.fldsh[i, 1] * Game_StageInit.fldw + j + Game_StageInit.fldsh[i, 0]] = 0;
                        Game_StageInit.fldhit[Game_StageInit.fldsh[i, 1] * Game_StageInit.fldw + j + Game_StageInit.fldsh[i, 0]] = 0;
                        this.enpEB.EnemyBorn(-1, 96, (j + Game_StageInit.fldsh[i, 0]) * 16f + 8f, Game_StageInit.fldsh[i, 1] * 16f + 8f, false, 0f, 0f, null);
                    }
                }
            }
            else if (Game_StageInit.fldsh[i, 3] == 5 && Game_WarpJudge.bossob != null && Game_WarpJudge.bossf && Game_WarpJudge.bossob.GetComponent<Game_EnemyCtrl>().GetLife() <= 0f && Game_StageInit.fldshf[i])
            {
                // Kind 5 is the vertical counterpart of kind 4, with the same conditions checked
                // in the else-if above.
                Game_StageInit.fldshf[i] = false;
                for (j = 0; j < Game_StageInit.fldsh[i, 2]; j++)
                {
                    this.mainBGP.SetChip(Game_StageInit.fldsh[i, 0], -j + Game_StageInit.fldsh[i, 1], 0, 1f, 1f, 1f);
                    Game_StageInit.fld[(-j + Game_StageInit.fldsh[i, 1]) * Game_StageInit.fldw + Game_StageInit.fldsh[i, 0]] = 0;
                    Game_StageInit.fldhit[(-j + Game_StageInit.fldsh[i, 1]) * Game_StageInit.fldw + Game_StageInit.fldsh[i, 0]] = 0;
                    this.enpEB.EnemyBorn(-1, 96, Game_StageInit.fldsh[i, 0] * 16f + 8f, (-j + Game_StageInit.fldsh[i, 1]) * 16f + 8f, false, 0f, 0f, null);
                }
            }
        }
    }
}
