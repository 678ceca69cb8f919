/*
 * Per-tick behaviour routines for boss projectiles and scene actors, all sharing the enemy
 * controller's fields. On the call where ent is 0, each routine sets lifetime, velocity and sprite
 * from its spawn parameter ena[0]. Every call then clears the frame displacement envx/envy, adds
 * the carried velocity encvx/encvy, and either moves directly or passes the step through
 * Game_SpHitBG.SpHitBG, taking its x/y as the new position and z/w as the new velocity. Several
 * routines compare that returned velocity to fixed values (100, 200 or 0) to remove themselves
 * with DestroyEnemy, sometimes spawning follow-up objects through enpEB.EnemyBorn. Child actors
 * track a parent enp through GetPos, GetVec, GetAct and GetDie, and destroy themselves when the
 * parent is null or leaves the expected state.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Game_EnemyCtrl : MonoBehaviour
{
	//パターン
	private void Ice()													//アイスショット
	{
		float rad;
		// ena[0] packs two values: ena[0] % 361 is a heading in degrees, where 360 means aim at
		// the player, and ena[0] / 361 picks the sprite and the burst kind. For example, 451 gives
		// 451 % 361 = 90 and 451 / 361 = 1, so the shot moves at (0, 4.25) using Ice_Chr[1].
		if (ent == 0) {
			enlife = 0.5f;
			if (ena[0] % 361 == 360) {
				rad	= Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx);
			}
			else {
				rad	= ena[0] % 361 * Mathf.PI / 180;
			}
			encvx = Mathf.Cos(rad) * 4.25f;
			encvy = Mathf.Sin(rad) * 4.25f;
			enSR.sprite = Ice_Chr[(int)(ena[0] / 361)];
		}

		envx	= 0f;													//位置制御値をリセット
		envy	= 0f;
        GetComponent<SpriteRenderer>().transform.Rotate(new Vector3(0f, 0f, 12f));
		if (endie == false) {
			envx += encvx;
			envy += encvy;
			// While ent is below 5, the shot moves with no collision check; from 5 onward every
			// step goes through SpHitBG.
			if (ent < 5) {
				enx += envx;
				eny += envy;
			}
			else {
				shb = new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
				enx = shb.x;
				eny = shb.y;
				encvx = shb.z;
				encvy = shb.w;
			}
			// A returned x velocity of 100 or 200 removes the shot. Only 200 with a burst kind
			// above 0 spawns fragments first.
			if (encvx == 100f || encvx == 200f) {
				if ((int)(ena[0] / 361) > 0 && encvx == 200f) {
					soundM.sePlay(21, 0.75f);
					if (Mathf.FloorToInt(ena[0] / 361) == 1) {
						rad	= Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx) * 180 / Mathf.PI;
						// Adding 360 before the modulo maps Atan2's −180..180 degree range onto
						// 0..359. For example, −90 becomes 270. The three fragments then fan out
						// at the aim angle and at 30 degrees to either side of it.
						rad	= Mathf.RoundToInt(rad + 360) % 360;
						enpEB.EnemyBorn(-1, 78, enx + px, eny + py, false, (rad + 330) % 360, 0, null);
						enpEB.EnemyBorn(-1, 78, enx + px, eny + py, false, rad, 0, null);
						enpEB.EnemyBorn(-1, 78, enx + px, eny + py, false, (rad + 30) % 360, 0, null);
					}
					else {
						// Any burst kind of 2 or more gives a 16-way ring at 22.5 degree spacing,
						// offset by half a step and rounded to whole degrees: 11, 34, 56, and so
						// on.
						for (int i = 0; i < 16; i++) {
							enpEB.EnemyBorn(-1, 78, enx + px, eny + py, false, Mathf.RoundToInt(i * 22.5f + 11.25f), 0, null);
						}
					}
				}
				DestroyEnemy();
				return;
			}
		}
	}

	private void Missile2()												//ミサイル2
	{
		// ena[0] of 0 flies right and any other value flies left. Both start at 0.25 units per
		// tick.
		if (ent == 0) {
			enlife = 0.5f;
			if (ena[0] == 0) {
				encvx = 0.25f;
				encvy = 0f;
				enSR.sprite = Missile_Chr[0];
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else {
				encvx = -0.25f;
				encvy = 0f;
				enSR.sprite = Missile_Chr[0];
				//左右反転
				enSR.flipX = true;
				enSR.flipY = false;
			}
		}

		envx	= 0f;													//位置制御値をリセット
		envy	= 0f;

		//アニメ制御
		anit = (anit + 1) % 4;
		enSR.sprite = Missile_Chr[0];
		// anit cycles 0..3, so flipY is off for two ticks and then on for two, giving a flicker.
		if ((anit / 2) % 2 == 0)
		{
			enSR.flipY = false;
		} else {
			enSR.flipY = true;
		}
		if (ena[0] == 0) {
			enSR.flipX = false;
		}
		else {
			enSR.flipX = true;
		}

		if (endie == false) {
			//加速移動
			if (ena[0] == 0) {
				// Acceleration is applied before the move, so the first step is 0.3125. The speed
				// reaches 1.0 after 12 ticks.
				encvx = encvx + 0.0625f;
			}
			else {
				encvx = encvx - 0.0625f;
			}
			envx += encvx;
			envy += encvy;
			//壁とブロックをチェック
			shb = new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
			// The missile is removed once SpHitBG returns zero horizontal speed.
			if (encvx == 0f) {
				DestroyEnemy();
				return;
			}
		}
	}

	private void Tang()													//フレイム
	{
		envx	= 0f;													//位置制御値をリセット
		envy	= 0f;
		if (enp == null) {
			DestroyEnemy();
			return;
		}
		//現位置変更
		Vector3 v3	= enp.GetComponent<Game_EnemyCtrl>().GetPos();
		enSR.sprite = Tang_Chr[0];
		if (v3.x <= Game_MyCtrl.myx) {
			enx = v3.x + 24f;
			//プレイヤのX座標が大きい→右向き
			enSR.flipX = false;
			enSR.flipY = false;
		}
		else {
			enx = v3.x - 24f;
			enSR.flipX = true;
			enSR.flipY = false;
		}
		// The flame exists only while the parent's GetAct(1) reports 2. It is removed on the first
		// tick that this changes.
		if (enp.GetComponent<Game_EnemyCtrl>().GetAct(1) != 2) {
			DestroyEnemy();
			return;
		}
	}

	private void Egg()													//たまご
	{
		if (ent == 0) {
			enlife = 0.5f;
			// The heading toward the player is fixed once at spawn, at speed 4.25. The shot does
			// not steer afterward.
			encvx = Mathf.Cos(Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx)) * 4.25f;
			encvy = Mathf.Sin(Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx)) * 4.25f;
			enSR.sprite = Egg_Chr[0];
		}

		envx	= 0f;													//位置制御値をリセット
		envy	= 0f;
        GetComponent<SpriteRenderer>().transform.Rotate(new Vector3(0f, 0f, 12f));
		if (endie == false) {
			envx += encvx;
			envy += encvy;
			shb = new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
			// Removal is tied only to a returned x velocity of 100. Other collision results just
			// change position and velocity.
			if (encvx == 100f) {
				DestroyEnemy();
				return;
			}
		}
	}

	private void Shot2()												//シュート2
	{
		if (ent == 0) {
			enlife = 0.5f;
			// The horizontal gap to the player is spread over 52 ticks. With the vertical pull
			// below, the lob returns to its launch height after 48 ticks, when it has covered
			// 48/52 of that gap.
			encvx = (Game_MyCtrl.myx - enx) / 52f;
			encvy = 3.0625f;
			enSR.sprite = Burner_Chr[2];
			enSR.flipX = false;
			enSR.flipY = false;
		}

		envx	= 0f;													//位置制御値をリセット
		envy	= 0f;
		if (endie == false) {
			// Each tick the vertical speed drops by 0.125, and the fall is capped at −6.5625 per
			// tick.
			encvy -= 0.125f;
			if (encvy < -6.5625f) {
				encvy = -6.5625f;
			}
			envx += encvx;
			envy += encvy;
			shb = new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
			// A zero vertical velocity from SpHitBG counts as landing. The spawned object is
			// placed 5 units lower.
			if (encvy == 0f) {
				enpEB.EnemyBorn(-1, 83, enx + px, eny + py - 5f, false, 0, 0, null);
				DestroyEnemy();
				return;
			}
		}
	}

	private void FlameB()												//フレイム・不動
	{
		if (ent == 0) {
			encvx = 0f;													//進行X値
			encvy = 0f;													//進行Y値
			ena[1] = 0f;
			// ena[2] is a 60-tick lifetime countdown that also drives the vertical scale.
			ena[2] = 60f;
		}

		envx = 0f;														//位置制御値をリセット
		envy = 0f;
		//アニメ制御
		anit	= (anit + 1) % 10;
		enSR.sprite = Burner_Chr[0];
		if (anit >= 5) {
			enSR.flipX = true;
		}
		else {
			enSR.flipX = false;
		}

		if (ena[0] == 0) {
			enSR.flipY = false;
		}
		else {
			enSR.flipY = true;
		}
		//縦　伸縮
		if (endie == false) {
			ena[2]--;
			// The flame grows over ticks 59..55 (y scale 0.004 up to 0.02), holds at 0.02 from 54
			// down to 6, then shrinks over 5..1 (0.016 down to 0). It is removed when the count
			// reaches 0.
			if (ena[2] > 54f) {
				transform.localScale = new Vector3(0.01f, -(ena[2] - 60f) * 0.02f / 5f, 1f);
			}
			else if (ena[2] > 5f) {
				transform.localScale = new Vector3(0.01f, 0.02f, 1f);
			}
			else if (ena[2] > 0f) {
				transform.localScale = new Vector3(0.01f, (ena[2] - 1f) * 0.02f / 5f, 1f);
			}
			else if (ena[2] == 0f) {
				DestroyEnemy();
				return;
			}
		}
	}
	private void ButteryT()												//バタリー
	{
		if (ent == 0) {
			encvx = 0f;													//進行X値
			encvy = 0f;													//進行Y値
			ena[1] = 0f;
			ena[2] = 0f;
			enSR.sprite = Buttery_Chr[0];
			enSR.flipX = false;
			enSR.flipY = false;
		}

		envx = 0f;														//位置制御値をリセット
		envy = 0f;
		if (enp == null) {
			DestroyEnemy();
			return;
		}
		if (enp.GetComponent<Game_EnemyCtrl>().GetDie() == false) {
			// ena[1] is the phase and ena[2] its timer. Phase 0 chooses phases 1–5 with 20% chance
			// each, sets a 120-tick timer and a vertical drift.
			switch (Mathf.FloorToInt(ena[1])) {
			case 0:
				{
		    		float rnd = Random.value;
					if (rnd < 0.2f) {
						ena[1] = 1f;
						ena[2] = 120;
						encvx = 0f;
						encvy = -1f;
					}
					else if (rnd < 0.4f) {
						ena[1] = 2f;
						ena[2] = 120;
						encvx = 0f;
						encvy = -0.75f;
					}
					else if (rnd < 0.6f) {
						ena[1] = 3f;
						ena[2] = 120;
						encvx = 0f;
						encvy = -0.25f;
					}
					else if (rnd < 0.8f) {
						ena[1] = 4f;
						ena[2] = 120;
						encvx = 0f;
						encvy = 0.25f;
					}
					else {
						ena[1] = 5f;
						ena[2] = 120;
						encvx = 0f;
						encvy = 0.75f;
					}
				}
	        	break;
			// In each attack phase, the drift applied for 45 ticks (120 down to 75) stops at 75
			// while firing. At 45 the opposite drift runs for another 45 ticks, so the net
			// vertical offset returns to zero before the phase resets at 0.
			case 1:
				ena[2]--;
				// Phase 1 fires three times, 10 ticks apart. Phases 2–5 fire once each, with
				// parameters 0..3.
				if (ena[2] == 75 || ena[2] == 65 || ena[2] == 55) {
					soundM.sePlay(25, 0.75f);
					encvy = 0;
    		        // Spawns are placed at enx − 40, eny without adding px/py, which the
    		        // projectile routines add.
    		        enpEB.EnemyBorn(-1, 79, enx - 40, eny, false, 1, 0, null);
				}
				else if (ena[2] == 45) {
					encvy = 1f;
				}
				else if (ena[2] == 0) {
					encvy = 0f;
					ena[1] = 0;
				}
				break;
	        case 2:
				ena[2]--;
				if (ena[2] == 75) {
					soundM.sePlay(8, 0.75f);
					encvy = 0;
    		        enpEB.EnemyBorn(-1, 85, enx - 40, eny, false, 0, 0, null);
				}
				else if (ena[2] == 45) {
					encvy = 0.75f;
				}
				else if (ena[2] == 0) {
					encvy = 0f;
					ena[1] = 0;
				}
	        	break;
			case 3:
				ena[2]--;
				if (ena[2] == 75) {
					soundM.sePlay(8, 0.75f);
					encvy = 0;
    		        enpEB.EnemyBorn(-1, 85, enx - 40, eny, false, 1, 0, null);
				}
				else if (ena[2] == 45) {
					encvy = 0.25f;
				}
				else if (ena[2] == 0) {
					encvy = 0f;
					ena[1] = 0;
				}
	        	break;
			case 4:
				ena[2]--;
				if (ena[2] == 75) {
					soundM.sePlay(8, 0.75f);
					encvy = 0;
    		        enpEB.EnemyBorn(-1, 85, enx - 40, eny, false, 2, 0, null);
				}
				else if (ena[2] == 45) {
					encvy = -0.25f;
				}
				else if (ena[2] == 0) {
					encvy = 0f;
					ena[1] = 0;
				}
	        	break;
			case 5:
				ena[2]--;
				if (ena[2] == 75) {
					soundM.sePlay(8, 0.75f);
					encvy = 0;
    		        enpEB.EnemyBorn(-1, 85, enx - 40, eny, false, 3, 0, null);
				}
				else if (ena[2] == 45) {
					encvy = -0.75f;
				}
				else if (ena[2] == 0) {
					encvy = 0f;
					ena[1] = 0;
				}
	        	break;
			}
			// The parent's velocity is added so that the drift is relative to the moving parent.
			Vector3 v3	= enp.GetComponent<Game_EnemyCtrl>().GetVec();
			envx += v3.x + encvx;
			envy += v3.y + encvy;
			enx += envx;
			eny += envy;
		}
		else {
			//現位置変更
			Vector3 v3	= enp.GetComponent<Game_EnemyCtrl>().GetPos();
			enx = v3.x - 7f;
			eny = v3.y - 20f;
		}
	}

	private void Shot3()												//シュート3
	{
		if (ent == 0) {
			// ena[0] picks the variant: 0 flies straight left at 6; 1 flies left at 3 and tracks
			// the player's height; 2 is a lob; 3 flies left at 4 and then drops. Cases 0 and 1
			// never call SpHitBG.
			switch ((int)ena[0]) {
			case 0:
				encvx = -6f;											//進行X値
				encvy = 0f;												//進行Y値
				break;
			case 1:
				encvx = -3f;											//進行X値
				encvy = 0f;												//進行Y値
				break;
			case 2:
				// The lob is spread over 46 ticks horizontally and returns to its launch height
				// after 24 ticks (1.5625 = 0.0625 × 25).
				encvx = (Game_MyCtrl.myx - enx) / 46f;					//進行X値
				encvy = 1.5625f;										//進行Y値
				break;
			case 3:
				encvx = -4f;											//進行X値
				encvy = 0f;												//進行Y値
				break;
			}
			enSR.sprite = Grenade_Chr[1];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0f;														//位置制御値をリセット
		envy = 0f;
		if (endie == false) {
			switch ((int)ena[0]) {
			case 0:
				envx += encvx;
				envy += encvy;
				enx += envx;
				eny += envy;
				break;
			case 1:
				//位置合わせ
				encvy = Mathf.Min(Mathf.Max(-2f, encvy + Mathf.Sign(Game_MyCtrl.myy - eny) * 0.125f), 2f);
				envx += encvx;
				envy += encvy;
				enx += envx;
				eny += envy;
				break;
			case 2:
				encvy -= 0.125f;										//ｙ値変動で下向きおさめ
				if (encvy < -6.5625f) {
					encvy = -6.5625f;
				}
				envx += encvx;
				envy += encvy;
				shb = new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
				enx = shb.x;
				eny = shb.y;
				encvx = shb.z;
				encvy = shb.w;
				if (encvy == 0f) {
					soundM.sePlay(13, 0.75f);
    			    enpEB.EnemyBorn(-1, 76, enx + px, eny + py, false, 0, 0, null);
    			    enpEB.EnemyBorn(-1, 76, enx + px, eny + py, false, 1, 0, null);
    			    enpEB.EnemyBorn(-1, 96, enx + px, eny + py, false, 0, 0, null);
					DestroyEnemy();
					return;
				}
				break;
			case 3:
				// The drop triggers only while the shot is still in horizontal flight. It turns
				// downward once the player is no more than 8 units to its left. Setting encvx to 0
				// stops the drop from triggering again.
				if (encvx != 0 && encvy == 0f) {
					if (Game_MyCtrl.myx - enx > -8f) {
						encvx = 0;
						encvy = -5;										//Y値変動で下向き
					}
				}
				envx += encvx;
				envy += encvy;
				shb = new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
				enx = shb.x;
				eny = shb.y;
				encvx = shb.z;
				encvy = shb.w;
				// The shot bursts when SpHitBG returns zero on both axes.
				if (encvx == 0f && encvy == 0f) {
					soundM.sePlay(13, 0.75f);
    			    enpEB.EnemyBorn(-1, 97, enx + px, eny + py, false, 1, 0, null);
					DestroyEnemy();
					return;
				}
				break;
			}
		}
	}

	private void LoseBoss0()											//ロストボスシーンのロボレジェ
	{
		if (ent == 0) {
			enSR.sprite = LoseBoss_Chr[(int)ena[0]];
		}
		if (enp == null) {
			DestroyEnemy();
			return;
		}
		// The sprite faces against the parent's horizontal velocity: flipX is set when that
		// velocity is zero or positive.
		if (0f <= enp.GetComponent<Game_EnemyCtrl>().GetVec().x) {
			enSR.flipX = true;
			enSR.flipY = false;
		}
		else {
			enSR.flipX = false;
			enSR.flipY = false;
		}
		// It moves only after the parent dies, following the parent's velocity with the x
		// component mirrored.
		if (enp.GetComponent<Game_EnemyCtrl>().GetDie() == true) {
			Vector3 v3	= enp.GetComponent<Game_EnemyCtrl>().GetVec();
			enx -= v3.x;
			eny += v3.y;
		}
	}

	private void SasugaBro()											//さすがぶろ
	{
		if (ent == 0) {
			enlife = 15f;
			if (ena[0] == 0) {
				// ena[0] 0 starts just past the left edge, and other values start just past the
				// right edge. Both start with encvx 1, so a right-side spawn steps past the right
				// bound on its first tick. The next edge check then reverses it and picks a new
				// height.
				enx = -32f - w/2;
			}
			else {
				enx = (Game_StageInit.fldw + 2) * 16f + w/2;
			}
			// The height picks one of five rows spaced 6 tiles apart. Random.Range(0, 5) gives
			// 0..4, so the row is fldh − 4.5 through fldh − 28.5 tiles, scaled by 16.
			eny = (Game_StageInit.fldh - (Random.Range(0, 5) * 6 + 4.5f)) * 16f ;					//フィールドの小部屋リズム高さ
			encvx = 1f;
			encvy = 0f;
			enSR.sortingOrder = 199;
		}

		envx = 0f;														//位置制御値をリセット
		envy = 0f;
		if (endie == false) {
			// Each ena[0] owns two sprites: the even one while alive and the odd one after death.
			// The death flip is the reverse of the living one.
			anic = ((int)ena[0]) * 2;
			enSR.sprite = Boss7_Chr[anic];
			if (0 <= encvx) {
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else {
				enSR.flipX = true;
				enSR.flipY = false;
			}
		}
		else {
			anic = ((int)ena[0]) * 2 + 1;
			enSR.sprite = Boss7_Chr[anic];
			if (0 <= encvx) {
				enSR.flipX = true;
				enSR.flipY = false;
			}
			else {
				enSR.flipX = false;
				enSR.flipY = false;
			}
		}

		if (endie == false) {
			//攻撃
			if (ena[2] == 0f) {
				// When idle and within 48 units of the player's height, the throw has a 1-in-100
				// chance per tick to start a 60-tick cycle.
				if (Mathf.Abs(Game_MyCtrl.myy - eny) < 48f) {
					if (Random.Range(0, 100) == 0) {
						//投球開始
						ena[2]	= 60f;
					}
				}
			}
			else {
				ena[2]--;
				// The throw spawns on the first countdown tick (59). The rest of the 60 ticks act
				// as a cooldown before the next roll.
				if (ena[2] == 59f) {
					if (ena[0] == 0) {
						//ゲームオブジェクト投げ
						soundM.sePlay(28, 0.75f);
						enpEB.EnemyBorn(-1, 88, enx, eny, false, 0, 0, null);
					}
					else {
						//発射音
						soundM.sePlay(30, 0.75f);
						enpEB.EnemyBorn(-1, 88, enx, eny, false, 1, 0, null);
					}
				}
			}
			// Leaving either bound reverses the direction and rerolls the row, so the actor
			// crosses back and forth on random rows.
			if (enx < -32f - w/2 || (Game_StageInit.fldw + 2) * 16f + w/2 < enx) {
				eny = (Game_StageInit.fldh - (Random.Range(0, 5) * 6 + 4.5f)) * 16f ;					//フィールドの小部屋リズム高さ
				encvx = -encvx;
			}
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
		else {
			//死亡時は落下
			encvy -= 0.0625f;
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}

	private void Shot4()												//シュート4（ＥＳ）
	{
		if (ent == 0) {
			enlife = 0.5f;
			encvx = 0f;
			encvy = 0f;
			if (ena[0] == 0) {
				// ena[0] selects the sprite: 0 a burner shot, 1 a spark, any other value an ice
				// shot. Only types 1 and 2 spin, 12 degrees per tick.
				enSR.sprite = Burner_Chr[2];
			}
			else if (ena[0] == 1) {
				enSR.sprite = Spark_Chr[0];
			}
			else {
				enSR.sprite = Ice_Chr[1];
			}
			enSR.flipX = false;
			enSR.flipY = false;
		}

		envx	= 0f;													//位置制御値をリセット
		envy	= 0f;
		if (ena[0] == 1 || ena[0] == 2) {
			GetComponent<SpriteRenderer>().transform.Rotate(new Vector3(0f, 0f, 12f));
		}

		if (endie == false) {
			//約20tickで向きを決める
			if (ent == 20) {
				encvx = Mathf.Cos(Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx)) * 5f;
				encvy = Mathf.Sin(Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx)) * 5f;
			}
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}

	private void Spear()												//アイススピアー
	{
		if (ent == 0) {
			// Even ena[0] values move right and odd values move left, at speed 3, 5 or 7 for the
			// pairs 0/1, 2/3 and 4/5. Values above 5 fall into the last branch.
			if (ena[0] == 0) {
				encvx = 3f;												//進行X値
				encvy = 0f;												//進行Y値
				enSR.sprite = Spear_Chr[0];
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else if (ena[0] == 1) {
				encvx = -3f;											//進行X値
				encvy = 0f;												//進行Y値
				enSR.sprite = Spear_Chr[0];
				enSR.flipX = true;
				enSR.flipY = false;
			}
			else if (ena[0] == 2) {
				encvx = 5f;												//進行X値
				encvy = 0f;												//進行Y値
				enSR.sprite = Spear_Chr[0];
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else if (ena[0] == 3) {
				encvx = -5f;											//進行X値
				encvy = 0f;												//進行Y値
				enSR.sprite = Spear_Chr[0];
				enSR.flipX = true;
				enSR.flipY = false;
			}
			else if (ena[0] == 4) {
				encvx = 7f;												//進行X値
				encvy = 0f;												//進行Y値
				enSR.sprite = Spear_Chr[0];
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else {
				encvx = -7f;											//進行X値
				encvy = 0f;												//進行Y値
				enSR.sprite = Spear_Chr[0];
				enSR.flipX = true;
				enSR.flipY = false;
			}
		}
		envx = 0f;
		envy = 0f;
		if (endie == false) {
			envx += encvx;
			envy += encvy;
			shb = new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
			// The spear is removed once SpHitBG returns zero horizontal speed.
			if (encvx == 0f) {
				DestroyEnemy();
				return;
			}
		}
	}

	private void Shot5()													//シュート5
	{
		if (ent == 0) {
			float rad;
			// This uses the same heading encoding as Ice: the heading is ena[0] % 361 with 360
			// aiming at the player. Tier 0 (ena[0] / 361) moves at 3.5 and higher tiers at 6, with
			// a different sprite.
			if (ena[0] % 361 == 360) {
				rad	= Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx);
			}
			else {
				rad	= ena[0] % 361 * Mathf.PI / 180;
			}
			if ((int)(ena[0] / 361) == 0) {
				encvx = Mathf.Cos(rad) * 3.5f;
				encvy = Mathf.Sin(rad) * 3.5f;
				enSR.sprite = Shot0_Chr[2];
			}
			else {
				encvx = Mathf.Cos(rad) * 6f;
				encvy = Mathf.Sin(rad) * 6f;
				enSR.sprite = CopyRay_Chr[0];
			}
			enSR.flipX = false;
			enSR.flipY = false;
		}

		envx	= 0f;
		envy	= 0f;
        // The sprite is re-aimed every tick along its velocity, so it still points the right way
        // after SpHitBG changes the direction.
        GetComponent<SpriteRenderer>().transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(encvy, encvx) * 180 / Mathf.PI);
		if (endie == false) {
			envx += encvx;
			envy += encvy;
			shb = new Game_SpHitBG().SpHitBG(
				enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy
			);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
			if (encvx == 100f) {
				DestroyEnemy();					//自分を消す
				return;
			}
		}
	}

	private void Laser0()													//ロストボスシーンのやつあと背後
	{
		if (ent == 0) {
			enSR.sortingOrder = 202;
			enSR.sprite = Laser_Chr[(int)ena[0]];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0f;														//位置制御値をリセット
		envy = 0f;
		if (enp == null) {
			DestroyEnemy();
			return;
		}
		//現位置変更
		Vector3 pos = enp.GetComponent<Game_EnemyCtrl>().GetPos();
		Vector3 vec	= enp.GetComponent<Game_EnemyCtrl>().GetVec();
		// The laser stays 3 units behind the parent's position, judged by the sign of the parent's
		// x velocity. Only x is updated.
		if (0 <= vec.x) {
			enx = pos.x - 3f;
		}
		else {
			enx = pos.x + 3f;
		}
		//状態追随
		if (enp.GetComponent<Game_EnemyCtrl>().GetAct(1) != 3 && enp.GetComponent<Game_EnemyCtrl>().GetAct(1) != 4) {
			DestroyEnemy();
			return;
		}
		if (enp.GetComponent<Game_EnemyCtrl>().GetAct(2) != 0 || enp.GetComponent<Game_EnemyCtrl>().GetDie() == true) {
			DestroyEnemy();
			return;
		}
	}

	private void Shot6()													//シュート6
	{
		float	a,	b,	c;

		if (ent == 0) {
			float rad;
			// The period here is 362: a remainder of 360 or 361 aims at the player, and 361 also
			// homes. The tier ena[0] / 362 sets the speed to 2.25, 5.5 or 8.75 for tiers 0, 1 and
			// 2. For example, 723 is a homing tier-1 shot at 5.5.
			if (ena[0] % 362 >= 360) {
				rad	= Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx);
			}
			else {
				rad	= ena[0] % 362 * Mathf.PI / 180;
			}
			encvx = Mathf.Cos(rad) * ((int)(ena[0] / 362) * 3.25f + 2.25f);
			encvy = Mathf.Sin(rad) * ((int)(ena[0] / 362) * 3.25f + 2.25f);
			enSR.sprite = Grenade_Chr[0];
			enSR.flipX = false;
			enSR.flipY = false;
		}

		envx	= 0f;													//位置制御値をリセット
		envy	= 0f;
		if (endie == false) {
			if (ena[0] % 362 == 361) {
				//向き替え
				a	= Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx);
				b	= Mathf.Cos(a);
				c	= Mathf.Sin(a);

				// Homing nudges each velocity component by 0.125 toward the player and caps it at
				// the aimed component's magnitude on the player's side. A component can still
				// point away while it turns.
				encvx += b * 0.125f;
				encvy += c * 0.125f;
				if (0 <= b) {
					encvx = Mathf.Min(encvx, b * ((int)(ena[0] / 362) * 3.25f + 2.25f));
				}
				else {
					encvx = Mathf.Max(b * ((int)(ena[0] / 362) * 3.25f + 2.25f), encvx);
				}
				if (0 <= c) {
					encvy = Mathf.Min(encvy, c * ((int)(ena[0] / 362) * 3.25f + 2.25f));
				}
				else {
					encvy = Mathf.Max(c * ((int)(ena[0] / 362) * 3.25f + 2.25f), encvy);
				}
				// Homing shots end after 120 ticks by spawning an object of type 96 in their
				// place.
				if (ent >= 120) {
   		    		enpEB.EnemyBorn(-1, 96, enx + px, eny + py, false, 0, 0, null);
					DestroyEnemy();
					return;
				}
			}
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}

	private void Shot7()												//シュート7
	{
		if (ent == 0) {
			float rad;
			if (ena[0] == 360f) {
				rad	= Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx);
			}
			else if (ena[0] == 361f) {
				// Value 361 aims at the boss object held by Game_WarpJudge.bossob. It re-aims
				// every tick at full speed 8.75, so it follows the boss exactly.
				rad	= Mathf.Atan2(Game_WarpJudge.bossob.gameObject.GetComponent<Game_EnemyCtrl>().eny - eny, Game_WarpJudge.bossob.gameObject.GetComponent<Game_EnemyCtrl>().enx - enx);
			}
			else {
				rad	= ena[0] * Mathf.PI / 180;
			}
			encvx = Mathf.Cos(rad) * 8.75f;
			encvy = Mathf.Sin(rad) * 8.75f;
			enSR.sprite = Grenade_Chr[1];
			enSR.flipX = false;
			enSR.flipY = false;
		}

		envx	= 0f;													//位置制御値をリセット
		envy	= 0f;
		if (endie == false) {
			if (ena[0] == 361f) {
				//向き替え
				float rad	= Mathf.Atan2(Game_WarpJudge.bossob.gameObject.GetComponent<Game_EnemyCtrl>().eny - eny, Game_WarpJudge.bossob.gameObject.GetComponent<Game_EnemyCtrl>().enx - enx);

				encvx = Mathf.Cos(rad) * 8.75f;
				encvy = Mathf.Sin(rad) * 8.75f;
			}
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}

	private void LoseBoss1()										//ロストボスシーンで最後に白くなる奴
	{
		if (ent == 0) {
			// Variant 0 rises at 3 per tick for 300 ticks. Variant 1 stays still, plays a sound
			// and lasts 480 ticks. Facing is set once from the player's side at spawn.
			if (ena[0] == 0) {
				encvx = 0;
				encvy = 3;
				ena[2]	= 300;
			}
			else {
				//発声
				soundM.sePlay(37, 0.75f);
				encvx = 0;
				encvy = 0;
				ena[2]	= 480;
			}
			if (enx <= Game_MyCtrl.myx) {
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else {
				enSR.flipX = true;
				enSR.flipY = false;
			}
		}
		envx = 0f;														//位置制御値をリセット
		envy = 0f;
		switch ((int)ena[0]) {
		case 0:
			anic	= 0;
			break;
		case 1:
			// The sprite alternates every 5 ticks between LoseBoss_Chr[3] and [4].
			if ((ena[2] % 10) >= 5) {									//高速な感じ
				anic = 0;
			}
			else {
				anic = 1;
			}
			break;
		}
		enSR.sprite = LoseBoss_Chr[anic + 3];

		if (endie == false) {
			ena[2]--;
			// Reaching zero starts the fade-out and sets Game_WarpJudge.gamef to 2. The count
			// keeps decreasing afterward, so this runs once.
			if (ena[2] == 0) {
				FadeChange.isFadeOut = true;
				Game_WarpJudge.gamef = 2;
			}
			if (ena[0] == 1) {
				if (ena[2] >= 180) {
					// Alpha is (ena[2] − 180) / 255 capped at 1. It stays opaque until 435, then
					// fades to 0 at 180.
					float col = Mathf.Min(1, (ena[2] - 180) / 255);
					enSR.color = new Color(1f, 1f, 1f, col);					//目に見えなくさせる時
					// Every 4th tick during the fade, an object of type 96 spawns at a random
					// offset of −12..12 in x and −17..17 in y.
					if (((int)ena[2] % 4) == 0) {
		    	    	enpEB.EnemyBorn(-1, 96, enx + px + Random.Range(-12, 13),
							eny + py + Random.Range(-17, 18), false, 0, 0, null);
					}
				}
			}
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}

	private void SRoom()												//回想室でのやつ
	{
		if (ent == 0) {
			enlife = 0.75f;
			encvx = 0f;
			// The actor is thrown upward at 3.625 and pulled down by 0.25 per tick, capped at
			// −6.5.
			encvy = 3.625f;
			ena[1] = 0;
			ena[2] = 60;
		}
		envx	= 0f;													//位置制御値をリセット
		envy	= 0f;
		switch ((int)ena[1]) {
		case 0:
			if (ena[2] > 10) {
				anic = 0;
			}
			else {
				anic = 1;
			}
			break;
		case 1:
			anic = 2;
			break;
		}
		enSR.sprite = SRoom_Chr[anic];
		enSR.flipX = false;
		enSR.flipY = false;
		if (endie == false) {
			if ((int)ena[1] == 0) {
				// The 60-tick wait counts only on ticks that begin with zero vertical speed, which
				// SpHitBG returns on landing. Sprite 1 shows for the last 10 of those ticks, and
				// sprite 2 shows from phase 1 onward.
				if (encvy == 0f) {
					ena[2]--;
					if (ena[2] == 0) {
						ena[1] = 1;
						ena[2] = 0;
					}
				}
			}
			encvy -= 0.25f;
			if (encvy < -6.5f) {
				encvy = -6.5f;
			}
			envx += encvx;
			envy += encvy;
			shb = new Game_SpHitBG().SpHitBG(
				enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy
			);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}

	private void Clash()												//ベントラーでのやつ
	{
		switch (ent) {
			case 0:
			enSR.sortingOrder = 203;
			// Each enn from 96 upward owns four consecutive frames. For example, enn 97 uses
			// frames 4..7, changing every 4 ticks and removed at ent 16.
			enSR.sprite = Clash_Chr[(enn - 96) * 4];
			break;
		case 4:
			enSR.sprite = Clash_Chr[(enn - 96) * 4 + 1];
			break;
		case 8:
			enSR.sprite = Clash_Chr[(enn - 96) * 4 + 2];
			break;
		case 12:
			enSR.sprite = Clash_Chr[(enn - 96) * 4 + 3];
			break;
		case 16:
			DestroyEnemy();
			return;
		}
	}
}
