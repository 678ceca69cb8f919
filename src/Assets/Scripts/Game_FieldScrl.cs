using UnityEngine;

public class Game_FieldScrl : MonoBehaviour
{
    private BGParent mainBGP;
    public UnityEngine.Sprite[] Rain_Chr;
    public static int rainc;
    private UnityEngine.Transform rainTR;
    private UnityEngine.SpriteRenderer rainSR;
    private UnityEngine.Transform lakeTR;
    private UnityEngine.SpriteRenderer lakeSR;

    public static int scrx;
    public static int scry;
    private Game_EnemyBorn enpEB;
    private BGParent backBGP;

    private void Awake()
    {
        this.mainBGP = UnityEngine.GameObject.Find("BGParent_Main").GetComponent<BGParent>();
        this.backBGP = UnityEngine.GameObject.Find("BGParent_Back").GetComponent<BGParent>();
        this.rainTR = UnityEngine.GameObject.Find("Rain").transform;
        this.rainSR = UnityEngine.GameObject.Find("Rain").GetComponent<UnityEngine.SpriteRenderer>();
        this.lakeTR = UnityEngine.GameObject.Find("Lake").transform;
        this.lakeSR = UnityEngine.GameObject.Find("Lake").GetComponent<UnityEngine.SpriteRenderer>();
        this.enpEB = UnityEngine.GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
    }

