/*
 * Holds the current area as static arrays, loaded from a CSV through CSVReader. The CSV holds a
 * header row, fldh tile rows and then tagged enemy and shutter rows. LoadStage must run before
 * Game_SpHitBG or Game_WarpJudge read fldhit, fldw or fldh, because the arrays start empty.
 * Loading also redraws both BG layers: the main one chip by chip from the map, and the back one
 * from a per-kind size and pattern.
 */
using UnityEngine;

public class Game_StageInit
{
    //フィールドサイズ
    public static int fldw;
    public static int fldh;
    //チップ番号・当たり判定(0:なし 1:壁 2:すり抜け床 3:はしご 4:氷 5:右コンベア 6:左コンベア 7:右風 8:左風 9:出口)
    public static int[] fld = new int[0];
    public static int[] fldhit = new int[0];
    //敵リスト(x,y,種類)と出現フラグ
    public static int[,] flden = new int[0, 3];
    public static int fldenc;
    public static bool[] fldenf = new bool[0];
    //シャッターリスト(x,y,長さ,種類)と閉鎖フラグ
    public static int[,] fldsh = new int[0, 4];
    public static int fldshc;
    public static bool[] fldshf = new bool[0];
    //背景の種類・雨・湖(高さ,種類)
    public static int bbg;
    public static int brain;
    public static int lakeh = -1;
    public static int laken;
    //開始位置(タイル)と出口の行き先エリア(-2:ステージクリア)
    public static int fldmyx;
    public static int fldmyy;
    public static int fldnext;
    //山の模様(4段x13列、6は空白、それ以外はチップ11行目の列)
    public static int[] mtpaturn = new int[4 * 13] {
        2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2,
        6, 0, 2, 2, 2, 1, 6, 6, 0, 2, 2, 1, 6,
        6, 6, 0, 2, 1, 6, 6, 6, 6, 0, 1, 6, 6,
        6, 6, 6, 3, 6, 6, 6, 6, 6, 6, 4, 6, 6
    };

