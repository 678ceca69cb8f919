/*
 * Per-frame behaviour routines for the enemy controller: a butterfly spawner, moving lifts,
 * animated pickups, a switch, and four bosses. They all share the same fields: position enx/eny,
 * velocity encvx/encvy, this frame's displacement envx/envy, the scratch array ena, and the
 * renderer enSR. Most routines run a setup block while ent is 0, clear envx/envy, and, if endie is
 * false, add velocity into displacement and displacement into position. Each boss first chooses a
 * sprite from its state in ena[1], then advances that state using the countdown in ena[2], applies
 * gravity of 0.25 per frame capped at -6.625, and lets Game_SpHitBG resolve position and velocity.
 * New objects come from enpEB.EnemyBorn and sounds from soundM.sePlay.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Game_EnemyCtrl : MonoBehaviour {
	
	
	/// <summary>
	/// Never moves itself; while alive it counts ena[2] down and, each time it hits 0, spawns a
	/// type 79 enemy beside itself.
	/// </summary>
	void Buttery () {
		//敵アクション：蝶
		if (ent == 0) {
			encvx = 0;
			encvy = 0;
			ena [1] = 0;
			// The first spawn comes 20 calls after setup.
			ena [2] = 20;
			enSR.enabled = false;
		}
		envx = 0;
		envy = 0;
		if (endie == false) {
			ena [2]--;
			if (ena [2] == 0) {
				soundM.sePlay (25, 0.375f);
				// ena[0] picks the side: 0 spawns 16 units to the right with direction argument 0,
				// anything else 16 to the left with argument 1.
				if (ena [0] == 0) {
					enpEB.EnemyBorn (-1, 79, enx + 16, eny, false, 0, 0, null);
				}
				else {
					enpEB.EnemyBorn (-1, 79, enx - 16, eny, false, 1, 0, null);
				}
				// Random.Range(0, 10) returns 0 to 9, so the next gap is 60, 66, … up to 114
				// calls.
				ena [2] = Random.Range (0, 10) * 6 + 60;
			}
		}
	}
	
	
	
	/// <summary>
	/// A lift that moves back and forth along one of eight directions chosen by enn. It travels one
	/// unit per frame on each moving axis.
	/// </summary>
	void LiftL () {
		//敵アクション：リフト左
		if (ent == 0) {
			ena [0] = 1;
			enSR.sprite = Lift_Chr [0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0;
		envy = 0;
		if (endie == false) {
			// Within each 300-frame period, frames 0–74 use +1, frames 75–224 use -1, and frames
			// 225–299 use +1 again. That gives 150 frames each way, so the lift swings up to 75
			// units out from its start and back.
			if (75 <= ent % 300 && ent % 300 < 225) {
				ena [0] = -1;
			}
			else {
				ena [0] = 1;
			}
			// enn 26 through 33 turn the direction in 45-degree steps: 26 moves (0, s), 28 moves
			// (s, 0), 30 moves (0, -s), 32 moves (-s, 0), and the odd values are the diagonals
			// between them. Any other enn leaves encvx/encvy as they were.
			switch (enn) {
				case 26:
				encvx = 0;
				encvy = ena [0];
				break;
				case 27:
				encvx = ena [0];
				encvy = ena [0];
				break;
				case 28:
				encvx = ena [0];
				encvy = 0;
				break;
				case 29:
				encvx = ena [0];
				encvy = -ena [0];
				break;
				case 30:
				encvx = 0;
				encvy = -ena [0];
				break;
				case 31:
				encvx = -ena [0];
				encvy = -ena [0];
				break;
				case 32:
				encvx = -ena [0];
				encvy = 0;
				break;
				case 33:
				encvx = -ena [0];
				encvy = ena [0];
				break;
			}
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}
	
	
	
	void LiftC () {
		//敵アクション：リフト円
		if (ent == 0) {
			// The centre is placed 80 units from the spawn point, with a starting angle that puts
			// the lift exactly at the spawn point. For enn 34/35, the centre is at eny-80 and the
			// angle is 270, so ny = (eny-80) + sin(270°)·-80 = eny.
			if ((enn == 34) || (enn == 35)) {
				ena [0] = enx;
				ena [1] = eny - 80;
				ena [2] = 270;
			}
			else {
				ena [0] = enx;
				ena [1] = eny + 80;
				ena [2] = 90;
			}
			enSR.sprite = Lift_Chr [0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0;
		envy = 0;
		if (endie == false) {
			// enn 34 and 36 increase the angle and the others decrease it. At one degree per call,
			// a full circle takes 360 calls.
			if ((enn == 34) || (enn == 36)) {
				ena [2]++;
			}
			else {
				ena [2]--;
			}
			// Keeps the angle in [0, 360) so the ++/-- never lets it grow without bound.
			if (ena [2] < 0) {
				ena [2] += 360;
			}
			if (360 <= ena [2]) {
				ena [2] -= 360;
			}
			// y uses -80, so a rising angle moves the lift the opposite way on y from a standard
			// circle. Each step covers about 80·π/180 ≈ 1.4 units.
			float nx = ena [0] + (Mathf.Cos (ena [2] * Mathf.Deg2Rad) * 80);
			float ny = ena [1] + (Mathf.Sin (ena [2] * Mathf.Deg2Rad) * -80);
			// The position is set directly, and the velocity and displacement fields are filled
			// with this frame's change so they still report how far the lift moved.
			encvx = nx - enx;
			encvy = ny - eny;
			envx = encvx;
			envy = encvy;
			enx = nx;
			eny = ny;
		}
	}
	
	
	
	void LiftF () {
		//敵アクション：リフト四角形
		if (ent == 0) {
			encvx = 0;
			encvy = 0;
			enSR.sprite = Lift_Chr [0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0;
		envy = 0;
		if (endie == false) {
			encvx = 0;
			// Sinks 3 units per frame only while Game_MyCtrl.mylift refers to this lift's own
			// GameObject; otherwise it stays put.
			if (Game_MyCtrl.mylift == gameObject) {
				encvy = -3;
			}
			else {
				encvy = 0;
			}
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}
	
	
	
	void Coin () {
		//敵アクション：コイン
		anit = (anit + 1) % 10;
		if (anit < 5) {
			// enn 39 uses sprites 0/1, and enn 40 uses 2/3.
			anic = (enn - 39) * 2;
		}
		else {
			anic = (enn - 39) * 2 + 1;
		}
		enSR.sprite = Coin_Chr [anic];
		enSR.flipX = false;
		enSR.flipY = false;
	}
	
	
	
	void Drink () {
		//敵アクション：ドリンク
		if (ent == 0) {
			// The sprite is set once, during setup, from enn; enn 41 maps to Drink_Chr[0].
			enSR.sprite = Drink_Chr [enn - 41];
			enSR.flipX = false;
			enSR.flipY = false;
		}
	}
	
	
	
	void OneUp () {
		//敵アクション：1up
		anit = (anit + 1) % 10;
		if (anit < 5) {
			anic = 0;
		}
		else {
			anic = 1;
		}
		enSR.sprite = OneUp_Chr [anic];
		enSR.flipX = false;
		enSR.flipY = false;
	}
	
	
	
	void Switch () {
		//敵アクション：スイッチ
		anic = (int)ena [1];
		enSR.sprite = Switch_Chr [anic];
		enSR.flipX = false;
		enSR.flipY = false;
	}
	
	
	
	/// <summary>
	/// A state machine in ena[1]: 0/1 are hops facing right/left, 2 is a dash, and 3 is a jump that
	/// fires shots. ena[2] is the countdown and ena[3] counts hops since the last special move.
	/// </summary>
	void Boss1 () {
		//敵アクション：ボス1
		if (ent == 0) {
			enlife = 20;
			bgWJ.OnBoss (0, gameObject, 20);
			encvx = 0;
			encvy = 0;
			ena [1] = 0;
			ena [2] = 30;
			// ena[3] starts at -1, so the first landing is silent, and five hops (-1→4) come
			// before the first dash or attack.
			ena [3] = -1;
		}
		envx = 0;
		envy = 0;
		if (endie == false) {
			// Sprite selection only; movement is decided in the second switch below.
			int i = (int)ena [1];
			switch (i) {
				case 0:
				//待機
				case 1:
				//ジャンプ
				if (encvy == 0) {
					anic = 0;
				}
				else {
					anic = 4;
				}
				enSR.sprite = Boss1_Chr [anic];
				if (enx <= Game_MyCtrl.myx) {
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
				case 2:
				//突進
				if (ena [2] == 0) {
					anit = (anit + 1) % 4;
					anic = Mathf.FloorToInt (anit / 2) + 2;
					enSR.sprite = Boss1_Chr [anic];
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
					anic = 1;
					enSR.sprite = Boss1_Chr [anic];
					if (0 <= encvx) {
						enSR.flipX = true;
						enSR.flipY = false;
					}
					else {
						enSR.flipX = false;
						enSR.flipY = false;
					}
				}
				break;
				case 3:
				//アタック
				if (((5.875f >= encvy) && (encvy > 4.625f)) || ((-3.375f >= encvy) && (encvy > -4.625f))) {
					anic = 5;
				}
				else if (((4.625f >= encvy) && (encvy > 3.375f)) || ((-4.625f >= encvy) && (encvy > -5.875f))) {
					anic = 6;
				}
				else {
					anic = 4;
				}
				enSR.sprite = Boss1_Chr [anic];
				if (enx <= Game_MyCtrl.myx) {
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
			}
		}
		else {
			// When dying, the boss uses frame 7 and faces against its horizontal velocity.
			anic = 7;
			enSR.sprite = Boss1_Chr [anic];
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
			switch ((int)ena [1]) {
				case 0:
				case 1:
				if (encvy == 0) {
					//待機中
					if ((0 <= ena [3]) && ena [2] == 5) {
						soundM.sePlay (6, 0.750f);
						encvx = 0;
					}
					ena [2]--;
					// When the countdown ends, the boss starts a dash or attack if at least four
					// hops have passed since ena[3] was last reset; otherwise it hops again. After
					// a special move, ena[3] is 0, so four more hops follow.
					if (ena [2] == 0) {
						//ジャンプ宣言
						if (4 <= ena [3]) {
							//突進宣言
							ena [3] = 0;
							if (Random.value < 0.5f) {
								ena [1] = 2;
								ena [2] = 30;
								// The dash windup creeps away from the player at 0.75 per frame
								// for 30 frames.
								encvx = -Mathf.Sign (Game_MyCtrl.myx - enx) * 0.75f;
								encvy = 00;
							}
							//攻撃宣言
							else {
								soundM.sePlay (5, 0.750f);
								ena [1] = 3;
								ena [2] = 0;
								encvx = 0;
								encvy = 8.625f;
							}
						}
						else {
							soundM.sePlay (5, 0.750f);
							// Alternates between 0 and 1, so successive hops go +0.5 and -0.5 and
							// the boss stays near its spot.
							ena [1] = (ena [1] + 1) % 2;
							ena [2] = 5;
							ena [3]++;
							if (ena [1] == 0) {
								encvx = +0.5f;
							}
							else {
								encvx = -0.5f;
							}
							// Launch speeds such as 6.125 are not whole multiples of 0.25, so
							// gravity alone steps from 0.125 to -0.125 and never hits 0. An encvy
							// of 0 therefore only comes from the collision step.
							encvy = 6.125f;
						}
					}
				}
				break;
				case 2:
				//突進
				if (0 < ena [2]) {
					//突進待機
					ena [2]--;
					if (ena [2] == 0) {
						soundM.sePlay (28, 0.750f);
						// The real dash runs toward the player at 3.5 per frame. enhitt[0] and eng
						// are set here and cleared when it stops.
						encvx = Mathf.Sign (Game_MyCtrl.myx - enx) * 3.5f;
						enhitt [0] = 3;
						eng = true;
					}
				}
				else if ((0 < encvx) && (Game_MyCtrl.myx - enx <= -128) || (0 > encvx) && (Game_MyCtrl.myx - enx > +128) || (encvx == 0)) {
					//突進停止
					soundM.sePlay (5, 0.750f);
					// The dash ends once the player is 128 units or more behind the boss's
					// direction of travel, or when encvx is 0 (for example after the collision
					// step zeroes it). The boss then hops toward the player.
					if (enx <= Game_MyCtrl.myx) {
						ena [1] = 0;
						encvx = 1.25f;
					}
					else {
						ena [1] = 1;
						encvx = -1.25f;
					}
					ena [2] = 5;
					encvy = 6.125f;
					enhitt [0] = 1;
					eng = false;
				}
				break;
				case 3:
				//攻撃
				if (encvy == 0) {
					//着地時
					soundM.sePlay (5, 0.750f);
					soundM.sePlay (6, 0.750f);
					if (enx <= Game_MyCtrl.myx) {
						ena [1] = 0;
						encvx = 1.25f;
					}
					else {
						ena [1] = 1;
						encvx = -1.25f;
					}
					ena [2] = 5;
					encvy = 6.125f;
					enhitt [0] = 1;
					eng = false;
				}
				else if ((encvy == 4.625f) || (encvy == -4.625f)) {
					//発砲
					soundM.sePlay (7, 0.750f);
					// From 8.625 falling by 0.25, encvy equals 4.625 exactly after 16 steps and
					// -4.625 after 53, so one type 73 shot is fired while rising and one while
					// falling.
					if (enx <= Game_MyCtrl.myx) {
						enpEB.EnemyBorn (-1, 73, enx + 10, eny - 4, false, 0, 0, null);
					}
					else {
						enpEB.EnemyBorn (-1, 73, enx - 10, eny - 4, false, 1, 0, null);
					}
				}
				break;
			}	
			// Gravity is applied after the state update, so a speed set above loses 0.25 before it
			// is first used.
			encvy -= 0.25f;
			if (encvy < -6.625f) {
				encvy = -6.625f;
			}
			envx += encvx;
			envy += encvy;
			// Game_SpHitBG receives the intended move and returns the resolved position in x/y and
			// velocity in z/w, which replace the fields.
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
		else {
			// While dying, the boss spins 12 degrees per call and falls under half gravity with no
			// collision check. Mathf.Sign(0) is 1, so zero velocity spins at -12.
			transform.Rotate (new Vector3 (0, 0, 12 * -Mathf.Sign (encvx)));
			encvy -= 0.125f;
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}
	
	
	
	/// <summary>
	/// States: 0 waits, 1 runs, 2 leaps and then spawns a type 80 object, 3 hops back and fires a
	/// type 81 shot.
	/// </summary>
	void Boss2 () {
		//敵アクション：ボス2
		if (ent == 0) {
			enlife = 20;
			bgWJ.OnBoss (1, gameObject, 20);
			encvx = 0;
			encvy = 0;
			ena [1] = 0;
			ena [2] = 30;
		}
		envx = 0;
		envy = 0;
		if (endie == false) {
			int i = (int)ena [1];
			switch (i) {
				case 0:
				//待機
				anic = 0;
				enSR.sprite = Boss2_Chr [anic];
				if (enx <= Game_MyCtrl.myx) {
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
				case 1:
				//突進
				anit = (anit + 1) % 24;
				if (anit < 6) {
					anic = 1;
				}
				else if (anit < 12) {
					anic = 2;
				}
				else if (anit < 18) {
					anic = 3;
				}
				else {
					anic = 2;
				}
				enSR.sprite = Boss2_Chr [anic];
				if (0 <= encvx) {
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
				case 2:
				//発射
				if (encvy == 0) {
					// The grounded countdown starts at 36; frame 4 shows until it drops to 25,
					// frame 5 until 13, and frame 6 after that.
					if (ena [2] > 25) {
						anic = 4;
					}
					else if (ena[2] > 13) {
						anic = 5;
					}
					else {
						anic = 6;
					}
					enSR.sprite = Boss2_Chr [anic];
					if (enx <= Game_MyCtrl.myx) {
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else {
						enSR.flipX = true;
						enSR.flipY = false;
					}
				}
				else {
					anic = 7;
					enSR.sprite = Boss2_Chr [anic];
					if (0 <= encvx) {
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else {
						enSR.flipX = true;
						enSR.flipY = false;
					}
				}
				break;
				case 3:
				//アタック
				if ((encvy > 2.375f) || (encvy <= -1.375f)) {
					anic = 7;
				}
				else if (encvy > 1.125f) {
					anic = 8;
				}
				else {
					anic = 9;
				}
				enSR.sprite = Boss2_Chr [anic];
				if (enx <= Game_MyCtrl.myx) {
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
			}
		}
		else {
			anic = 10;
			enSR.sprite = Boss2_Chr [anic];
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
			switch ((int)ena [1]) {
				case 0:
				ena [2]--;
				if (ena [2] == 0) {
					// After 30 idle calls there is about an even chance of running or leaping.
					if (Random.value < 0.5f) {
						ena [1] = 1;
						// The run lasts 60 to 105 calls in steps of 5.
						ena [2] = Random.Range (0, 10) * 5 + 60;
						if (enx <= Game_MyCtrl.myx) {
							encvx = 2.5f;
						}
						else {
							encvx = -2.5f;
						}
						encvy = 0;
					}
					else {
						soundM.sePlay (5, 0.75f);
						ena [1] = 2;
						ena [2] = 36;
						// A 6.625 launch under 0.25 gravity returns to launch height in 52 frames,
						// so the gap to the player, less 40, is spread over 52 frames. Example:
						// the player is 200 to the right, giving (200 − 40)/52 ≈ 3.08 per frame,
						// clamped to ±6.
						encvx = Mathf.Min (Mathf.Max (-6, (Game_MyCtrl.myx - enx - Mathf.Sign (Game_MyCtrl.myx - enx) * 40) / 52), 6);
						encvy = 6.625f;
					}
				}
				break;
				case 1:
				ena [2]--;
				// The boss only turns around once the player is more than 80 units behind it, so
				// it overshoots before coming back.
				if (Game_MyCtrl.myx - enx <= -80) {
					encvx = -2.5f;
				}
				else if (Game_MyCtrl.myx - enx > +80) {
					encvx = +2.5f;
				}
				if (ena [2] == 0) {
					soundM.sePlay (5, 0.75f);
					ena [1] = 3;
					ena [2] = 0;
					// At the end of the run it hops away from the player at 1 per frame.
					encvx = -Mathf.Sign (Game_MyCtrl.myx - enx) * 1;
					encvy = 4.625f;
				}
				break;
				case 2:
				if (encvy == 0) {
					// ena[2] is still 36 only on the first grounded frame after the leap.
					if (ena [2] == 36) {
						soundM.sePlay (6, 0.75f);
					}
					ena [2]--;
					encvx = 0;
					encvy = 0;
					// 24 grounded calls after landing, the object appears 40 units toward the
					// player, with this boss passed as the last argument.
					if (ena [2] == 12) {
						soundM.sePlay (9, 0.75f);
						if (enx <= Game_MyCtrl.myx) {
							enpEB.EnemyBorn (-1, 80, enx + 40, eny + 4, false, 0, 0, gameObject);
						}
						else {
							enpEB.EnemyBorn (-1, 80, enx - 40, eny + 4, false, 0, 0, gameObject);
						}
					}
					else if (ena [2] == 0) {
						ena [1] = 0;
						ena [2] = 30;
						encvx = 0;
						encvy = 0;
					}
				}
				break;
				case 3:
				if (encvy == 0) {
					//着地時
					soundM.sePlay (6, 0.75f);
					ena [1] = 0;
					ena [2] = 30;
					encvx = 0;
					encvy = 0;
				}
				else if (encvy == -0.125f) {
					// Starting at 4.625, encvy reaches -0.125 after 19 gravity steps, just past
					// the top of the hop, so the type 81 shot fires once at the start of the fall.
					soundM.sePlay (9, 0.75f);
					if (enx <= Game_MyCtrl.myx) {
						enpEB.EnemyBorn (-1, 81, enx + 14, eny - 4, false, 0, 0, null);
					}
					else {
						enpEB.EnemyBorn (-1, 81, enx - 14, eny - 4, false, 1, 0, null);
					}
				}
				break;
			}
			encvy -= 0.25f;
			if (encvy < -6.625f) {
				encvy = -6.625f;
			}
			envx += encvx;
			envy += encvy;
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
		else {
			transform.Rotate (new Vector3 (0, 0, 12 * -Mathf.Sign (encvx)));
			encvy -= 0.125f;
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}
	
	
	
	void Boss3 () {
		//敵アクション：ボス3
		if (ent == 0) {
			// States: 0 waits, 1 walks, 2 and 3 are short firing stands, 4 is a charge, and 5 is a
			// series of landings that each spawn enemies.
			enlife = 23;
			bgWJ.OnBoss (2, gameObject, 23);
			encvx = 0;
			encvy = 0;
			ena [1] = 0;
			ena [2] = 30;
		}
		envx = 0;
		envy = 0;
		if (endie == false) {
			int i = (int)ena [1];
			switch (i) {
				case 0:
				//待機
				anic = 0;
				enSR.sprite = Boss3_Chr [anic];
				if (enx <= Game_MyCtrl.myx) {
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
				case 1:
				//突進
				anit = (anit + 1) % 40;
				if (anit < 10) {
					anic = 1;
				}
				else if (anit < 20) {
					anic = 0;
				}
				else if (anit < 30) {
					anic = 2;
				}
				else {
					anic = 0;
				}
				enSR.sprite = Boss3_Chr [anic];
				if (0 <= encvx) {
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
				case 2:
				//小攻撃
				case 3:
				//小攻撃
				anic = 5;
				enSR.sprite = Boss3_Chr [anic];
				if (enx <= Game_MyCtrl.myx) {
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
				case 4:
				//大攻撃
				if (ena [2] == 0) {
					anic = 4;
					enSR.sprite = Boss3_Chr [anic];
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
					anic = 2;
					enSR.sprite = Boss3_Chr [anic];
					if (0 <= encvx) {
						enSR.flipX = true;
						enSR.flipY = false;
					}
					else {
						enSR.flipX = false;
						enSR.flipY = false;
					}
				}
				break;
				case 5:
				//被攻撃
				anic = 3;
				enSR.sprite = Boss3_Chr [anic];
				if (enx <= Game_MyCtrl.myx) {
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
			}
		}
		else {
			anic = 6;
			enSR.sprite = Boss3_Chr [anic];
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
			switch ((int)ena [1]) {
				case 0:
				ena [2]--;
				if (ena [2] == 0) {
					// About 70% of idle periods lead to a walk; the rest lead to the charge in
					// state 4.
					if (Random.value < 0.7f) {
						ena [1] = 1;
						// The walk lasts 105 to 150 calls.
						ena [2] = Random.Range (0, 10) * 5 + 105;
						if (enx <= Game_MyCtrl.myx) {
							encvx = 2.5f;
						}
						else {
							encvx = -2.5f;
						}
						encvy = 0;
					}
					else {
						ena [1] = 4;
						ena [2] = 15;
						// Backs away at 1 per frame for 15 calls before charging.
						encvx = -Mathf.Sign (Game_MyCtrl.myx - enx) * 1;
						encvy = 0;
					}
				}
				break;
				case 1:
				ena [2]--;
				if (Game_MyCtrl.myx - enx <= -80) {
					encvx = -2.5f;
				}
				else if (Game_MyCtrl.myx - enx > +80) {
					encvx = +2.5f;
				}
				if (ena [2] == 0) {
					soundM.sePlay (26, 0.75f);
					if (Random.value < 0.5f) {
						ena [1] = 2;
						ena [2] = 120;
					}
					else {
						ena [1] = 3;
						ena [2] = 105;
					}
					encvx = 0;
					encvy = 0;
				}
				break;
				case 2:
				//小攻撃
				ena [2]--;
				// State 2 lasts 120 calls and fires type 82 twice, at 60 and 45 remaining.
				if ((ena [2] == 60) || (ena [2] == 45)) {
					soundM.sePlay (8, 0.75f);
					if (enx <= Game_MyCtrl.myx) {
						enpEB.EnemyBorn (-1, 82, enx + 22, eny - 10, false, 0, 0, null);
					}
					else {
						enpEB.EnemyBorn (-1, 82, enx - 22, eny - 10, false, 1, 0, null);
					}
				}
				else if (ena [2] == 0) {
					ena [1] = 0;
					ena [2] = 30;
					encvx = 0;
					encvy = 0;
				}
				break;
				case 3:
				//小攻撃
				ena [2]--;
				// State 3 lasts 105 calls with a single shot at 45 remaining.
				if (ena [2] == 45) {
					soundM.sePlay (8, 0.75f);
					if (enx <= Game_MyCtrl.myx) {
						enpEB.EnemyBorn (-1, 0, enx + 22, eny - 10, false, 0, 0, null);
					}
					else {
						enpEB.EnemyBorn (-1, 0, enx - 22, eny - 10, false, 1, 0, null);
					}
				}
				else if (ena [2] == 0) {
					ena [1] = 0;
					ena [2] = 30;
					encvx = 0;
					encvy = 0;
				}
				break;
				case 4:
				//大攻撃
				if (0 < ena [2]) {
					//マイキャラに向かって突進
					ena [2]--;
					if (ena [2] == 0) {
						soundM.sePlay (28, 0.75f);
						// The charge runs at 4.5 toward the player, with eng set while charging.
						encvx = Mathf.Sign (Game_MyCtrl.myx - enx) * 4.5f;
						eng = true;
					}
				}
				else if ((0 < encvx) && (Game_MyCtrl.myx - enx <= -96) || (0 > encvx) && (Game_MyCtrl.myx - enx > +96) || (encvx == 0)) {
					//突進停止
					soundM.sePlay (5, 0.75f);
					ena [1] = 5;
					// Random.Range(0, 3) + 3 gives 3, 4 or 5 landings for state 5.
					ena [2] = Random.Range (0, 3) + 3;
					encvx = 0;
					encvy = 5.625f;
					eng = false;
				}
				break;
				case 5:
				//着地時
				if (encvy == 0) {
					//ミニ恐竜召喚
					ena [2]--;
					// Each landing decrements the count, relaunches at 5.625 and spawns two type
					// 76 enemies with arguments 0 and 1. With 3 landings that makes 6 spawns. The
					// sound 5 only plays on landings that are not the last.
					if (ena [2] > 0) {
						soundM.sePlay (5, 0.75f);
					}
					soundM.sePlay (13, 0.75f);
					encvy = 5.625f;
					enpEB.EnemyBorn (-1, 76, enx, eny - 24, false, 0, 0, null);
					enpEB.EnemyBorn (-1, 76, enx, eny - 24, false, 1, 0, null);
				}
				// On the last landing the count reaches 0 in the same call, so the new jump is
				// cancelled and the boss returns to waiting.
				if (ena [2] == 0) {
					ena [1] = 0;
					ena [2] = 30;
					encvx = 0;
					encvy = 0;
				}
				break;
			}
			encvy -= 0.25f;
			if (encvy < -6.625f) {
				encvy = -6.625f;
			}
			envx += encvx;
			envy += encvy;
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
		else {
			// While dying, the boss falls under a quarter of normal gravity, without spinning or
			// collision.
			encvy -= 0.0625f;
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}
	
	
	
	/// <summary>
	/// States: 0 waits, 1 chases, 2 rises and hovers, 3 rises and tracks the player, 4 dives and
	/// lands, 5 jumps and fires a type 78 object.
	/// </summary>
	void Boss4 () {
		//敵アクション：ボス4
		if (ent == 0) {
			enlife = 23;
			bgWJ.OnBoss (3, gameObject, 23);
			encvx = 0;
			encvy = 0;
			ena [1] = 0;
			ena [2] = 30;
		}
		envx = 0;
		envy = 0;
		if (endie == false) {
			int i = (int)ena [1];
			switch (i) {
				case 0:
				//待機
				anic = 0;
				enSR.sprite = Boss4_Chr [anic];
				if (enx <= Game_MyCtrl.myx) {
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
				case 1:
				//体当たり
				anit = (anit + 1) % 20;
				// anit/10 is integer division, so frames 0 and 1 alternate every 10 calls.
				anic = Mathf.FloorToInt (anit / 10);
				enSR.sprite = Boss4_Chr [anic];
				if (0 <= encvx) {
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
				case 2:
				//地上ニードル
				case 3:
				//ニードル
				anit = (anit + 1) % 4;
				anic = Mathf.FloorToInt (anit / 2) + 2;
				enSR.sprite = Boss4_Chr [anic];
				// While rising or hovering, the boss faces the player; once it is tracking in
				// state 3, it faces its direction of travel.
				if ((ena [1] == 2) || (0 < ena [2])) {
					if (enx <= Game_MyCtrl.myx) {
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else {
						enSR.flipX = true;
						enSR.flipY = false;
					}
				}
				else if (0 <= encvx) {
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
				case 4:
				//ニードル
				anic = 4;
				enSR.sprite = Boss4_Chr [anic];
				if (enx <= Game_MyCtrl.myx) {
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
				case 5:
				//落下ニードル
				if (ena [2] > 7) {
					anic = 5;
				}
				else if (ena [2] > 0) {
					anic = 6;
				}
				else {
					anic = 0;
				}
				enSR.sprite = Boss4_Chr [anic];
				if (enx <= Game_MyCtrl.myx) {
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
			}
		}
		else {
			anic = 7;
			enSR.sprite = Boss4_Chr [anic];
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
			switch ((int)ena [1]) {
				case 0:
				ena [2]--;
				if (ena [2] == 0) {
					// About 70% of idle periods lead to the chase; the rest lead to the jump
					// attack.
					if (Random.value < 0.7f) {
						ena [1] = 1;
						ena [2] = Random.Range (0, 10) * 5 + 105;
						encvx = 0;
						encvy = 0;
					}
					else {
						ena [1] = 5;
						ena [2] = 47;
						encvx = 0;
						encvy = 7.125f;
					}
				}
				break;
				case 1:
				ena [2]--;
				// Velocity changes by 0.125 toward the player on each call, clamped to ±3.
				// Reversing from +3 to -3 takes 48 calls.
				encvx = Mathf.Min (Mathf.Max (-3, encvx + Mathf.Sign (Game_MyCtrl.myx - enx) * 0.125f), 3);
				if (ena [2] == 0) {
					soundM.sePlay (5, 0.75f);
					if (Random.value < 0.5f) {
						ena [1] = 2;
						ena [2] = 110;
					}
					else {
						ena [1] = 3;
						ena [2] = 30;
					}
					encvx = 0;
					// States 2–4 skip gravity, so this 4 stays constant and the boss climbs 4
					// units per call.
					encvy = 4;
				}
				break;
				case 2:
				//地上ニードル
				ena [2]--;
				if ((ena [2] % 5) == 0) {
					soundM.sePlay (9, 0.75f);
				}
				// State 2 starts at 110, so the climb lasts 20 calls (up to 80 units) before
				// hovering.
				if (ena [2] == 90) {
					encvy = 0;
				}
				if (ena [2] == 0) {
					soundM.sePlay (29, 0.75f);
					ena [1] = 4;
					ena [2] = 30;
					encvx = 0;
					encvy = -3.5f;
					// The dive falls at a steady 3.5 per call.
					enhitt [0] = 6;
					eng = true;
				}
				break;
				case 3:
				//ニードル
				if (0 < ena [2]) {
					ena [2]--;
					if ((ena [2] % 5) == 0) {
						soundM.sePlay (9, 0.75f);
					}
				}
				if (ena [2] == 0) {
					if ((ent % 5) == 0) {
						soundM.sePlay (9, 0.75f);
					}
					// After its 30-call climb of up to 120 units, the boss drifts toward the
					// player, accelerating up to ±2.5. The sound repeats every 5 calls of ent.
					encvx = Mathf.Min (Mathf.Max (-2.5f, encvx + Mathf.Sign (Game_MyCtrl.myx - enx) * 0.125f), 2.5f);
					encvy = 0;
					// The dive starts once the boss is within 24 units of the player horizontally.
					if (Mathf.Abs (Game_MyCtrl.myx - enx) < 24) {
						soundM.sePlay (29, 0.75f);
						ena [1] = 4;
						ena [2] = 30;
						encvx = 0;
						encvy = -3.5f;
						enhitt [0] = 6;
						eng = true;
					}
				}
				break;
				case 4:
				//着地時
				if (encvy == 0) {
					// The count only runs while grounded, so 29 marks the first landed call and
					// the four drops fire exactly once.
					ena [2]--;
					if (ena [2] == 29) {
						soundM.sePlay (13, 0.75f);
						// Four type 78 objects appear at the player's x −90, −30, +30 and +90, all
						// at height 216 and with argument 270.
						enpEB.EnemyBorn (-1, 78, Game_MyCtrl.myx - 90, 216, false, 270, 0, null);
						enpEB.EnemyBorn (-1, 78, Game_MyCtrl.myx - 30, 216, false, 270, 0, null);
						enpEB.EnemyBorn (-1, 78, Game_MyCtrl.myx + 30, 216, false, 270, 0, null);
						enpEB.EnemyBorn (-1, 78, Game_MyCtrl.myx + 90, 216, false, 270, 0, null);
						enhitt [0] = 1;
					}
					if (ena [2] == 0) {
						ena [1] = 0;
						ena [2] = 30;
						encvx = 0;
						encvy = 0;
						eng = false;
					}
				}
				break;
				case 5:
				//落下ニードル
				if (0 < ena [2]) {
					ena [2]--;
				}
				// ena[2] starts at 47, so the shot fires 40 calls after takeoff. Starting from
				// 7.125, encvy by then has dropped to -2.875, so the boss is falling.
				if (ena [2] == 7) {
					soundM.sePlay (31, 0.75f);
					if (enx <= Game_MyCtrl.myx) {
						enpEB.EnemyBorn (-1, 78, enx + 13, eny, false, 1037, 0, null);
					}
					else {
						enpEB.EnemyBorn (-1, 78, enx - 13, eny, false, 947, 0, null);
					}
				}
				else if ((ena [2] == 0) && (encvy == 0)) {
					// The count keeps running in the air and stops at 0, so the boss returns to
					// waiting on its first grounded call after that.
					soundM.sePlay (6, 0.75f);
					ena [1] = 0;
					ena [2] = 30;
					encvx = 0;
					encvy = 0;
				}
				break;
			}
			// Only states 0, 1 and 5 fall under gravity.
			if ((ena [1] != 2) && (ena [1] != 3) && (ena [1] != 4)) {
				encvy -= 0.25f;
				if (encvy < -6.625f) {
					encvy = -6.625f;
				}
			}
			envx += encvx;
			envy += encvy;
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
		else {
			// While dying, the boss falls under a quarter of normal gravity without collision.
			encvy -= 0.0625f;
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}
}
