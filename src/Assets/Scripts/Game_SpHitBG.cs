/*
 * Moves an axis-aligned box through the tile map in Game_StageInit.fldhit on a 16-unit grid, first
 * horizontally and then vertically, snapping it to tile edges on contact. It returns the new
 * position plus two values whose meaning depends on the kind number: a per-kind signal from
 * Signal, or, for the player (num -1), a vertical speed that MyState may replace. For the player
 * it also writes ladder, jump, ice, conveyor, wind and fall-out state into the static fields of
 * Game_MyCtrl and Game_WarpJudge. Row 0 is the bottom of the field, so ty + 1 is the row above.
 */
using UnityEngine;

public class Game_SpHitBG
{
    //タイルの当たり判定(フィールド外は左右が壁、上は空、下は最下段が続く)
    private int HitAt(int tx, int ty)
    {
        if (tx < 0 || Game_StageInit.fldw <= tx)
        {
            return 1;
        }
        if (Game_StageInit.fldh <= ty)
        {
            return 0;
        }
        // Tiles are stored row by row from the bottom, at index ty * fldw + tx.
        return Game_StageInit.fldhit[Mathf.Max(ty, 0) * Game_StageInit.fldw + tx];
    }

    //箱(左右下上)に壁がかかっているか
    private bool WallIn(float l, float r, float b, float t)
    {
        // The -0.01 keeps an edge lying exactly on a boundary in the lower tile, e.g. r = 32 gives
        // column 1 and column 2 is not tested. Ice and the two conveyor kinds count as solid, like
        // walls.
        for (int ty = Mathf.FloorToInt(b / 16f); ty <= Mathf.FloorToInt((t - 0.01f) / 16f); ty++)
        {
            for (int tx = Mathf.FloorToInt(l / 16f); tx <= Mathf.FloorToInt((r - 0.01f) / 16f); tx++)
            {
                if (this.HitAt(tx, ty) == 1 || (this.HitAt(tx, ty) >= 4 && this.HitAt(tx, ty) <= 6))
                {
                    return true;
                }
            }
        }
        return false;
    }

    //箱の左右の範囲の、ty行に指定の判定があるか(無ければ-1、あれば判定値)
    private int RowHit(float l, float r, int ty, int hit0, int hit1)
    {
        for (int tx = Mathf.FloorToInt(l / 16f); tx <= Mathf.FloorToInt((r - 0.01f) / 16f); tx++)
        {
            // Scans left to right and returns the first match, so with mixed tiles the leftmost
            // one wins.
            if (hit0 <= this.HitAt(tx, ty) && this.HitAt(tx, ty) <= hit1)
            {
                return this.HitAt(tx, ty);
            }
        }
        return -1;
    }

    //はしごの上端(上のタイルがはしごでない)ならすり抜け床として扱う
    private bool LadderTop(float l, float r, int ty)
    {
        for (int tx = Mathf.FloorToInt(l / 16f); tx <= Mathf.FloorToInt((r - 0.01f) / 16f); tx++)
        {
            if (this.HitAt(tx, ty) == 3 && this.HitAt(tx, ty + 1) != 3)
            {
                return true;
            }
        }
        return false;
    }

