/*
 * Drives the item panel: ShowIB shows or hides it, and Update turns left clicks on it into item
 * uses. When shown, each of twelve panels is tinted grey if its item or ability is absent, and the
 * counters are refreshed. A click is converted from screen to world, tested against colliders in
 * ckLM, and the hit object's tag selects the action. Actions change static state in Game_WarpJudge
 * and Game_MyCtrl directly, redraw the gauge through the Game_WarpJudge on BGParent_Main, and play
 * sound 22 or 24 on success or 3 on refusal.
 */
using UnityEngine;

public class Game_ItemBox : MonoBehaviour
{
    /// <summary>
    /// Restricts which colliders a click can hit.
    /// </summary>
    public LayerMask ckLM;

    /// <summary>
    /// Index order is fixed by Awake and ShowIB depends on it: 0 PDrink, 1 SDrink, 2 ExitP, 3
    /// CChange, 4 FallG, 5 AtkUp, 6 to 10 WpnP_0 to WpnP_4, 11 SPow.
    /// </summary>
    private SpriteRenderer[] ipanelSR = new SpriteRenderer[12];

    private Vector2 tp;
    private Collider2D col;
    private CharParent pdrinkCP;
    private CharParent sdrinkCP;
    private CharParent fallgCP;
    private CharParent atkupCP;
    private CharParent warallCP;
    private Game_WarpJudge bgWJ;
    private SoundManager soundM;

    /// <summary>
    /// Everything is found by scene object name; a missing object makes the chained GetComponent
    /// call throw a NullReferenceException here.
    /// </summary>
    private void Awake()
    {
        this.ipanelSR[0] = GameObject.Find("IBox_PDrink").GetComponent<SpriteRenderer>();
        this.ipanelSR[1] = GameObject.Find("IBox_SDrink").GetComponent<SpriteRenderer>();
        this.ipanelSR[2] = GameObject.Find("IBox_ExitP").GetComponent<SpriteRenderer>();
        this.ipanelSR[3] = GameObject.Find("IBox_CChange").GetComponent<SpriteRenderer>();
        this.ipanelSR[4] = GameObject.Find("IBox_FallG").GetComponent<SpriteRenderer>();
        this.ipanelSR[5] = GameObject.Find("IBox_AtkUp").GetComponent<SpriteRenderer>();
        this.ipanelSR[6] = GameObject.Find("IBox_WpnP_0").GetComponent<SpriteRenderer>();
        this.ipanelSR[7] = GameObject.Find("IBox_WpnP_1").GetComponent<SpriteRenderer>();
        this.ipanelSR[8] = GameObject.Find("IBox_WpnP_2").GetComponent<SpriteRenderer>();
        this.ipanelSR[9] = GameObject.Find("IBox_WpnP_3").GetComponent<SpriteRenderer>();
        this.ipanelSR[10] = GameObject.Find("IBox_WpnP_4").GetComponent<SpriteRenderer>();
        this.ipanelSR[11] = GameObject.Find("IBox_SPow").GetComponent<SpriteRenderer>();
        this.pdrinkCP = GameObject.Find("CharParent_PDrinkC").GetComponent<CharParent>();
        this.sdrinkCP = GameObject.Find("CharParent_SDrinkC").GetComponent<CharParent>();
        this.fallgCP = GameObject.Find("CharParent_FallGC").GetComponent<CharParent>();
        this.atkupCP = GameObject.Find("CharParent_AtkUpC").GetComponent<CharParent>();
        this.warallCP = GameObject.Find("CharParent_Coin").GetComponent<CharParent>();
        this.bgWJ = GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();
        this.soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
    }

