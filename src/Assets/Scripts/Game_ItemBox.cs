using UnityEngine;

public class Game_ItemBox : MonoBehaviour
{
    public UnityEngine.LayerMask ckLM;

    private UnityEngine.SpriteRenderer[] ipanelSR = new UnityEngine.SpriteRenderer[12];

    private UnityEngine.Vector2 tp;
    private UnityEngine.Collider2D col;
    private CharParent pdrinkCP;
    private CharParent sdrinkCP;
    private CharParent fallgCP;
    private CharParent atkupCP;
    private CharParent warallCP;
    private Game_WarpJudge bgWJ;
    private SoundManager soundM;

    private void Awake()
    {
        this.ipanelSR[0] = UnityEngine.GameObject.Find("IBox_PDrink").GetComponent<UnityEngine.SpriteRenderer>();
        this.ipanelSR[1] = UnityEngine.GameObject.Find("IBox_SDrink").GetComponent<UnityEngine.SpriteRenderer>();
        this.ipanelSR[2] = UnityEngine.GameObject.Find("IBox_ExitP").GetComponent<UnityEngine.SpriteRenderer>();
        this.ipanelSR[3] = UnityEngine.GameObject.Find("IBox_CChange").GetComponent<UnityEngine.SpriteRenderer>();
        this.ipanelSR[4] = UnityEngine.GameObject.Find("IBox_FallG").GetComponent<UnityEngine.SpriteRenderer>();
        this.ipanelSR[5] = UnityEngine.GameObject.Find("IBox_AtkUp").GetComponent<UnityEngine.SpriteRenderer>();
        this.ipanelSR[6] = UnityEngine.GameObject.Find("IBox_WpnP_0").GetComponent<UnityEngine.SpriteRenderer>();
        this.ipanelSR[7] = UnityEngine.GameObject.Find("IBox_WpnP_1").GetComponent<UnityEngine.SpriteRenderer>();
        this.ipanelSR[8] = UnityEngine.GameObject.Find("IBox_WpnP_2").GetComponent<UnityEngine.SpriteRenderer>();
        this.ipanelSR[9] = UnityEngine.GameObject.Find("IBox_WpnP_3").GetComponent<UnityEngine.SpriteRenderer>();
        this.ipanelSR[10] = UnityEngine.GameObject.Find("IBox_WpnP_4").GetComponent<UnityEngine.SpriteRenderer>();
        this.ipanelSR[11] = UnityEngine.GameObject.Find("IBox_SPow").GetComponent<UnityEngine.SpriteRenderer>();
        this.pdrinkCP = UnityEngine.GameObject.Find("CharParent_PDrinkC").GetComponent<CharParent>();
        this.sdrinkCP = UnityEngine.GameObject.Find("CharParent_SDrinkC").GetComponent<CharParent>();
        this.fallgCP = UnityEngine.GameObject.Find("CharParent_FallGC").GetComponent<CharParent>();
        this.atkupCP = UnityEngine.GameObject.Find("CharParent_AtkUpC").GetComponent<CharParent>();
        this.warallCP = UnityEngine.GameObject.Find("CharParent_Coin").GetComponent<CharParent>();
        this.bgWJ = UnityEngine.GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();
        this.soundM = UnityEngine.GameObject.Find("SoundManager").GetComponent<SoundManager>();
    }