    //箱(中心x+px,y+py 大きさw,h)を(vx,vy)動かしてタイルに当て、(x,y,cvx,cvy)を返す
    //num -1は自キャラ：着地・はしご・氷・コンベア・風・落下の状態をGame_MyCtrlに書き込む
    public Vector4 SpHitBG(int num, float x, float y, int px, int py, int w, int h, float vx, float vy, float cvx, float cvy)
    {
        bool myf = num == -1;
        bool landf = false;
        float l;
        float r;
        float b;
        float t;
        //横移動
        x += vx;
        // w / 2f is a float division, so an odd width such as 15 gives a half-width of 7.5.
        l = x + px - w / 2f;
        r = x + px + w / 2f;
        b = y + py - h / 2f;
        t = y + py + h / 2f;
        if (vx != 0f && this.WallIn(l, r, b, t))
        {
            if (vx > 0f)
            {
                // Puts the right edge on the left boundary of the tile column that holds r. With
                // px 0, w 16 and r 50: floor(49.99 / 16) = 3, so x = 48 - 8 = 40.
                x = Mathf.Floor((r - 0.01f) / 16f) * 16f - px - w / 2f;
            }
            else
            {
                // Puts the left edge on the right boundary of the tile column that holds l. With l
                // 30: (1 + 1) * 16 = 32, so x = 32 - px + w / 2.
                x = (Mathf.Floor(l / 16f) + 1f) * 16f - px + w / 2f;
            }
            cvx = this.Signal(num, true, vx > 0f, cvx);
            // Kind 72 stops after a side hit, so its vertical movement is skipped for this call.
            if (num == 72)
            {
                return new Vector4(x, y, cvx, cvy);
            }
        }
        // Left and right edges are recomputed from the corrected x, so the vertical test uses the
        // columns the box ended in.
        l = x + px - w / 2f;
        r = x + px + w / 2f;
        //縦移動
        float ob = y + py - h / 2f;
        y += vy;
        b = y + py - h / 2f;
        t = y + py + h / 2f;
        if (vy < 0f)
        {
            int ty = Mathf.FloorToInt(b / 16f);
            bool floorf = this.WallIn(l, r, b, b + 0.01f);
            //すり抜け床・はしごの上端は上から乗った時だけ床
            if (!floorf && ob >= (ty + 1) * 16f && !(myf && Game_MyCtrl.myj == 2))
            {
                floorf = this.RowHit(l, r, ty, 2, 2) != -1 || this.LadderTop(l, r, ty);
            }
            if (floorf)
            {
                // Sets the bottom onto the top of row ty, e.g. a bottom at 31 gives ty 1 and a
                // bottom at 32.
                y = (ty + 1) * 16f - py + h / 2f;
                cvy = this.Signal(num, false, false, cvy);
                landf = true;
            }
        }
        else if (vy > 0f && this.WallIn(l, r, t - 0.01f, t))
        {
            y = Mathf.Floor((t - 0.01f) / 16f) * 16f - py - h / 2f;
            cvy = this.Signal(num, false, true, cvy);
        }
        else if (vy > 0f && myf && Game_MyCtrl.myj == 2 && this.LadderTop(x - 1f, x + 1f, Mathf.FloorToInt(ob / 16f)) && b >= (Mathf.FloorToInt(ob / 16f) + 1) * 16f)
        {
            //はしごを登りきって上端に立つ
            y = (Mathf.FloorToInt(ob / 16f) + 1) * 16f - py + h / 2f;
            cvy = 0f;
            landf = true;
        }
        // After the move, some kinds turn their vertical signal into a horizontal one, so callers
        // can read a single value.
        if (num == 72 && (cvy == 100f || cvy == -100f))
        {
            cvx = 0f;
        }
        if ((num == 73 || num == 74 || num == 81 || num == 90) && cvy == 100f)
        {
            cvx = 100f;
        }
        if (num == 78 && cvy == 200f)
        {
            cvx = 200f;
            cvy = 0f;
        }
        if (myf)
        {
            // For the player, the returned vertical value is whatever MyState decides, e.g. 10
            // after a fall guard.
            cvy = this.MyState(x, y, px, py, w, h, landf, cvy);
        }
        return new Vector4(x, y, cvx, cvy);
    }

    //当たった時に返す速度：72は四方の壁で±100、73,74,81,90は四方で100(床・天井でもcvxを100にして消える)、78は横100・縦200、他は0(天井は-0.125で落下に移る、15と18は天井で0)
    private float Signal(int num, bool sidef, bool plusf, float cv)
    {
        if (num == 72)
        {
            return plusf ? 100f : -100f;
        }
        if (num == 73 || num == 74 || num == 81 || num == 90)
        {
            return 100f;
        }
        if (num == 78)
        {
            return sidef ? 100f : 200f;
        }
        if (!sidef && plusf)
        {
            return num == 15 || num == 18 ? 0f : -0.125f;
        }
        return 0f;
    }