    private void Update()
    {
        // GetMouseButtonDown is true only on the frame the button is pressed, so one click uses at
        // most one item.
        if (gameObject.activeSelf && Input.GetMouseButtonDown(0))
        {
            this.tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Returns a single collider on the masked layers, or null when nothing is under the
            // point.
            this.col = Physics2D.OverlapPoint(this.tp, this.ckLM.value);
            if (this.col != null)
            {
                GameObject buttonGO = this.col.gameObject;
                if (buttonGO.tag == "Button_FileA")
                {
                    // Requires at least one in stock and life below the maximum of lifeup+8.
                    // Otherwise nothing is consumed and the refusal sound plays.
                    if (Game_WarpJudge.pdrink > 0 && Game_MyCtrl.mylife < Game_WarpJudge.lifeup + 8)
                    {
                        this.soundM.sePlay(22, 0.75f);
                        // Heals 3, capped at the maximum. Example: life 9 with lifeup 2 gives a
                        // max of 10, so life becomes 10.
                        Game_MyCtrl.mylife = Mathf.Min(Game_MyCtrl.mylife + 3, Game_WarpJudge.lifeup + 8);
                        // Redraws the gauge after the life change.
                        this.bgWJ.DrawGuage(0);
                        Game_WarpJudge.pdrink--;
                        this.pdrinkCP.SetText(Game_WarpJudge.pdrink.ToString(), 1f, 1f, 1f);
                        // Greys the panel when the last one is used; otherwise it is reset to full
                        // brightness.
                        if (Game_WarpJudge.pdrink == 0)
                        {
                            this.ipanelSR[0].color = new Color(0.5f, 0.5f, 0.5f, 1f);
                        }
                        else
                        {
                            this.ipanelSR[0].color = new Color(1f, 1f, 1f, 1f);
                        }
                    }
                    else
                    {
                        this.soundM.sePlay(3, 0.75f);
                    }
                }
                else if (buttonGO.tag == "Button_FileB")
                {
                    if (Game_WarpJudge.sdrink > 0 && Game_MyCtrl.mylife < Game_WarpJudge.lifeup + 8)
                    {
                        this.soundM.sePlay(22, 0.75f);
                        // Restores life to the maximum in one step.
                        Game_MyCtrl.mylife = Game_WarpJudge.lifeup + 8;
                        this.bgWJ.DrawGuage(0);
                        Game_WarpJudge.sdrink--;
                        this.sdrinkCP.SetText(Game_WarpJudge.sdrink.ToString(), 1f, 1f, 1f);
                        if (Game_WarpJudge.sdrink == 0)
                        {
                            this.ipanelSR[1].color = new Color(0.5f, 0.5f, 0.5f, 1f);
                        }
                        else
                        {
                            this.ipanelSR[1].color = new Color(1f, 1f, 1f, 1f);
                        }
                    }
                    else
                    {
                        this.soundM.sePlay(3, 0.75f);
                    }
                }
                else if (buttonGO.tag == "Button_FileC")
                {
                    // Exit is allowed only when exitp is set, and either the stage is not 13 and
                    // stage is below cstage, or the stage is 13 and estagef is 2. Example: stage 5
                    // with cstage 5 is refused.
                    if (Game_WarpJudge.exitp && ((Game_WarpJudge.stage != 13 && Game_WarpJudge.stage < Game_WarpJudge.cstage) || (Game_WarpJudge.stage == 13 && Game_WarpJudge.estagef == 2)))
                    {
                        this.soundM.sePlay(24, 0.75f);
                        // Sets gamef to 4 and starts the fade-out; nothing else changes here.
                        Game_WarpJudge.gamef = 4;
                        FadeChange.isFadeOut = true;
                    }
                    else
                    {
                        this.soundM.sePlay(3, 0.75f);
                    }
                }
                else if (buttonGO.tag == "Button_FileD")
                {
                    if (Game_WarpJudge.cchange)
                    {
                        this.soundM.sePlay(22, 0.75f);
                        // Cycles the character 0 to 4 and wraps, so 4 goes back to 0.
                        Game_MyCtrl.mychr = (Game_MyCtrl.mychr + 1) % 5;
                        this.bgWJ.ChangeMyChr(Game_MyCtrl.mychr);
                        // Replaces pfats, pfjh and pfrs with the new character's values; no other
                        // stats change here.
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

    /// <summary>
    /// Colours are set each time the panel is shown, so they reflect current stock. The drink
    /// panels are also updated on each use in Update.
    /// </summary>
    public void ShowIB(bool showf)
    {
        if (showf)
        {
            // Activation comes first because Update only handles clicks while the object is
            // active.
            gameObject.SetActive(true);
            // The rule for every panel: grey (0.5) when the count is 0 or the flag is false, full
            // white otherwise.
            if (Game_WarpJudge.pdrink == 0)
            {
                this.ipanelSR[0].color = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[0].color = new Color(1f, 1f, 1f, 1f);
            }
            if (Game_WarpJudge.sdrink == 0)
            {
                this.ipanelSR[1].color = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[1].color = new Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.exitp)
            {
                this.ipanelSR[2].color = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[2].color = new Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.cchange)
            {
                this.ipanelSR[3].color = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[3].color = new Color(1f, 1f, 1f, 1f);
            }
            if (Game_WarpJudge.fallg == 0)
            {
                this.ipanelSR[4].color = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[4].color = new Color(1f, 1f, 1f, 1f);
            }
            if (Game_WarpJudge.atkup == 0)
            {
                this.ipanelSR[5].color = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[5].color = new Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.wpnp[0])
            {
                this.ipanelSR[6].color = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[6].color = new Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.wpnp[1])
            {
                this.ipanelSR[7].color = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[7].color = new Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.wpnp[2])
            {
                this.ipanelSR[8].color = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[8].color = new Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.wpnp[3])
            {
                this.ipanelSR[9].color = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[9].color = new Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.wpnp[4])
            {
                this.ipanelSR[10].color = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[10].color = new Color(1f, 1f, 1f, 1f);
            }
            if (!Game_WarpJudge.spow)
            {
                this.ipanelSR[11].color = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
            else
            {
                this.ipanelSR[11].color = new Color(1f, 1f, 1f, 1f);
            }
            this.pdrinkCP.SetText(Game_WarpJudge.pdrink.ToString(), 1f, 1f, 1f);
            this.sdrinkCP.SetText(Game_WarpJudge.sdrink.ToString(), 1f, 1f, 1f);
            this.fallgCP.SetText(Game_WarpJudge.fallg.ToString(), 1f, 1f, 1f);
            this.atkupCP.SetText(Game_WarpJudge.atkup.ToString(), 1f, 1f, 1f);
            // D3 pads the coin count to at least three digits, for example 7 becomes "007" and
            // 1234 stays "1234".
            this.warallCP.SetText(Game_WarpJudge.coin.ToString("D3"), 1f, 1f, 1f);
        }
        else
        {
            // Deactivating the object also stops Update, so clicks are ignored while hidden.
            gameObject.SetActive(false);
        }
    }
}
