/*
 * Resolves this object's 2D trigger contacts with the player, the player's lift collider and other
 * Game_EnemyCtrl objects: pickups, contact damage in both directions, solid-block pushback and
 * riding. OnTriggerStay2D does the per-frame work, OnTriggerEnter2D forwards to it and repeats the
 * landing checks once, and OnTriggerExit2D releases the ride held in Game_MyCtrl.mylift. Each
 * refreshes px, py, w and h from enBC and the transform scale before any geometry test, and acts
 * only while Game_WarpJudge.gamef is 1 and neither pausef nor iboxf is set. DamageEnemy subtracts
 * an amount from enlife and then either sets the enmutd timer or runs the defeat path. Results
 * pass through static fields on Game_MyCtrl and Game_WarpJudge rather than through return values.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour
{
  /// <summary>
  /// Runs every physics step while overlapping. The blocks below are independent ifs, so one
  /// contact can pass through several of them unless an earlier block returns.
  /// </summary>
  void OnTriggerStay2D(Collider2D col)
  {
    int vh;
    // minusl and spcf are filled only by the enemy-versus-enemy table near the end and handed to
    // DamageEnemy.
    float minusl=0;
    bool spcf=false;

    if (col.gameObject == null)
      return;

    // An enn 19 object whose ena[1] is 0 ignores every contact.
    if (enn == 19 && ena [1] == 0)
      return;

    if (Game_WarpJudge.gamef == 1)
    {
      // Box size is scaled relative to a base scale of 0.01, so size.x 30 at localScale.x 0.02
      // gives w = 30 * 2 = 60; at exactly 0.01 the collider size is used as is.
      px = (int)enBC.offset.x;
      py = (int)enBC.offset.y;
      w = (int)enBC.size.x;
      h = (int)enBC.size.y;

      if (transform.localScale.x != 0.01f)
        w = (int)(w * (transform.localScale.x * 100));
      if (transform.localScale.y != 0.01f)
        h = (int)(h * (transform.localScale.y * 100));

      if (Game_WarpJudge.pausef == false && Game_WarpJudge.iboxf == false)
      {
        // An enn 49 object holds the player on its left. Any touch sets myx to enx - 54 and zeroes
        // rightward player velocity, and a player with mymuts above 0 also damages it.
        if (enn == 49 && col.gameObject.tag == "My" && Game_WarpJudge.missf == false && endie == false)
        {
          if (Game_MyCtrl.mymuts > 0 && enhitt [1] != 0)
          {
            // enhitt[1] of 2, or eng while enmutd has run out, only plays the blocked sound.
            // Otherwise damage lands only when enmutd is 0 or less.
            if (enhitt [1] == 2 || (eng == true && enmutd <= 0))
            {
              soundM.sePlay (36, 0.5f);
            } else if (enmutd <= 0)
            {
              soundM.sePlay (35, 0.75f);
              // enn 45 to 58 and 87 take 2.5 per hit, and every other enn takes 128.
              if ((45 <= enn && enn < 59) || enn == 87)
                DamageEnemy (col, 2.5f, true);
              else
                DamageEnemy (col, 128, true);
            }
          }

          if (0 < Game_MyCtrl.mycvx)
            Game_MyCtrl.mycvx = 0;
          Game_MyCtrl.myx = enx - 47 - 7;
        }

        if (enn == 63 || enn == 64)
        {
          if (col.gameObject.tag == "My")
          {
            // The player's touch removes this object once ent reaches 10 for enn 63 or 15 for enn
            // 64, computed as (enn - 63) * 5 + 10, or at once when ena[0] is 16.
            if (ent >= (enn - 63) * 5 + 10 || ena [0] == 16)
            {
              // endie guards the decrement so myatcn drops only once per object, even if several
              // steps report contact before destruction.
              if (endie == false)
              {
                endie = true;
                Game_MyCtrl.myatcn--;
              }
              if (Game_MyCtrl.myatcn <= 0)
                Game_MyCtrl.myatt++;
              DestroyEnemy ();
              return;
            }
          }
        }
        // Contact kinds 1 to 6 in enhitt[0] react to the player only while no miss sequence is
        // running.
        if ((1 <= enhitt [0] && enhitt [0] < 7) && col.gameObject.tag == "My" && Game_WarpJudge.missf == false)
        {
          // The whole branch is skipped when mychr and myatn are both 2.
          if (Game_MyCtrl.mychr != 2 || Game_MyCtrl.myatn != 2)
          {
            if (enn == 39)
            {
              soundM.sePlay (21, 0.75f);
              // coin is capped at 990, so 985 + 10 from enn 40 stores 990.
              Game_WarpJudge.coin = Mathf.Min (Game_WarpJudge.coin + 1, 990);
              Destroy (this.gameObject);
              return;
            } else if (enn == 40)
            {
              soundM.sePlay (21, 0.75f);
              Game_WarpJudge.coin = Mathf.Min (Game_WarpJudge.coin + 10, 990);
              Destroy (this.gameObject);
              return;
            } else if (enn == 41)
            {
              // Life is full at lifeup + 8. A full player banks the item in pdrink, capped at 9;
              // otherwise life rises by 3 without passing the cap, so lifeup 2 and mylife 9 gives
              // 10.
              if (Game_MyCtrl.mylife >= Game_WarpJudge.lifeup + 8)
              {
                soundM.sePlay (24, 0.75f);
                Game_WarpJudge.pdrink = Mathf.Min (Game_WarpJudge.pdrink + 1, 9);
              } else
              {
                soundM.sePlay (22, 0.75f);
                Game_MyCtrl.mylife = Mathf.Min (Game_MyCtrl.mylife + 3, Game_WarpJudge.lifeup + 8);
                bgWJ.DrawGuage (0);
              }

              Destroy (this.gameObject);
              return;
            } else if (enn == 42)
            {
              // Same full-life test, but this restores life to the cap outright and banks into
              // sdrink, capped at 2.
              if (Game_MyCtrl.mylife >= Game_WarpJudge.lifeup + 8)
              {
                soundM.sePlay (24, 0.75f);
                Game_WarpJudge.sdrink = Mathf.Min (Game_WarpJudge.sdrink + 1, 2);
              } else
              {
                soundM.sePlay (22, 0.75f);
                Game_MyCtrl.mylife = Game_WarpJudge.lifeup + 8;
                bgWJ.DrawGuage (0);
              }

              Destroy (this.gameObject);
              return;
            } else if (enn == 43)
            {
              soundM.sePlay (23, 0.75f);
              // zanki is capped at 10 and the display is redrawn with the stored value.
              Game_WarpJudge.zanki = Mathf.Min (Game_WarpJudge.zanki + 1, 10);
              bgWJ.DrawZanki (Game_WarpJudge.zanki);
              Destroy (this.gameObject);
              return;
            } else if (enn == 44)
            {
              // Acts once: ena[1] becomes 1, so later steps of the same contact spawn nothing
              // more. The object itself is not destroyed.
              if (ena [1] == 0)
              {
                soundM.sePlay (13, 0.75f);
                enpEB.EnemyBorn (-1, 96, enx + px, eny + py, false, 7, 0, null);
                Game_WarpJudge.sclbtnsf = true;
                ena [1] = 1;
              }
            } else if (enn == 95)
            {
              // Only armed once ena[1] is 1. Setting gamef to 2 stops all contact handling in
              // these methods from the next call on.
              if (ena [1] == 1)
              {
                FadeChange.isFadeOut = true;
                Game_WarpJudge.gamef = 2;
                Game_WarpJudge.area = -3;
              }
            } else if (endie == false)
            {
              // Any other contact kind: an invulnerable player (mymuts above 0) hurts this object
              // instead, and a player whose mymutd has run out is hurt.
              if (Game_MyCtrl.mymuts > 0)
              {
                if (enhitt [1] != 0)
                {
                  if (enhitt [1] == 2 || (eng == true && enmutd <= 0))
                  {
                    soundM.sePlay (36, 0.5f);
                  } else if (enmutd <= 0)
                  {
                    soundM.sePlay (35, 0.75f);
                    if ((45 <= enn && enn < 59) || enn == 87)
                      DamageEnemy (col, 2.5f, true);
                    else
                      DamageEnemy (col, 128, true);
                  }
                }
              } else if (Game_MyCtrl.mymutd <= 0)
              {
                // Sound index follows the contact kind: enhitt[0] of 1 plays 14 and 6 plays 19.
                soundM.sePlay ((enhitt [0] - 1) + 14, 0.75f);
                // enn 90 hits twice as hard while (int)(ena[0] / 361) is 1, so 361 up to just
                // under 722. Base loss is 1, or 2 when mychr is 4; in that enn 90 state it becomes
                // 2 or 4.
                if (enn == 90 && (int)(ena [0] / 361) == 1)
                {
                  if (Game_MyCtrl.mychr == 4)
                    Game_MyCtrl.mylife -= 4;
                  else
                    Game_MyCtrl.mylife -= 2;
                } else if (Game_MyCtrl.mychr == 4)
                {
                  Game_MyCtrl.mylife -= 2;
                } else
                  Game_MyCtrl.mylife--;
                bgWJ.DrawGuage (0);

                // Being hit cancels the player's attack state and drops myj from 2 to 1.
                Game_MyCtrl.myatn = 0;
                Game_MyCtrl.myatt = 0;
                if (Game_MyCtrl.myj == 2)
                {
                  Game_MyCtrl.myj = 1;
                }
                if (Game_MyCtrl.mylife > 0)
                {
                  // Knockback and invulnerability depend on the contact kind: 1 gives mydam 24 and
                  // mymutd 120, 2 to 4 give 48 and 120, and 5 or 6 give 72 and only 60. mydamn
                  // stores the kind minus one, 0 to 5.
                  if (enhitt [0] == 1)
                  {
                    Game_MyCtrl.mydam = 24;
                    Game_MyCtrl.mymutd = 120;
                  } else if (enhitt [0] < 5)
                  {
                    Game_MyCtrl.mydam = 48;
                    Game_MyCtrl.mymutd = 120;
                  } else
                  {
                    Game_MyCtrl.mydam = 72;
                    Game_MyCtrl.mymutd = 60;
                  }
                  Game_MyCtrl.mydamn = enhitt [0] - 1;
                  myOB.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
                } else
                {
                  // Life at 0 or below starts the miss sequence. Setting missf shuts off the
                  // player branches above on later steps, and the ride is dropped.
                  soundM.sePlay (20, 0.75f);
                  soundM.bgmStop ();
                  Game_MyCtrl.mylift = null;
                  Game_WarpJudge.missf = true;
                  Game_WarpJudge.missc = 180;
                }
              }
            }
          }
        }

        // Contact kind 7 is a platform the player stands on through the collider tagged LiftCol.
        if (enhitt [0] == 7 && Game_WarpJudge.missf == false)
        {
          if (Game_MyCtrl.mylift == null)
          {
            if (col.gameObject.tag == "LiftCol")
            {
              // Boarding needs myvy no greater than envy, so a player rising faster than the
              // platform passes through it.
              if (Game_MyCtrl.myvy <= envy)
              {
                Game_MyCtrl.myy = eny + 18;
                Game_MyCtrl.mylift = this.gameObject;
                // Moves the player's transform at once by converting game units to world units:
                // myx 300 with scrx 50 gives (300 - 50 - 200) * 0.01 = 0.5.
                myOB.transform.position = new Vector3 ((Game_MyCtrl.myx - Game_FieldScrl.scrx - 200) * 0.01f, (Game_MyCtrl.myy - Game_FieldScrl.scry - 120) * 0.01f, 0);
              }
            }
          } else if (Game_MyCtrl.mylift == gameObject)
          {
            if (col.gameObject.tag == "LiftCol")
            {
              // While this object is the ride, the player's height is pinned to it on every step
              // of the contact.
              Game_MyCtrl.myy = eny + 18;
            }
          }
        }

        // Contact kind 8 is a solid box. Each test uses the player's position from the previous
        // step (myx - myvx, myy - myvy) relative to enx and eny to decide which side was
        // approached.
        if (enhitt [0] == 8 && Game_WarpJudge.missf == false)
        {
          if (Game_MyCtrl.mylift == null)
          {
            if (col.gameObject.tag == "My")
            {
              // When mys is set, vh lifts the lower bound by 8 units in both the underside test
              // and the side tests.
              if (Game_MyCtrl.mys == true)
                vh = 1;
              else
                vh = 0;
              if (-(w / 2 + 7) <= Game_MyCtrl.myx - Game_MyCtrl.myvx - enx && Game_MyCtrl.myx - Game_MyCtrl.myvx - enx <= w / 2 + 7)
              {
                // Approach from below while myvy is at least envy. With h 32 the player is snapped
                // to eny - 24 (eny - 16 when vh is 1) and vertical velocity is cleared.
                if (Game_MyCtrl.myy - Game_MyCtrl.myvy - eny <= -(h / 2 + 7) + vh * 8 && Game_MyCtrl.myvy >= envy)
                {
                  Game_MyCtrl.myy = eny - (h / 2 + 7) - 1 + vh * 8;
                  Game_MyCtrl.mycvy = 0;
                }
                // Landing on top: with h 32 the player snaps to eny + 32. The landing sound plays
                // only if a jump state was active, and the box becomes the ride.
                if (Game_MyCtrl.myy - Game_MyCtrl.myvy - eny >= h / 2 + 15 && Game_MyCtrl.myvy <= envy)
                {
                  Game_MyCtrl.myy = eny + (h / 2 + 15) + 1;
                  if (Game_MyCtrl.myj != 0)
                  {
                    soundM.sePlay (6, 0.75f);
                  }
                  Game_MyCtrl.myj = 0;
                  Game_MyCtrl.mydj = 0;
                  Game_MyCtrl.myfg = false;
                  Game_MyCtrl.mylift = this.gameObject;
                }
              }
              // Side pushes apply only when the previous height lay inside the box's vertical
              // band. With w 30 the player is placed at enx - 23 or enx + 23.
              if (-(h / 2 + 7) + vh * 8 <= Game_MyCtrl.myy - Game_MyCtrl.myvy - eny && Game_MyCtrl.myy - Game_MyCtrl.myvy - eny <= h / 2 + 15)
              {
                if (Game_MyCtrl.myx - Game_MyCtrl.myvx - enx <= -(w / 2 + 7) && Game_MyCtrl.myvx >= envx)
                {
                  Game_MyCtrl.myx = enx - (w / 2 + 7) - 1;
                  Game_MyCtrl.mycvx = 0;
                }
                if (Game_MyCtrl.myx - Game_MyCtrl.myvx - enx >= w / 2 + 7 && Game_MyCtrl.myvx <= envx)
                {
                  Game_MyCtrl.myx = enx + (w / 2 + 7) + 1;
                  Game_MyCtrl.mycvx = 0;
                }
              }
            }
          } else if (Game_MyCtrl.mylift == gameObject)
          {
            if (col.gameObject.tag == "LiftCol")
            {
              // While riding, the player stays pinned to the same top height used at landing.
              Game_MyCtrl.myy = eny + (h / 2 + 15) + 1;
            }
          }
        }

        // Contact from another enemy object is handled only when this one has a nonzero enhitt[1]
        // and the other's enn is 59 to 68, 69 with ent above 0, 93 or 97, and only once the
        // other's GetAct(1) returns 1.
        if (enhitt [1] != 0 && col.gameObject.tag == "Enemy")
        {
          if (59 <= col.gameObject.GetComponent<Game_EnemyCtrl> ().enn && col.gameObject.GetComponent<Game_EnemyCtrl> ().enn < 69 || (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 69 && col.gameObject.GetComponent<Game_EnemyCtrl> ().ent > 0) || col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 93 || col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 97)
          {
            if (col.gameObject.GetComponent<Game_EnemyCtrl> ().GetAct (1) == 1)
            {
              // An enn 93 object is turned back instead of damaged: its hit flags are cleared, so
              // it stops reacting to contacts, and its velocity is reversed.
              if (enn == 93)
              {
                soundM.sePlay (36, 0.75f);
                ena [0] = 361;
                ena [1] = 1;
                enhitt [0] = 0;
                enhitt [1] = 0;
                encvx = -encvx;
                encvy = -encvy;
                // The other object is consumed when its enn is 59 to 61, 66 or 93, and an enn 68
                // is stopped instead. The same rule is repeated after each outcome below.
                if (59 <= col.gameObject.GetComponent<Game_EnemyCtrl> ().enn && col.gameObject.GetComponent<Game_EnemyCtrl> ().enn < 62 || (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 66) || col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 93)
                  col.gameObject.GetComponent<Game_EnemyCtrl> ().DestroyEnemy ();
                if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 68)
                  col.gameObject.GetComponent<Game_EnemyCtrl> ().SetCVec (new Vector3 (0, 0, 0));
                return;
              }

              // Blocked hit: no damage, but the other object is still consumed or stopped.
              if (enhitt [1] == 2 || (eng == true && enmutd <= 0))
              {
                soundM.sePlay (36, 0.5f);

                if (59 <= col.gameObject.GetComponent<Game_EnemyCtrl> ().enn && col.gameObject.GetComponent<Game_EnemyCtrl> ().enn < 62 || (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 66) || col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 93)
                  col.gameObject.GetComponent<Game_EnemyCtrl> ().DestroyEnemy ();
                if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 68)
                  col.gameObject.GetComponent<Game_EnemyCtrl> ().SetCVec (new Vector3 (0, 0, 0));
                return;
              }

              if (endie == false)
              {
                // An enn 93 hitter ignores the enmutd timer.
                if (enmutd <= 0 || col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 93)
                {
                  soundM.sePlay (35, 0.75f);
                  if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 59)
                  {
                    // Damage is atkup * 0.1 plus a base that depends on the hitter's enn, so atkup
                    // 3 with enn 60 gives 0.3 + 1 = 1.3.
                    minusl = Game_WarpJudge.atkup * 0.1f + 0.75f;
                    spcf = false;
                  } else if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 60)
                  {
                    minusl = Game_WarpJudge.atkup * 0.1f + 1;
                    spcf = false;
                  } else if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 61)
                  {
                    minusl = Game_WarpJudge.atkup * 0.1f + 1.25f;
                    spcf = false;
                  } else if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 62)
                  {
                    // Hitters 62, 64, 67, and 97 with GetAct(0) of at least 2, deal a fixed 5 to
                    // enn 45 to 58 and 87 and 128 to all others. They set spcf, which stops
                    // DamageEnemy from spawning the 95 object on defeat.
                    if ((45 <= enn && enn < 59) || enn == 87)
                      minusl = 5;
                    else
                      minusl = 128;
                    spcf = true;
                  } else if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 63)
                  {
                    minusl = Game_WarpJudge.atkup * 0.1f + 0.875f;
                    spcf = false;
                  } else if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 64)
                  {
                    if ((45 <= enn && enn < 59) || enn == 87)
                      minusl = 5;
                    else
                      minusl = 128;
                    spcf = true;
                  } else if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 65 || col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 66)
                  {
                    minusl = Game_WarpJudge.atkup * 0.1f + 1;
                    spcf = false;
                  } else if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 67)
                  {
                    if ((45 <= enn && enn < 59) || enn == 87)
                      minusl = 5;
                    else
                      minusl = 128;
                    spcf = true;
                  } else if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 68 || (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 97 && col.gameObject.GetComponent<Game_EnemyCtrl> ().GetAct (0) < 2f))
                  {
                    minusl = Game_WarpJudge.atkup * 0.1f + 1.125f;
                    spcf = false;
                  } else if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 97 && col.gameObject.GetComponent<Game_EnemyCtrl> ().GetAct (0) >= 2f)
                  {
                    if ((45 <= enn && enn < 59) || enn == 87)
                      minusl = 5;
                    else
                      minusl = 128;
                    spcf = true;
                  } else if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 69)
                  {
                    minusl = Game_WarpJudge.atkup * 0.1f + 1;
                    spcf = false;
                  } else if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 93)
                  {
                    minusl = Game_WarpJudge.atkup * 0.1f + 2.5f;
                    spcf = false;
                  }
                  DamageEnemy (col, minusl, spcf);
                }

                // Consumption here sits inside the endie check, so a hitter touching an already
                // dying object is neither consumed nor stopped.
                if (59 <= col.gameObject.GetComponent<Game_EnemyCtrl> ().enn && col.gameObject.GetComponent<Game_EnemyCtrl> ().enn < 62 || (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 66) || col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 93)
                  col.gameObject.GetComponent<Game_EnemyCtrl> ().DestroyEnemy ();
                if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 68)
                  col.gameObject.GetComponent<Game_EnemyCtrl> ().SetCVec (new Vector3 (0, 0, 0));
              }


            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Shared by the player branches and the enemy-versus-enemy table. col decides the
  /// invulnerability length, and spcf matters only on the defeat path.
  /// </summary>
  private void DamageEnemy(Collider2D col,float minusl,bool spcf)
  {
    int vh;


    enlife -= minusl;

    if (enlife > 0)
    {
      // enn 45 to 58 and 87 survive hits with a gauge redraw and a timer that depends on the
      // source: 150 for the player, 75 for hitters 59 to 61 and 63, 120 for 65, 66, 68, 69 and the
      // weaker 97, and 150 otherwise. All other kinds get 30.
      if ((45 <= enn && enn < 59) || enn == 87)
      {
        bgWJ.DrawGuage (2);

        if (col.gameObject.tag == "My")
        {
          enmutd = 150;
        } else if (59 <= col.gameObject.GetComponent<Game_EnemyCtrl> ().enn && col.gameObject.GetComponent<Game_EnemyCtrl> ().enn < 62 || col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 63)
        {
          enmutd = 75;
        } else if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 65 || col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 66 || col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 68 || col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 69 || (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 97 && col.gameObject.GetComponent<Game_EnemyCtrl> ().GetAct (0) < 2f))
        {
          enmutd = 120;
        } else
        {
          enmutd = 150;
        }

        if (enn == 54)
        {
          // enn 54 grows as it loses life: scale is (2 - enlife / 32) * 0.01, so enlife 16 gives
          // 0.015. ena[1] is picked from 4 to 6, and ena[2] is 77 only when it is 5.
          transform.localScale = new Vector3 (((1f - enlife / 32f) + 1) * 0.01f, ((1f - enlife / 32f) + 1) * 0.01f, transform.localScale.z);
          ena [1] = Random.Range (0, 3) + 4;
          if (ena [1] == 5)
            ena [2] = 77;
          else
            ena [2] = 62;
          encvx = 0;
          encvy = 0;
          eng = true;
        }
        if (enn == 87)
        {
          enp.GetComponent<Game_EnemyCtrl> ().SetCVec (new Vector3 (1, 0, 0));
        }
      } else
      {
        enmutd = 30;

        // enn 10 and 11 stop and set eng when hit. enn 10 also shrinks its box to 30 by 14 at
        // offset 0, and both start ena[2] at 240.
        if (enn == 10 || enn == 11)
        {
          if (enn == 10)
          {
            ena [1] = 1;
            px = 0;
            py = 0;
            w = 30;
            h = 14;
            enBC.offset = new Vector2 (px, py);
            enBC.size = new Vector2 (w, h);
          } else
          {
            ena [1] = 2;
          }
          ena [2] = 240;
          encvx = 0f;
          encvy = 0f;
          eng = true;
        }
      }
      // Effect size comes from box size: w 48 and h 16 give 64 / 32 = 2, minus 1, so 1. Small
      // boxes clamp to 0.
      vh = (int)Mathf.Max (Mathf.Round ((w + h) / 32) - 1, 0);
      enpEB.EnemyBorn (-1, 96, enx + px, eny + py, false, vh, 0, null);
    } else
    {
      // Defeat of enn 45 to 58 keeps the object alive with endie set and gives it a parting
      // velocity. enn 58 skips the sound and effect here.
      if (45 <= enn && enn < 59)
      {
        if (enn != 58)
        {
          soundM.sePlay (20, 0.75f);
          enpEB.EnemyBorn (-1, 96, enx + px, eny + py, false, 7, 0, null);
        }
        bgWJ.DrawGuage (2);
        endie = true;
        ena [1] = 0;
        ena [2] = 0;

        switch (enn)
        {
        case 47:
        case 48:
          // The x velocity points away from the player: with the player to the right, Sign is 1
          // and encvx becomes -0.75.
          encvx = -Mathf.Sign (Game_MyCtrl.myx - enx) * 0.75f;
          encvy = 2f;
          break;
        case 49:
          encvx = -0.75f;
          encvy = 2f;
          // Spawns an enn 86 object 65 units above, passing this object as its reference.
          enpEB.EnemyBorn (-1, 86, enx, eny + 65, false, 0, 0, this.gameObject);
          break;
        case 54:
          encvx = 0f;
          encvy = 0f;
          break;
        case 57:
        case 58:
          soundM.bgmStop ();
          encvx = -0.0001f;
          encvy = 0f;
          enpEB.EnemyBorn (-1, 94, enx, eny + 5, false, enn - 57, 0, this.gameObject); // 死演出（敵が爆発->BGMストップ-> 足場と一緒に落下）
          break;
        default:
          encvx = -Mathf.Sign (Game_MyCtrl.myx - enx) * 2f;
          encvy = 4;
          break;
        }
      } else if (enn == 87)
      {
        soundM.sePlay (20, 0.75f);
        enpEB.EnemyBorn (-1, 96, enx + px, eny + py, false, 7, 0, null);
        enp.GetComponent<Game_EnemyCtrl> ().SetCVec (new Vector3 (1, 0, 0));
        endie = true;
        // enn 87 also sets enp moving and spawns an enn 86 object whose parameter is ena[0] + 1.
        encvx = -Mathf.Sign (Game_MyCtrl.myx - enx) * 0.75f;
        encvy = 2f;
        enpEB.EnemyBorn (-1, 86, enx, eny, false, ena [0] + 1, 0, this.gameObject);
        ena [1] = 0;
        ena [2] = 0;
      } else
      {
        // A 95 object is spawned only when the current area equals sclarea for this stage, enid is
        // 0 and the finishing hit was not a special one.
        if (Game_WarpJudge.sclarea [Game_WarpJudge.stage] == Game_WarpJudge.area && enid == 0 && spcf == false)
        {
          soundM.sePlay (13, 0.75f);
          enpEB.EnemyBorn (-1, 95, enx + px, eny + py - h / 2 + 16, false, 0, 0, null);
        }
        vh = (int)Mathf.Max (Mathf.Round ((w + h) / 32) - 1, 0);
        enpEB.EnemyBorn (-1, 96, enx + px, eny + py, false, vh, 0, null);

        // mypow grows only below 10 and only for an object not already dying: 1 for enn below 26
        // and 0.5 otherwise, halved while mymuts is above 0.
        if (Game_MyCtrl.mypow < 10)
        {
          if (endie == false)
          {
            if (Game_MyCtrl.mymuts > 0)
            {
              if (enn < 26)
                Game_MyCtrl.mypow += 0.5f;
              else
                Game_MyCtrl.mypow += 0.25f;
            } else if (enn < 26)
            {
              Game_MyCtrl.mypow++;
            } else
            {
              Game_MyCtrl.mypow += 0.5f;
            }
          }

          // Overshoot is clamped, so 9.75 + 0.5 = 10.25 is stored as 10 and the full sound plays.
          if (Game_MyCtrl.mypow >= 10)
          {
            soundM.sePlay (23, 0.75f);
            Game_MyCtrl.mypow = 10f;
          }
        }
        bgWJ.DrawGuage (1);
        // endie is set before DestroyEnemy, so a contact reported again before removal adds no
        // more mypow.
        endie = true;
        DestroyEnemy ();
      }
    }
  }

  /// <summary>
  /// Forwards the first touch to OnTriggerStay2D, then repeats the kind 7 and kind 8 landing and
  /// push tests without the branches that keep a current ride pinned.
  /// </summary>
  void OnTriggerEnter2D(Collider2D col)
  {
    int vh = 0;

    if (col.gameObject == null)
    {
      return;
    }

    // For another enemy object, that object's ent must be above 0; for every other collider, this
    // object's ent is checked.
    if (col.gameObject.tag == "Enemy")
    {
      if (col.gameObject.GetComponent<Game_EnemyCtrl> ().ent > 0)
      {
        OnTriggerStay2D (col);
      }
    } else if (ent > 0)
    {
      OnTriggerStay2D (col);
    }

    if (Game_WarpJudge.gamef == 1)
    {
      px = (int)enBC.offset.x;
      py = (int)enBC.offset.y;
      w = (int)enBC.size.x;
      h = (int)enBC.size.y;
      if (transform.localScale.x != 0.01f)
        w = (int)(w * (transform.localScale.x * 100));
      if (transform.localScale.y != 0.01f)
        h = (int)(h * (transform.localScale.y * 100));

      if (Game_WarpJudge.pausef == false && Game_WarpJudge.iboxf == false)
      {

        // Same boarding rule as in OnTriggerStay2D, including the immediate transform update.
        if (enhitt [0] == 7)
        {
          if (Game_WarpJudge.missf == false && Game_MyCtrl.mylift == null)
          {
            if (col.gameObject.tag == "LiftCol")
            {
              if (Game_MyCtrl.myvy <= envy)
              {
                Game_MyCtrl.myy = eny + 18;
                Game_MyCtrl.mylift = this.gameObject;
                myOB.transform.position = new Vector3 ((Game_MyCtrl.myx - Game_FieldScrl.scrx - 200) * 0.01f, (Game_MyCtrl.myy - Game_FieldScrl.scry - 120) * 0.01f, 0);
              }
            }
          }
        } else if (enhitt [0] == 8 && Game_WarpJudge.missf == false)
        {
          // Same box pushback as in OnTriggerStay2D, applied once on entry while the player has no
          // ride.
          if (Game_MyCtrl.mylift == null && col.gameObject.tag == "My")
          {
            if (Game_MyCtrl.mys == true)
              vh = 1;
            else
              vh = 0;
            if (-(w / 2 + 7) <= Game_MyCtrl.myx - Game_MyCtrl.myvx - enx && Game_MyCtrl.myx - Game_MyCtrl.myvx - enx <= w / 2 + 7)
            {
              if (Game_MyCtrl.myy - Game_MyCtrl.myvy - eny <= -(h / 2 + 7) + vh * 8 && Game_MyCtrl.myvy >= envy)
              {
                Game_MyCtrl.myy = eny - (h / 2 + 7) - 1 + vh * 8;
                Game_MyCtrl.mycvy = 0;
              }
              if (Game_MyCtrl.myy - Game_MyCtrl.myvy - eny >= h / 2 + 15 && Game_MyCtrl.myvy <= envy)
              {
                Game_MyCtrl.myy = eny + (h / 2 + 15) + 1;
                if (Game_MyCtrl.myj != 0)
                {
                  soundM.sePlay (6, 0.75f);
                }
                Game_MyCtrl.myj = 0;
                Game_MyCtrl.mydj = 0;
                Game_MyCtrl.myfg = false;
                Game_MyCtrl.mylift = this.gameObject;
              }
            }
            if (-(h / 2 + 7) + vh * 8 <= Game_MyCtrl.myy - Game_MyCtrl.myvy - eny && Game_MyCtrl.myy - Game_MyCtrl.myvy - eny <= h / 2 + 15)
            {
              if (Game_MyCtrl.myx - Game_MyCtrl.myvx - enx <= -(w / 2 + 7) && Game_MyCtrl.myvx >= envx)
              {
                Game_MyCtrl.myx = enx - (w / 2 + 7) - 1;
                Game_MyCtrl.mycvx = 0;
              }
              if (Game_MyCtrl.myx - Game_MyCtrl.myvx - enx >= w / 2 + 7 && Game_MyCtrl.myvx <= envx)
              {
                Game_MyCtrl.myx = enx + (w / 2 + 7) + 1;
                Game_MyCtrl.mycvx = 0;
              }
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Releases the ride when the player's LiftCol leaves this object. Nothing is released during a
  /// miss or pause, so mylift can outlast the contact.
  /// </summary>
  void OnTriggerExit2D(Collider2D col)
  {
    if (col.gameObject == null)
    {
      return;
    }

    if (Game_WarpJudge.gamef == 1)
    {
      px = (int)enBC.offset.x;
      py = (int)enBC.offset.y;
      w = (int)enBC.size.x;
      h = (int)enBC.size.y;
      if (transform.localScale.x != 0.01f)
        w = (int)(w * (transform.localScale.x * 100));
      if (transform.localScale.y != 0.01f)
        h = (int)(h * (transform.localScale.y * 100));

      if (Game_WarpJudge.pausef == false && Game_WarpJudge.iboxf == false)
      {
        if (enhitt [0] == 7)
        {
          if (Game_WarpJudge.missf == false && Game_MyCtrl.mylift == gameObject && col.gameObject.tag == "LiftCol")
          {
            Game_MyCtrl.mylift = null;
          }
        } else if (enhitt [0] == 8 && Game_WarpJudge.missf == false)
        {
          if (Game_MyCtrl.mylift == gameObject && col.gameObject.tag == "LiftCol")
          {
            Game_MyCtrl.mylift = null;
          }
        }
      }
    }
  }
}