    //自キャラの状態
    private float MyState(float x, float y, int px, int py, int w, int h, bool landf, float cvy)
    {
        float l = x + px - w / 2f;
        float r = x + px + w / 2f;
        float b = y + py - h / 2f;
        float t = y + py + h / 2f;
        // fty is the row one unit below the bottom, the tile being stood on. With b = 32 it is
        // floor(31 / 16) = 1, the row right under the box.
        int fty = Mathf.FloorToInt((b - 1f) / 16f);
        int under = this.RowHit(l, r, fty, 1, 6);
        //はしご(1:体 2:頭 4:足元)
        Game_MyCtrl.mylad = 0;
        if (this.RowHit(x - 1f, x + 1f, Mathf.FloorToInt((b + 1f) / 16f), 3, 3) != -1)
        {
            Game_MyCtrl.mylad |= 1;
        }
        if (this.RowHit(x - 1f, x + 1f, Mathf.FloorToInt((t - 1f) / 16f), 3, 3) != -1)
        {
            Game_MyCtrl.mylad |= 2;
        }
        if (this.RowHit(x - 1f, x + 1f, fty, 3, 3) != -1)
        {
            Game_MyCtrl.mylad |= 4;
        }
        if (Game_MyCtrl.myj == 2 && Game_MyCtrl.mylad == 0)
        {
            //はしごを登りきった・降りきった
            Game_MyCtrl.myj = 1;
        }
        if (landf)
        {
            if (Game_MyCtrl.myj == 1)
            {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().sePlay(6, 0.75f);
            }
            // Landing clears the jump counters. myconv is written only for tiles 5 and 6, so
            // landing elsewhere leaves its previous value here.
            Game_MyCtrl.myj = 0;
            Game_MyCtrl.mydj = 0;
            Game_MyCtrl.myfg = false;
            Game_MyCtrl.myice = under == 4;
            if (under == 5)
            {
                Game_MyCtrl.myconv = 1;
            }
            else if (under == 6)
            {
                Game_MyCtrl.myconv = -1;
            }
        }
        else if (Game_MyCtrl.myj == 0 && Game_MyCtrl.mylift == null)
        {
            Game_MyCtrl.myj = 1;
        }
        //風
        if (this.RowHit(l, r, Mathf.FloorToInt(y / 16f), 7, 7) != -1)
        {
            Game_MyCtrl.mysenp = 1;
        }
        else if (this.RowHit(l, r, Mathf.FloorToInt(y / 16f), 8, 8) != -1)
        {
            Game_MyCtrl.mysenp = -1;
        }
        //フィールドの下に落ちた
        if (t < 0f && !Game_WarpJudge.missf)
        {
            SoundManager soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
            if (Game_WarpJudge.fallg > 0)
            {
                //ファールガードで大ジャンプ復帰
                soundM.sePlay(5, 0.75f);
                // Each guard use spends one fallg, and the returned cvy of 10 replaces the
                // player's vertical speed.
                Game_WarpJudge.fallg--;
                Game_MyCtrl.myfg = true;
                Game_MyCtrl.myj = 1;
                cvy = 10f;
            }
            else
            {
                soundM.sePlay(20, 0.75f);
                soundM.bgmStop();
                Game_MyCtrl.mylife = 0;
                Game_MyCtrl.mylift = null;
                Game_WarpJudge.missf = true;
                // Game_WarpJudge.Update waits for missc to reach 0, after counting elsewhere,
                // before taking a life.
                Game_WarpJudge.missc = 180;
            }
        }
        return cvy;
    }
}