    private void Update()
    {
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

    public void BGScr(bool bornf)
    {
        int i;
        int[] array = new int[2];
        while (true)
        {
            array[0] = 0;
            if (119f <= Game_MyCtrl.myy - Game_FieldScrl.scry && Game_MyCtrl.myy - Game_FieldScrl.scry < 121f)
            {
                break;
            }
            if (Game_MyCtrl.myy - Game_FieldScrl.scry >= 121f && Game_StageInit.fldh * 16 - 241 < Game_FieldScrl.scry)
            {
                break;
            }
            if (Game_MyCtrl.myy - Game_FieldScrl.scry < 119f && Game_FieldScrl.scry <= 0)
            {
                break;
            }
            if (Game_MyCtrl.myy - Game_FieldScrl.scry >= 121f)
            {
                array[0]--;
                Game_FieldScrl.scry++;
            }
            if (Game_MyCtrl.myy - Game_FieldScrl.scry < 119f)
            {
                array[0]++;
                Game_FieldScrl.scry--;
            }
            if (!bornf)
            {
                if (array[0] < 0)
                {
                    array[1] = 320;
                }
                else
                {
                    array[1] = -96;
                }
                if (Game_FieldScrl.scry % 16 == 0)
                {
                    for (i = 0; i < Game_StageInit.fldenc; i++)
                    {
                        if (45 <= Game_StageInit.flden[i, 2] && Game_StageInit.flden[i, 2] < 59 && Game_WarpJudge.bossf)
                        {
                            continue;
                        }
                        if (Game_StageInit.flden[i, 1] * 16 - Game_FieldScrl.scry == array[1] && -96 <= Game_StageInit.flden[i, 0] * 16 - Game_FieldScrl.scrx && Game_StageInit.flden[i, 0] * 16 - Game_FieldScrl.scrx <= 480 && 0 <= Game_StageInit.flden[i, 2] && !Game_StageInit.fldenf[i])
                        {
                            Game_StageInit.fldenf[i] = true;
                            this.enpEB.EnemyBorn(i, Game_StageInit.flden[i, 2], Game_StageInit.flden[i, 0] * 16f + 8f, Game_StageInit.flden[i, 1] * 16f + 8f, false, 0f, 0f, null);
                        }
                    }
                }
            }
        }
        while (true)
        {
            array[0] = 0;
            if (199f <= Game_MyCtrl.myx - Game_FieldScrl.scrx && Game_MyCtrl.myx - Game_FieldScrl.scrx < 201f)
            {
                break;
            }
            if (Game_MyCtrl.myx - Game_FieldScrl.scrx >= 201f && Game_StageInit.fldw * 16 - 401 < Game_FieldScrl.scrx)
            {
                break;
            }
            if (Game_MyCtrl.myx - Game_FieldScrl.scrx < 199f && Game_FieldScrl.scrx <= 0)
            {
                break;
            }
            if (Game_MyCtrl.myx - Game_FieldScrl.scrx >= 201f)
            {
                array[0]--;
                Game_FieldScrl.scrx++;
            }
            if (Game_MyCtrl.myx - Game_FieldScrl.scrx < 199f)
            {
                array[0]++;
                Game_FieldScrl.scrx--;
            }
            if (!bornf)
            {
                if (array[0] < 0)
                {
                    array[1] = 480;
                }
                else
                {
                    array[1] = -96;
                }
                if (Game_FieldScrl.scrx % 16 == 0)
                {
                    for (i = 0; i < Game_StageInit.fldenc; i++)
                    {
                        if (45 <= Game_StageInit.flden[i, 2] && Game_StageInit.flden[i, 2] < 59 && Game_WarpJudge.bossf)
                        {
                            continue;
                        }
                        if (Game_StageInit.flden[i, 0] * 16 - Game_FieldScrl.scrx == array[1] && -96 <= Game_StageInit.flden[i, 1] * 16 - Game_FieldScrl.scry && Game_StageInit.flden[i, 1] * 16 - Game_FieldScrl.scry <= 320 && 0 <= Game_StageInit.flden[i, 2] && !Game_StageInit.fldenf[i])
                        {
                            Game_StageInit.fldenf[i] = true;
                            this.enpEB.EnemyBorn(i, Game_StageInit.flden[i, 2], Game_StageInit.flden[i, 0] * 16f + 8f, Game_StageInit.flden[i, 1] * 16f + 8f, false, 0f, 0f, null);
                        }
                    }
                }
            }
        }
        if (bornf)
        {
            for (i = 0; i < Game_StageInit.fldenc; i++)
            {
                if (45 <= Game_StageInit.flden[i, 2] && Game_StageInit.flden[i, 2] < 59 && Game_WarpJudge.bossf)
                {
                    continue;
                }
                if (-96 <= Game_StageInit.flden[i, 1] * 16 - Game_FieldScrl.scry && Game_StageInit.flden[i, 1] * 16 - Game_FieldScrl.scry <= 320 && -96 <= Game_StageInit.flden[i, 0] * 16 - Game_FieldScrl.scrx && Game_StageInit.flden[i, 0] * 16 - Game_FieldScrl.scrx <= 480 && 0 <= Game_StageInit.flden[i, 2] && !Game_StageInit.fldenf[i])
                {
                    Game_StageInit.fldenf[i] = true;
                    this.enpEB.EnemyBorn(i, Game_StageInit.flden[i, 2], Game_StageInit.flden[i, 0] * 16f + 8f, Game_StageInit.flden[i, 1] * 16f + 8f, false, 0f, 0f, null);
                }
            }
        }
        base.GetComponent<BGParent>().OfsBG(new UnityEngine.Vector3((-Game_FieldScrl.scrx - 200f) * 0.01f, (-Game_FieldScrl.scry - 120f) * 0.01f, 0f));
        switch (Game_StageInit.bbg)
        {
            case 0:
            case 1:
            case 2:
            case 6:
                this.backBGP.GetComponent<BGParent>().OfsBG(new UnityEngine.Vector3((-(Game_FieldScrl.scrx - UnityEngine.Mathf.Floor((float)(Game_FieldScrl.scrx / 208)) * 13f * 16f) - 200f) * 0.01f, (-Game_FieldScrl.scry - 120f) * 0.01f, 0f));
                break;
            case 3:
            case 4:
            case 10:
                this.backBGP.GetComponent<BGParent>().OfsBG(new UnityEngine.Vector3((-(Game_FieldScrl.scrx - UnityEngine.Mathf.Floor((float)(Game_FieldScrl.scrx / 16)) * 16f) - 200f) * 0.01f, (-(Game_FieldScrl.scry - UnityEngine.Mathf.Floor((float)(Game_FieldScrl.scry / 16)) * 16f) - 120f) * 0.01f, 0f));
                break;
            case 5:
                this.backBGP.GetComponent<BGParent>().OfsBG(new UnityEngine.Vector3((-(Game_FieldScrl.scrx - UnityEngine.Mathf.Floor((float)(Game_FieldScrl.scrx / 160)) * 10f * 16f) - 200f) * 0.01f, (-Game_FieldScrl.scry - 120f) * 0.01f, 0f));
                break;
            case 7:
                this.backBGP.GetComponent<BGParent>().OfsBG(new UnityEngine.Vector3((-(Game_FieldScrl.scrx - UnityEngine.Mathf.Floor((float)(Game_FieldScrl.scrx / 96)) * 6f * 16f) - 200f) * 0.01f, (-(Game_FieldScrl.scry - UnityEngine.Mathf.Floor((float)(Game_FieldScrl.scry / 80)) * 5f * 16f) - 120f) * 0.01f, 0f));
                break;
            case 8:
                this.backBGP.GetComponent<BGParent>().OfsBG(new UnityEngine.Vector3((-(Game_FieldScrl.scrx - UnityEngine.Mathf.Floor((float)(Game_FieldScrl.scrx / 16)) * 16f) - 200f) * 0.01f, (-Game_FieldScrl.scry - 120f) * 0.01f, 0f));
                break;
            case 9:
                this.backBGP.GetComponent<BGParent>().OfsBG(new UnityEngine.Vector3((-(Game_FieldScrl.scrx - UnityEngine.Mathf.Floor((float)(Game_FieldScrl.scrx / 80)) * 5f * 16f) - 200f) * 0.01f, (-(Game_FieldScrl.scry - UnityEngine.Mathf.Floor((float)(Game_FieldScrl.scry / 80)) * 5f * 16f) - 120f) * 0.01f, 0f));
                break;
        }
        this.rainTR.position = new UnityEngine.Vector3((-(Game_FieldScrl.scrx - UnityEngine.Mathf.Floor((float)(Game_FieldScrl.scrx / 16)) * 16f) - 200f) * 0.01f, (-(Game_FieldScrl.scry - UnityEngine.Mathf.Floor((float)(Game_FieldScrl.scry / 16)) * 16f) - 120f) * 0.01f, 0f);
        this.lakeTR.position = new UnityEngine.Vector3((-(Game_FieldScrl.scrx - UnityEngine.Mathf.Floor((float)(Game_FieldScrl.scrx / 8)) * 8f) - 200f) * 0.01f, (UnityEngine.Mathf.Min(-Game_FieldScrl.scry + Game_StageInit.lakeh * 16, 248) - 120f) * 0.01f, 0f);
    }
    public void RainA()
    {
        Game_FieldScrl.rainc = (Game_FieldScrl.rainc + 1) % 24;
        if (Game_FieldScrl.rainc % 4 == 0)
        {
            switch (Game_StageInit.brain)
            {
                case 0:
                    this.rainSR.sprite = this.Rain_Chr[0];
                    break;
                case 1:
                    this.rainSR.sprite = this.Rain_Chr[Game_FieldScrl.rainc % 12 / 4 + 1];
                    break;
                case 2:
                    this.rainSR.sprite = this.Rain_Chr[Game_FieldScrl.rainc / 8 + 4];
                    break;
            }
        }
    }

    public void LakeA()
    {
        switch (Game_StageInit.laken)
        {
            case 0:
                this.lakeSR.sprite = this.Rain_Chr[7];
                this.lakeSR.color = new UnityEngine.Color(1f, 1f, 1f, 0.5f);
                break;
            case 1:
                this.lakeSR.sprite = this.Rain_Chr[8];
                this.lakeSR.color = new UnityEngine.Color(1f, 1f, 1f, 0.75f);
                break;
        }
    }

    public void ShutClose()
    {
        for (int i = 0; i < Game_StageInit.fldshc; i++)
        {
            int j;
            if (Game_StageInit.fldsh[i, 3] == 0)
            {
                if ((Game_StageInit.fldsh[i, 1] + 1) * 16 + 15 < Game_MyCtrl.myy && !Game_StageInit.fldshf[i])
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
            else if (Game_StageInit.fldsh[i, 3] == 1)
            {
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
                if (Game_WarpJudge.bossob != null && Game_WarpJudge.bossf && Game_WarpJudge.bossob.GetComponent<Game_EnemyCtrl>().GetLife() <= 0f && Game_StageInit.fldshf[i])
                {
                    Game_StageInit.fldshf[i] = false;
                    for (j = 0; j < Game_StageInit.fldsh[i, 2]; j++)
                    {
                        this.mainBGP.SetChip(j + Game_StageInit.fldsh[i, 0], Game_StageInit.fldsh[i, 1], 0, 1f, 1f, 1f);
                        Game_StageInit.fld[Game_StageInit.fldsh[i, 1] * Game_StageInit.fldw + j + Game_StageInit.fldsh[i, 0]] = 0;
                        Game_StageInit.fldhit[Game_StageInit.fldsh[i, 1] * Game_StageInit.fldw + j + Game_StageInit.fldsh[i, 0]] = 0;
                        this.enpEB.EnemyBorn(-1, 96, (j + Game_StageInit.fldsh[i, 0]) * 16f + 8f, Game_StageInit.fldsh[i, 1] * 16f + 8f, false, 0f, 0f, null);
                    }
                }
            }
            else if (Game_StageInit.fldsh[i, 3] == 5 && Game_WarpJudge.bossob != null && Game_WarpJudge.bossf && Game_WarpJudge.bossob.GetComponent<Game_EnemyCtrl>().GetLife() <= 0f && Game_StageInit.fldshf[i])
            {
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