    //ステージ・エリアのデータを読み込み、メインと背景のBGを描く
    public static void LoadStage(int stage, int area, BGParent mainBGP, BGParent backBGP)
    {
        int i;
        int j;
        CSVReader csvCB = new CSVReader();
        // Area -3 always reads the same file whatever the stage. Otherwise stage 3, area 1 reads
        // "Stages/stage_03_1".
        if (area == -3)
        {
            csvCB.CSVRead("Stages/stage_secret");
        }
        else
        {
            csvCB.CSVRead("Stages/stage_" + stage.ToString("D2") + "_" + area.ToString());
        }
        // head[0] is skipped; fields 1 to 9 are read in a fixed order and parsed with int.Parse,
        // so a malformed cell throws.
        string[] head = csvCB.csvDatas[0];
        Game_StageInit.fldw = int.Parse(head[1]);
        Game_StageInit.fldh = int.Parse(head[2]);
        Game_StageInit.bbg = int.Parse(head[3]);
        Game_StageInit.brain = int.Parse(head[4]);
        Game_StageInit.lakeh = int.Parse(head[5]);
        Game_StageInit.laken = int.Parse(head[6]);
        Game_StageInit.fldmyx = int.Parse(head[7]);
        Game_StageInit.fldmyy = int.Parse(head[8]);
        Game_StageInit.fldnext = int.Parse(head[9]);
        Game_StageInit.fld = new int[Game_StageInit.fldw * Game_StageInit.fldh];
        Game_StageInit.fldhit = new int[Game_StageInit.fldw * Game_StageInit.fldh];
        // The main layer is resized before any chip is set.
        mainBGP.ChangeScr(Game_StageInit.fldw, Game_StageInit.fldh);
        for (j = 0; j < Game_StageInit.fldh; j++)
        {
            // The index fldh - 1 - j + 1 is fldh - j. With fldh 15, j 0 reads the last tile row
            // (row 15) and j 14 reads row 1, so the file lists rows from top to bottom and row 0
            // here is the bottom.
            string[] line = csvCB.csvDatas[Game_StageInit.fldh - 1 - j + 1];
            for (i = 0; i < Game_StageInit.fldw; i++)
            {
                // Each tile takes three cells: the hit kind, then two numbers combined as third *
                // 32 + second. For cells 1,5,2 the hit is 1 and the chip is 2 * 32 + 5 = 69.
                Game_StageInit.fldhit[j * Game_StageInit.fldw + i] = int.Parse(line[i * 3]);
                Game_StageInit.fld[j * Game_StageInit.fldw + i] = int.Parse(line[i * 3 + 2]) * 32 + int.Parse(line[i * 3 + 1]);
                mainBGP.SetChip(i, j, Game_StageInit.fld[j * Game_StageInit.fldw + i], 1f, 1f, 1f);
            }
        }
        //敵とシャッターのリスト
        Game_StageInit.fldenc = 0;
        Game_StageInit.fldshc = 0;
        // Two passes, one to count and one to fill, so the lists are exactly sized. Rows tagged
        // with anything other than enemy or shutter are skipped.
        for (j = Game_StageInit.fldh + 1; j < csvCB.csvDatas.Count; j++)
        {
            if (csvCB.csvDatas[j][0] == "enemy")
            {
                Game_StageInit.fldenc++;
            }
            else if (csvCB.csvDatas[j][0] == "shutter")
            {
                Game_StageInit.fldshc++;
            }
        }
        Game_StageInit.flden = new int[Game_StageInit.fldenc, 3];
        Game_StageInit.fldenf = new bool[Game_StageInit.fldenc];
        Game_StageInit.fldsh = new int[Game_StageInit.fldshc, 4];
        Game_StageInit.fldshf = new bool[Game_StageInit.fldshc];
        int enc = 0;
        int shc = 0;
        for (j = Game_StageInit.fldh + 1; j < csvCB.csvDatas.Count; j++)
        {
            if (csvCB.csvDatas[j][0] == "enemy")
            {
                for (i = 0; i < 3; i++)
                {
                    Game_StageInit.flden[enc, i] = int.Parse(csvCB.csvDatas[j][i + 1]);
                }
                enc++;
            }
            else if (csvCB.csvDatas[j][0] == "shutter")
            {
                for (i = 0; i < 4; i++)
                {
                    Game_StageInit.fldsh[shc, i] = int.Parse(csvCB.csvDatas[j][i + 1]);
                }
                //ボス撃破で開くシャッター(4,5)は閉じた状態で始まる
                Game_StageInit.fldshf[shc] = Game_StageInit.fldsh[shc, 3] >= 4;
                shc++;
            }
        }
        Game_StageInit.DrawBack(backBGP);
    }

    //背景BGを種類ごとに描く(スクロールの周期はGame_FieldScrl.BGScrに合わせる)
    private static void DrawBack(BGParent backBGP)
    {
        // 26 by 16 is the size for every kind the switch does not list. Some kinds take the field
        // height so the back layer is as tall as the map.
        int w = 26;
        int h = 16;
        switch (Game_StageInit.bbg)
        {
            case 0:
            case 1:
            case 2:
            case 6:
                w = 39;
                h = Game_StageInit.fldh;
                break;
            case 5:
                w = 35;
                h = Game_StageInit.fldh;
                break;
            case 7:
                w = 31;
                h = 20;
                break;
            case 8:
                h = Game_StageInit.fldh;
                break;
            case 9:
                w = 30;
                h = 20;
                break;
        }
        backBGP.ChangeScr(w, h);
        // Fills the whole layer with chip 32 * 12 + bbg, e.g. kind 5 gives 389.
        backBGP.FillChip(0, 0, w - 1, h - 1, 32 * 12 + Game_StageInit.bbg, 1f, 1f, 1f);
        if (Game_StageInit.bbg == 0 || Game_StageInit.bbg == 1 || Game_StageInit.bbg == 2 || Game_StageInit.bbg == 6)
        {
            // Three copies of the 13-wide pattern give 39 columns, the width set for kinds 0, 1, 2
            // and 6. j < h skips pattern rows when the field is under four rows high.
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    for (int k = 0; k < 13; k++)
                    {
                        if (Game_StageInit.mtpaturn[j * 13 + k] != 6 && j < h)
                        {
                            backBGP.SetChip(i * 13 + k, j, Game_StageInit.mtpaturn[j * 13 + k] + 32 * 11, 1f, 1f, 1f);
                        }
                    }
                }
            }
        }
        backBGP.PrioBG(-10);
    }
}