    private void Update()
    {
        if (base.gameObject.activeSelf && UnityEngine.Input.GetMouseButtonDown(0))
        {
            this.tp = UnityEngine.Camera.main.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
            this.col = UnityEngine.Physics2D.OverlapPoint(this.tp, this.ckLM.value);
            if (this.col != null)
            {
                UnityEngine.GameObject gameObject = this.col.gameObject;
                if (gameObject.tag == "Button_FileA")
                {
                    if (Game_WarpJudge.pdrink > 0 && Game_MyCtrl.mylife < Game_WarpJudge.lifeup + 8)
                    {
                        this.soundM.sePlay(22, 0.75f);
                        Game_MyCtrl.mylife = UnityEngine.Mathf.Min(Game_MyCtrl.mylife + 3, Game_WarpJudge.lifeup + 8);
                        this.bgWJ.DrawGuage(0);
                        Game_WarpJudge.pdrink--;
                        this.pdrinkCP.SetText(Game_WarpJudge.pdrink.ToString(), 1f, 1f, 1f);
                        if (Game_WarpJudge.pdrink == 0)
                        {
                            this.ipanelSR[0].color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f);
                        }
                        else
                        {
                            this.ipanelSR[0].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
                        }
                    }
                    else
                    {
                        this.soundM.sePlay(3, 0.75f);
                    }
                }
                else if (gameObject.tag == "Button_FileB")
                {
                    if (Game_WarpJudge.sdrink > 0 && Game_MyCtrl.mylife < Game_WarpJudge.lifeup + 8)
                    {
                        this.soundM.sePlay(22, 0.75f);
                        Game_MyCtrl.mylife = Game_WarpJudge.lifeup + 8;
                        this.bgWJ.DrawGuage(0);
                        Game_WarpJudge.sdrink--;
                        this.sdrinkCP.SetText(Game_WarpJudge.sdrink.ToString(), 1f, 1f, 1f);
                        if (Game_WarpJudge.sdrink == 0)
                        {
                            this.ipanelSR[1].color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f);
                        }
                        else
                        {
                            this.ipanelSR[1].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
                        }
                    }
                    else
                    {
                        this.soundM.sePlay(3, 0.75f);
                    }
                }
                else if (gameObject.tag == "Button_FileC")
                {
                    if (Game_WarpJudge.exitp && ((Game_WarpJudge.stage != 13 && Game_WarpJudge.stage < Game_WarpJudge.cstage) || (Game_WarpJudge.stage == 13 && Game_WarpJudge.estagef == 2)))
                    {
                        this.soundM.sePlay(24, 0.75f);
                        Game_WarpJudge.gamef = 4;
                        FadeChange.isFadeOut = true;
                    }
                    else
                    {
                        this.soundM.sePlay(3, 0.75f);
                    }
                }
                else if (gameObject.tag == "Button_FileD")
                {
                    if (Game_WarpJudge.cchange)
                    {
                        this.soundM.sePlay(22, 0.75f);
                        Game_MyCtrl.mychr = (Game_MyCtrl.mychr + 1) % 5;
                        this.bgWJ.ChangeMyChr(Game_MyCtrl.mychr);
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
                    }
                    else
                    {
                        this.soundM.sePlay(3, 0.75f);
                    }
                }
            }
        }
    }

    public void ShowIB(bool showf)
    {
        if (showf)
        {
            base.gameObject.SetActive(true);
            if (Game_WarpJudge.pdrink == 0)
            {
                this.ipanelSR[0].color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[0].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
            }
            if (Game_WarpJudge.sdrink == 0)
            {
                this.ipanelSR[1].color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[1].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.exitp)
            {
                this.ipanelSR[2].color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[2].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.cchange)
            {
                this.ipanelSR[3].color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[3].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
            }
            if (Game_WarpJudge.fallg == 0)
            {
                this.ipanelSR[4].color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[4].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
            }
            if (Game_WarpJudge.atkup == 0)
            {
                this.ipanelSR[5].color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[5].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.wpnp[0])
            {
                this.ipanelSR[6].color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[6].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.wpnp[1])
            {
                this.ipanelSR[7].color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[7].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.wpnp[2])
            {
                this.ipanelSR[8].color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[8].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.wpnp[3])
            {
                this.ipanelSR[9].color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[9].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.wpnp[4])
            {
                this.ipanelSR[10].color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[10].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.spow)
            {
                this.ipanelSR[11].color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[11].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
            }
            this.pdrinkCP.SetText(Game_WarpJudge.pdrink.ToString(), 1f, 1f, 1f);
            this.sdrinkCP.SetText(Game_WarpJudge.sdrink.ToString(), 1f, 1f, 1f);
            this.fallgCP.SetText(Game_WarpJudge.fallg.ToString(), 1f, 1f, 1f);
            this.atkupCP.SetText(Game_WarpJudge.atkup.ToString(), 1f, 1f, 1f);
            this.warallCP.SetText(Game_WarpJudge.coin.ToString("D3"), 1f, 1f, 1f);
        }
        else
        {
            base.gameObject.SetActive(false);
        }
    }
}
