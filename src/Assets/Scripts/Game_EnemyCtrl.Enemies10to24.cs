/*
 * Per-tick behaviour for a set of enemy kinds, each a private method of the shared enemy
 * controller that reads and writes the same instance fields. Each routine sets its starting values
 * when ent is 0 and clears the per-tick displacement envx/envy. It then picks a sprite and flip
 * and, unless endie is set, advances a small state machine with the state in ena[1] and a
 * countdown in ena[2]. The carried velocity encvx/encvy is added into envx/envy and then either
 * applied straight to enx/eny or passed through Game_SpHitBG.SpHitBG, whose result replaces
 * position and carried velocity. Attacks spawn objects through enpEB.EnemyBorn and play sounds
 * through soundM.sePlay, and the player's position is read from the static Game_MyCtrl.myx and
 * myy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class Game_EnemyCtrl : MonoBehaviour
{
	/// <summary>
	/// Two states with no gravity and no SpHitBG call: state 0 drifts vertically toward the player,
	/// state 1 is a timed chase. Nothing in this method sets ena[1] to 1.
	/// </summary>
	private void SaitamaR()
	{
		if (ent == 0)
		{
			enlife = 4f;
			if (eny <= Game_MyCtrl.myy)
			{
				encvx = 0f;
				encvy = 2f;
			}
			else
			{
				encvx = 0f;
				encvy = -2f;
			}
			ena[1] = 0f;
			ena[2] = 0f;
		}
		envx = 0f;
		envy = 0f;
		switch ((int)ena[1])
		{
		case 0:
			// anit cycles 0 to 11 and dividing by 3 gives frames 0 to 3, each held for three
			// ticks.
			anit = (anit + 1) % 12;
			anic = Mathf.FloorToInt(anit / 3);
			enSR.sprite = SaitamaR_Chr[anic];
			if (enx <= Game_MyCtrl.myx)
			{
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
		case 1:
			// Cycles 0 to 19, so adding 4 to anit / 10 alternates frames 4 and 5 every ten ticks.
			anit = (anit + 1) % 20;
			anic = Mathf.FloorToInt(anit / 10) + 4;
			enSR.sprite = SaitamaR_Chr[anic];
			if (enx <= Game_MyCtrl.myx)
			{
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
		}
		if (endie)
		{
			return;
		}
		switch ((int)ena[1])
		{
		case 0:
			// Vertical speed only reverses once the player is more than 64 units past the enemy,
			// so the enemy overshoots and turns back, patrolling a band around the player's
			// height.
			if (Game_MyCtrl.myy - eny <= -64f)
			{
				encvy = -2f;
			}
			else if (Game_MyCtrl.myy - eny > 64f)
			{
				encvy = 2f;
			}
			break;
		case 1:
			ena[2] -= 1f;
			// Steering runs while the countdown is between 180 and 1, so a larger start value
			// waits first. Each tick adds 0.25 toward the player on each axis, capped at ±6
			// horizontally and ±1 vertically; e.g. encvx 5.9 heading toward the player becomes
			// min(6.15, 6) = 6.
			if (ena[2] <= 180f && ena[2] > 0f)
			{
				if (ena[2] == 180f)
				{
					soundM.sePlay(28, 0.75f);
				}
				encvx = Mathf.Min(Mathf.Max(-6f, encvx + Mathf.Sign(Game_MyCtrl.myx - enx) * 0.25f), 6f);
				encvy = Mathf.Min(Mathf.Max(-1f, encvy + Mathf.Sign(Game_MyCtrl.myy - eny) * 0.25f), 1f);
			}
			else if (ena[2] == 0f)
			{
				// On expiry the enemy returns to state 0 with a 2-per-tick vertical drift toward
				// the player, clears eng, and gives enBC a 14 by 22 box at zero offset.
				ena[1] = 0f;
				ena[2] = 0f;
				if (eny <= Game_MyCtrl.myy)
				{
					encvy = 2f;
				}
				else
				{
					encvy = -2f;
				}
				encvx = 0f;
				eng = false;
				px = 0;
				py = 0;
				w = 14;
				h = 22;
				enBC.offset = new Vector2(px, py);
				enBC.size = new Vector2(w, h);
			}
			break;
		}
		// Position is integrated directly, with none of the gravity and SpHitBG steps that other
		// routines use.
		envx += encvx;
		envy += encvy;
		enx += envx;
		eny += envy;
	}

	/// <summary>
	/// Ground walker under gravity: state 0 walks at 1 per tick until the player is within 40 units
	/// horizontally, state 1 stands and fires once, and state 2 is a dash at 4 per tick.
	/// </summary>
	private void SaitamaL()
	{
		if (ent == 0)
		{
			enlife = 4f;
			if (enx <= Game_MyCtrl.myx)
			{
				encvx = 1f;
				encvy = 0f;
			}
			else
			{
				encvx = -1f;
				encvy = 0f;
			}
			ena[1] = 0f;
			ena[2] = 0f;
		}
		envx = 0f;
		envy = 0f;
		switch ((int)ena[1])
		{
		case 0:
			// The 32-tick walk cycle plays frames 1, 2, 3, 2, each for eight ticks.
			anit = (anit + 1) % 32;
			if (anit < 8)
			{
				anic = 1;
			}
			else if (anit < 16)
			{
				anic = 2;
			}
			else if (anit < 24)
			{
				anic = 3;
			}
			else
			{
				anic = 2;
			}
			enSR.sprite = SaitamaL_Chr[anic];
			if (0f <= encvx)
			{
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
		case 1:
			// The sprite is chosen before the countdown drops, so from 60 frame 4 covers 60 to 57,
			// frame 5 covers 56 to 53, frame 6 covers 52 to 49, and frame 0 holds until the state
			// ends.
			if (ena[2] > 56f)
			{
				anic = 4;
			}
			else if (ena[2] > 52f)
			{
				anic = 5;
			}
			else if (ena[2] > 48f)
			{
				anic = 6;
			}
			else
			{
				anic = 0;
			}
			enSR.sprite = SaitamaL_Chr[anic];
			if (enx <= Game_MyCtrl.myx)
			{
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
		case 2:
			anit = (anit + 1) % 8;
			anic = Mathf.FloorToInt(anit / 2) + 7;
			enSR.sprite = SaitamaL_Chr[anic];
			// With no horizontal speed the sprite faces the player; otherwise it faces its
			// direction of travel.
			if (encvx == 0f)
			{
				if (enx <= Game_MyCtrl.myx)
				{
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else
				{
					enSR.flipX = true;
					enSR.flipY = false;
				}
			}
			else if (0f < encvx)
			{
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
		}
		if (endie)
		{
			return;
		}
		switch ((int)ena[1])
		{
		case 0:
			if (Mathf.Abs(Game_MyCtrl.myx - enx) < 40f)
			{
				ena[1] = 1f;
				ena[2] = 60f;
				encvx = 0f;
				encvy = 0f;
			}
			break;
		case 1:
			ena[2] -= 1f;
			// The shot spawns 22 units out on the player's side, with the sixth argument 0 when
			// the player is to the right or level and 1 otherwise.
			if (ena[2] == 52f)
			{
				soundM.sePlay(10, 0.75f);
				if (enx <= Game_MyCtrl.myx)
				{
					enpEB.EnemyBorn(-1, 65, enx + 22f, eny, false, 0f, 0f);
				}
				else
				{
					enpEB.EnemyBorn(-1, 65, enx - 22f, eny, false, 1f, 0f);
				}
			}
			else if (ena[2] == 0f)
			{
				ena[1] = 0f;
				ena[2] = 0f;
				encvx = Mathf.Sign(Game_MyCtrl.myx - enx) * 1f;
				encvy = 0f;
			}
			break;
		case 2:
			ena[2] -= 1f;
			// The dash starts as the countdown passes 180, at speed 4 toward the player. At 0 the
			// enemy goes back to walking and eng is cleared.
			if (ena[2] == 180f)
			{
				soundM.sePlay(28, 0.75f);
				encvx = Mathf.Sign(Game_MyCtrl.myx - enx) * 4f;
				encvy = 0f;
			}
			else if (ena[2] == 0f)
			{
				ena[1] = 0f;
				ena[2] = 0f;
				encvx = Mathf.Sign(Game_MyCtrl.myx - enx) * 1f;
				encvy = 0f;
				eng = false;
			}
			break;
		}
		// Gravity of 0.25 per tick, clamped at -6.5 so a long fall stops accelerating.
		encvy -= 0.25f;
		if (encvy < -6.5f)
		{
			encvy = -6.5f;
		}
		envx += encvx;
		envy += encvy;
		// SpHitBG takes the kind number enn, position, box offset and size, and both velocities.
		// Its x and y become the position and its z and w the carried velocity, so every encvy ==
		// 0 test in the states reads the w written here.
		shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
		enx = shb.x;
		eny = shb.y;
		encvx = shb.z;
		encvy = shb.w;
	}

	/// <summary>
	/// Hopper cycling states 0 to 3: 0 and 2 are 5-tick waits, 1 and 3 are hops with upward speed
	/// 3.625. On landing, a player within 96 units horizontally triggers the 30-tick attack state
	/// 4.
	/// </summary>
	private void Imano()
	{
		if (ent == 0)
		{
			enlife = 5f;
			if (enx <= Game_MyCtrl.myx)
			{
				encvx = 1f;
				encvy = 0f;
			}
			else
			{
				encvx = -1f;
				encvy = 0f;
			}
			ena[1] = 0f;
			ena[2] = 5f;
		}
		envx = 0f;
		envy = 0f;
		switch ((int)ena[1])
		{
		case 0:
		case 2:
			anic = 1;
			enSR.sprite = Imano_Chr[anic];
			if (0f <= encvx)
			{
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
		case 1:
		case 3:
			// Maps state 1 to frame 0 and state 3 to frame 2.
			anic = (int)ena[1] - 1;
			enSR.sprite = Imano_Chr[anic];
			if (0f <= encvx)
			{
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
		case 4:
			if (ena[2] > 20f)
			{
				anic = 3;
			}
			else if (ena[2] > 10f)
			{
				anic = 4;
			}
			else
			{
				anic = 5;
			}
			enSR.sprite = Imano_Chr[anic];
			if (enx <= Game_MyCtrl.myx)
			{
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
		}
		if (endie)
		{
			return;
		}
		switch ((int)ena[1])
		{
		case 0:
		case 2:
			ena[2] -= 1f;
			if (ena[2] == 0f)
			{
				// Modulo 4 steps 0 to 1 and 2 to 3. The countdown is left at 0 because the
				// airborne states do not use it.
				ena[1] = (ena[1] + 1f) % 4f;
				ena[2] = 0f;
				encvx = Mathf.Sign(encvx) * 1f;
				encvy = 3.625f;
			}
			break;
		case 1:
		case 3:
			// Landing means encvy is exactly 0 after SpHitBG. Because 3.625 is 14.5 gravity steps,
			// the rising speed goes from 0.125 to -0.125 and never equals 0 at the top of the hop.
			// The 0.03125 horizontal speed keeps the sign of encvx, so the sprite keeps its facing
			// while nearly still.
			if (encvy == 0f)
			{
				if (Mathf.Abs(Game_MyCtrl.myx - enx) < 96f)
				{
					ena[1] = 4f;
					ena[2] = 30f;
					encvx = Mathf.Sign(encvx) * 0.03125f;
					encvy = 0f;
				}
				else
				{
					// With the player far away, state 1 goes to 2 and 3 wraps to 0, each with a
					// 5-tick wait.
					ena[1] = (ena[1] + 1f) % 4f;
					ena[2] = 5f;
					encvx = Mathf.Sign(encvx) * 0.03125f;
					encvy = 0f;
				}
			}
			break;
		case 4:
			ena[2] -= 1f;
			// Frames run 3, 4, 5 over the 30 ticks, and the projectile spawns at 10 left, 14 units
			// toward the player and 11 up.
			if (ena[2] == 10f)
			{
				soundM.sePlay(7, 0.75f);
				if (enx <= Game_MyCtrl.myx)
				{
					enpEB.EnemyBorn(-1, 72, enx + 14f, eny + 11f, false, 0f, 0f);
				}
				else
				{
					enpEB.EnemyBorn(-1, 72, enx - 14f, eny + 11f, false, 1f, 0f);
				}
			}
			// After an attack the enemy always restarts at state 1 with a hop toward the player.
			if (ena[2] == 0f)
			{
				ena[1] = 1f;
				ena[2] = 0f;
				encvx = Mathf.Sign(Game_MyCtrl.myx - enx) * 1f;
				encvy = 3.625f;
			}
			break;
		}
		encvy -= 0.25f;
		if (encvy < -6.5f)
		{
			encvy = -6.5f;
		}
		envx += encvx;
		envy += encvy;
		shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
		enx = shb.x;
		eny = shb.y;
		encvx = shb.z;
		encvy = shb.w;
	}

	/// <summary>
	/// Circles a centre 32 units below its spawn point at 4 degrees per tick. Because sine is
	/// negated, the path runs clockwise for kind 13 and counter-clockwise for every other kind.
	/// </summary>
	private void SaitamaS()
	{
		if (ent == 0)
		{
			encvx = 0f;
			encvy = 0f;
			// ena[0] and ena[1] hold the centre and ena[2] the angle. At 270 degrees cos is 0 and
			// sin is -1, so the first point is the centre plus 32 in y, which is the spawn
			// position.
			ena[0] = enx;
			ena[1] = eny - 32f;
			ena[2] = 270f;
		}
		envx = 0f;
		envy = 0f;
		anit = (anit + 1) % 10;
		anic = Mathf.FloorToInt(anit / 5);
		enSR.sprite = SaitamaS_Chr[anic];
		enSR.flipX = false;
		enSR.flipY = false;
		if (!endie)
		{
			if (enn == 13)
			{
				ena[2] += 4f;
			}
			else
			{
				ena[2] -= 4f;
			}
			// Keeps the angle in the range 0 to 360; a 4-degree step can cross either end only
			// once per tick.
			if (ena[2] < 0f)
			{
				ena[2] += 360f;
			}
			if (ena[2] >= 360f)
			{
				ena[2] -= 360f;
			}
			float nx = ena[0] + Mathf.Cos(ena[2] * Mathf.Deg2Rad) * 32f;
			float ny = ena[1] + Mathf.Sin(ena[2] * Mathf.Deg2Rad) * -32f;
			// Velocity is derived from the position change, so encvx/encvy and envx/envy hold this
			// tick's actual movement.
			encvx = nx - enx;
			encvy = ny - eny;
			envx = encvx;
			envy = encvy;
			enx = nx;
			eny = ny;
		}
	}

	/// <summary>
	/// States 0 and 2 stand and may shoot; states 1 and 3 move vertically at ±3.75 with no gravity
	/// until SpHitBG leaves encvy at 0.
	/// </summary>
	private void Minus()
	{
		if (ent == 0)
		{
			enlife = 3f;
			encvx = 0f;
			encvy = 0f;
			ena[1] = 0f;
			ena[2] = 45f;
		}
		envx = 0f;
		envy = 0f;
		float rnd;
		switch ((int)ena[1])
		{
		// State 0 uses frames 2, 3, 4 and rests on 0, while state 2 uses the matching set 5, 6, 7
		// and rests on 5.
		case 0:
			if (ena[2] > 20f)
			{
				anic = 2;
			}
			else if (ena[2] > 10f)
			{
				anic = 3;
			}
			else if (ena[2] > 0f)
			{
				anic = 4;
			}
			else
			{
				anic = 0;
			}
			break;
		case 2:
			if (ena[2] > 20f)
			{
				anic = 5;
			}
			else if (ena[2] > 10f)
			{
				anic = 6;
			}
			else if (ena[2] > 0f)
			{
				anic = 7;
			}
			else
			{
				anic = 5;
			}
			break;
		case 1:
		case 3:
			anic = 1;
			break;
		}
		enSR.sprite = Minus_Chr[anic];
		if (enx <= Game_MyCtrl.myx)
		{
			enSR.flipX = false;
			enSR.flipY = false;
		}
		else
		{
			enSR.flipX = true;
			enSR.flipY = false;
		}
		if (endie)
		{
			return;
		}
		switch ((int)ena[1])
		{
		case 0:
		case 2:
			if (ena[2] == 0f)
			{
				// One roll per idle tick at countdown 0: below 0.05 (5%) starts a 30-tick shot,
				// 0.05 to 0.08 (3%) moves to the next state, up from 0 or down from 2, and
				// otherwise nothing changes.
				rnd = UnityEngine.Random.value;
				if (rnd < 0.05f)
				{
					ena[2] = 30f;
				}
				else if (rnd < 0.08)
				{
					ena[1] = (ena[1] + 1f) % 4f;
					ena[2] = 0f;
					encvx = 0f;
					if (ena[1] == 1f)
					{
						soundM.sePlay(5, 0.75f);
						encvy = 3.75f;
					}
					else
					{
						soundM.sePlay(29, 0.75f);
						encvy = -3.75f;
					}
				}
			}
			else
			{
				ena[2] -= 1f;
				// The shot spawns as the countdown passes 10, 10 units toward the player and 4
				// down.
				if (ena[2] == 10f)
				{
					soundM.sePlay(7, 0.75f);
					if (enx <= Game_MyCtrl.myx)
					{
						enpEB.EnemyBorn(-1, 73, enx + 10f, eny - 4f, false, 0f, 0f);
					}
					else
					{
						enpEB.EnemyBorn(-1, 73, enx - 10f, eny - 4f, false, 1f, 0f);
					}
				}
			}
			break;
		case 1:
		case 3:
			// On arrival state 1 becomes 2 and 3 wraps to 0. The countdown is 0, so the random
			// roll resumes on the next tick.
			if (encvy == 0f)
			{
				soundM.sePlay(6, 0.75f);
				ena[1] = (ena[1] + 1f) % 4f;
				ena[2] = 0f;
				encvx = 0f;
			}
			break;
		}
		envx += encvx;
		envy += encvy;
		shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
		enx = shb.x;
		eny = shb.y;
		encvx = shb.z;
		encvy = shb.w;
	}

	/// <summary>
	/// Waits 5 ticks, then jumps toward the player at 1 per tick horizontally with upward speed
	/// 4.625, and waits again after landing.
	/// </summary>
	private void JienJ()
	{
		if (ent == 0)
		{
			enlife = 1.5f;
			if (enx <= Game_MyCtrl.myx)
			{
				encvx = 1f;
				encvy = 0f;
			}
			else
			{
				encvx = -1f;
				encvy = 0f;
			}
			ena[1] = 0f;
			ena[2] = 5f;
		}
		envx = 0f;
		envy = 0f;
		switch ((int)ena[1])
		{
		case 0:
			anic = 0;
			enSR.sprite = JienJ_Chr[anic];
			if (enx <= Game_MyCtrl.myx)
			{
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
		case 1:
			anic = 1;
			enSR.sprite = JienJ_Chr[anic];
			if (0f <= encvx)
			{
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
		}
		if (endie)
		{
			return;
		}
		switch ((int)ena[1])
		{
		case 0:
			ena[2] -= 1f;
			if (ena[2] == 0f)
			{
				ena[1] = 1f;
				ena[2] = 0f;
				encvx = Mathf.Sign(Game_MyCtrl.myx - enx) * 1f;
				encvy = 4.625f;
			}
			break;
		case 1:
			// 4.625 is 18.5 gravity steps, so at the top of the jump encvy passes from 0.125 to
			// -0.125 and this test only succeeds once SpHitBG writes 0.
			if (encvy == 0f)
			{
				ena[1] = 0f;
				ena[2] = 5f;
				encvx = 0f;
				encvy = 0f;
			}
			break;
		}
		encvy -= 0.25f;
		if (encvy < -6.5f)
		{
			encvy = -6.5f;
		}
		envx += encvx;
		envy += encvy;
		shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
		enx = shb.x;
		eny = shb.y;
		encvx = shb.z;
		encvy = shb.w;
	}

	/// <summary>
	/// Hops straight up with speed 4.625. Landing within 48 units of the player horizontally starts
	/// a 75-tick attack; otherwise it waits 5 ticks and hops again.
	/// </summary>
	private void CPoppo()
	{
		if (ent == 0)
		{
			enlife = 1.5f;
			encvx = 0f;
			encvy = 0f;
			ena[1] = 0f;
			ena[2] = 5f;
		}
		envx = 0f;
		envy = 0f;
		switch ((int)ena[1])
		{
		case 0:
			anic = 0;
			break;
		case 1:
			anic = 1;
			break;
		case 2:
			// Above 15 the sprite alternates frames 2 and 3 every two ticks; from 15 down frame 2
			// holds.
			if (ena[2] > 15f)
			{
				anit = (anit + 1) % 4;
				anic = Mathf.FloorToInt(anit / 2) + 2;
			}
			else
			{
				anic = 2;
			}
			break;
		}
		enSR.sprite = CPoppo_Chr[anic];
		if (enx <= Game_MyCtrl.myx)
		{
			enSR.flipX = false;
			enSR.flipY = false;
		}
		else
		{
			enSR.flipX = true;
			enSR.flipY = false;
		}
		if (endie)
		{
			return;
		}
		switch ((int)ena[1])
		{
		case 0:
			ena[2] -= 1f;
			if (ena[2] == 0f)
			{
				ena[1] = 1f;
				ena[2] = 0f;
				encvx = 0f;
				encvy = 4.625f;
			}
			break;
		case 1:
			if (encvy == 0f)
			{
				if (Mathf.Abs(Game_MyCtrl.myx - enx) < 48f)
				{
					soundM.sePlay(26, 0.75f);
					ena[1] = 2f;
					ena[2] = 75f;
					encvx = 0f;
					encvy = 0f;
					// enhitt[0] and eng are raised for the wind-up and set back to 1 and false
					// when the ring fires.
					enhitt[0] = 3;
					eng = true;
				}
				else
				{
					ena[1] = 0f;
					ena[2] = 5f;
					encvx = 0f;
					encvy = 0f;
				}
			}
			break;
		case 2:
		{
			ena[2] -= 1f;
			if (ena[2] == 15f)
			{
				soundM.sePlay(30, 0.75f);
				// Eight spawns with values 361 to 676 in steps of 45, all at the enemy's position.
				for (int i = 0; i < 8; i++)
				{
					enpEB.EnemyBorn(-1, 75, enx, eny, false, 361 + i * 45, 0f);
				}
				enhitt[0] = 1;
				eng = false;
			}
			// The attack ends in another hop rather than a wait, so while the player stays within
			// 48 units each landing starts a new attack.
			if (ena[2] == 0f)
			{
				ena[1] = 1f;
				ena[2] = 0f;
				encvx = 0f;
				encvy = 4.625f;
			}
			break;
		}
		}
		encvy -= 0.25f;
		if (encvy < -6.5f)
		{
			encvy = -6.5f;
		}
		envx += encvx;
		envy += encvy;
		shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
		enx = shb.x;
		eny = shb.y;
		encvx = shb.z;
		encvy = shb.w;
	}

	/// <summary>
	/// Rises at 1.5 per tick until SpHitBG leaves encvy at 0, drops at -4.5, spawns two objects
	/// with side values 0 and 1 on landing, waits 30 ticks and rises again. No gravity applies, so
	/// both speeds stay constant, and the sprite is only set when ent is 0.
	/// </summary>
	private void Collins()
	{
		if (ent == 0)
		{
			encvx = 0f;
			encvy = 1.5f;
			ena[1] = 0f;
			ena[2] = 0f;
			enSR.sprite = Collins_Chr[0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0f;
		envy = 0f;
		if (!endie)
		{
			switch ((int)ena[1])
			{
			case 0:
				if (encvy == 0f)
				{
					ena[1] = 1f;
					ena[2] = 0f;
					encvx = 0f;
					encvy = -4.5f;
					// enhitt[0] is 6 during the drop and is set back to 1 on landing.
					enhitt[0] = 6;
				}
				break;
			case 1:
			{
				if (encvy != 0f)
				{
					break;
				}
				soundM.sePlay(13, 0.75f);
				enpEB.EnemyBorn(-1, 76, enx, eny - 4f, false, 0f, 0f);
				enpEB.EnemyBorn(-1, 76, enx, eny - 4f, false, 1f, 0f);
				ena[1] = 2f;
				ena[2] = 30f;
				encvx = 0f;
				encvy = 0f;
				enhitt[0] = 1;
				break;
			}
			case 2:
				ena[2] -= 1f;
				if (ena[2] == 0f)
				{
					ena[1] = 0f;
					ena[2] = 0f;
					encvx = 0f;
					encvy = 1.5f;
				}
				break;
			}
			envx += encvx;
			envy += encvy;
			shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}

	/// <summary>
	/// Alternates hidden and shown. State 0 disables the renderer and counts down, 30 when ent is 0
	/// and 205 afterwards; state 1 shows for 84 ticks and fires once at 56 left. eng is true
	/// exactly while hidden.
	/// </summary>
	private void Kunoichi()
	{
		if (ent == 0)
		{
			enlife = 3f;
			encvx = 0f;
			encvy = 0f;
			ena[1] = 0f;
			ena[2] = 30f;
			eng = true;
		}
		envx = 0f;
		envy = 0f;
		switch ((int)ena[1])
		{
		case 0:
			enSR.enabled = false;
			break;
		case 1:
			// Frames mirror across the 84 ticks: frame 0 for the first and last seven, frame 1
			// next to them, then 3, 4 and 5 on the way in and 2 through the middle (48 down to
			// 15).
			if (ena[2] > 77f || ena[2] <= 7f)
			{
				anic = 0;
			}
			else if (ena[2] > 70f || ena[2] <= 14f)
			{
				anic = 1;
			}
			else if (ena[2] > 63f)
			{
				anic = 3;
			}
			else if (ena[2] > 56f)
			{
				anic = 4;
			}
			else if (ena[2] > 48f)
			{
				anic = 5;
			}
			else
			{
				anic = 2;
			}
			enSR.enabled = true;
			enSR.sprite = Kunoichi_Chr[anic];
			enSR.flipX = false;
			enSR.flipY = false;
			break;
		}
		if (endie)
		{
			return;
		}
		switch ((int)ena[1])
		{
		case 0:
			ena[2] -= 1f;
			if (ena[2] == 0f)
			{
				ena[1] = 1f;
				ena[2] = 84f;
				eng = false;
			}
			break;
		case 1:
			ena[2] -= 1f;
			if (ena[2] == 56f)
			{
				soundM.sePlay(7, 0.75f);
				enpEB.EnemyBorn(-1, 74, enx, eny - 4f, false, 0f, 0f);
			}
			else if (ena[2] == 0f)
			{
				ena[1] = 0f;
				ena[2] = 205f;
				eng = true;
			}
			break;
		}
		// encvx and encvy stay 0 in this routine, so the position never changes.
		envx += encvx;
		envy += encvy;
		enx += envx;
		eny += envy;
	}

	/// <summary>
	/// Walks at 1.25 under gravity through SpHitBG until the player is near, then flies in a
	/// straight line at speed 3.75 toward a point 4 units below the player, with no gravity or
	/// SpHitBG for as long as it stays in that state.
	/// </summary>
	private void EPlantman()
	{
		if (ent == 0)
		{
			enlife = 0.75f;
			if (enx <= Game_MyCtrl.myx)
			{
				encvx = 1.25f;
				encvy = 0f;
			}
			else
			{
				encvx = -1.25f;
				encvy = 0f;
			}
			ena[1] = 0f;
			eng = false;
		}
		envx = 0f;
		envy = 0f;
		float rad;
		switch ((int)ena[1])
		{
		case 0:
			anit = (anit + 1) % 30;
			if (anit < 15)
			{
				anic = 0;
			}
			else
			{
				anic = 1;
			}
			break;
		case 1:
			anic = 2;
			break;
		}
		enSR.sprite = EPlantman_Chr[anic];
		if (0f <= encvx)
		{
			enSR.flipX = false;
			enSR.flipY = false;
		}
		else
		{
			enSR.flipX = true;
			enSR.flipY = false;
		}
		if (endie)
		{
			return;
		}
		switch ((int)ena[1])
		{
		case 0:
			encvy -= 0.25f;
			if (encvy < -6.5f)
			{
				encvy = -6.5f;
			}
			envx += encvx;
			envy += encvy;
			shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
			// The nearness test is a square, not a circle: offsets of 70 on both axes qualify
			// although the distance is about 99.
			if (Mathf.Abs(Game_MyCtrl.myy - 4f - eny) < 80f && Mathf.Abs(Game_MyCtrl.myx - enx) < 80f)
			{
				soundM.sePlay(28, 0.75f);
				ena[1] = 1f;
				// Atan2 of the offsets gives the aim angle; e.g. a target straight to the right
				// gives a velocity of (3.75, 0).
				rad = Mathf.Atan2(Game_MyCtrl.myy - 4f - eny, Game_MyCtrl.myx - enx);
				encvx = Mathf.Cos(rad) * 3.75f;
				encvy = Mathf.Sin(rad) * 3.75f;
				eng = true;
			}
			// State 0 has already moved this tick, so only state 1 reaches the direct integration
			// below.
			return;
		case 1:
			break;
		default:
			return;
		}
		envx += encvx;
		envy += encvy;
		enx += envx;
		eny += envy;
	}

	/// <summary>
	/// Stationary shooter under gravity: frame 0 shows until 15 ticks remain, three objects with
	/// values 1, 5 and 8 spawn at 15, and at 0 a new period is drawn.
	/// </summary>
	private void Asosan()
	{
		if (ent == 0)
		{
			enlife = 3.25f;
			encvx = 0f;
			encvy = 0f;
			ena[1] = 0f;
			ena[2] = 35f;
		}
		envx = 0f;
		envy = 0f;
		if (ena[2] > 15f)
		{
			anic = 0;
		}
		else
		{
			anic = 1;
		}
		enSR.sprite = Asosan_Chr[anic];
		enSR.flipX = false;
		enSR.flipY = false;
		if (!endie)
		{
			ena[2] -= 1f;
			if (ena[2] == 15f)
			{
				soundM.sePlay(13, 0.5f);
				enpEB.EnemyBorn(-1, 77, enx, eny, false, 1f, 0f);
				enpEB.EnemyBorn(-1, 77, enx, eny, false, 5f, 0f);
				enpEB.EnemyBorn(-1, 77, enx, eny, false, 8f, 0f);
			}
			else if (ena[2] == 0f)
			{
				// Integer Random.Range(0, 10) returns 0 to 9, so the next period is 75 to 129
				// ticks in steps of 6, and the next volley comes 60 to 114 ticks later.
				ena[2] = UnityEngine.Random.Range(0, 10) * 6f + 75f;
			}
			encvy -= 0.25f;
			if (encvy < -6.5f)
			{
				encvy = -6.5f;
			}
			envx += encvx;
			envy += encvy;
			shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}

	/// <summary>
	/// Floats without SpHitBG. Vertical speed starts at -0.375 and changes by 1/128 per tick,
	/// rising for 96 ticks and then falling for 96. Each phase sweeps it from -0.375 to +0.375 and
	/// back, moving +0.375 and then -0.375, so the enemy bobs about a fixed height.
	/// </summary>
	private void Hossyu()
	{
		if (ent == 0)
		{
			enlife = 8f;
			encvx = 0f;
			encvy = -0.375f;
			ena[1] = 0f;
			ena[2] = 96f;
			enSR.sprite = Hossyu_Chr[0];
		}
		envx = 0f;
		envy = 0f;
		if (enx <= Game_MyCtrl.myx)
		{
			enSR.flipX = false;
			enSR.flipY = false;
		}
		else
		{
			enSR.flipX = true;
			enSR.flipY = false;
		}
		if (!endie)
		{
			ena[2] -= 1f;
			if (ena[1] == 0f)
			{
				encvy += 0.0078125f;
				if (ena[2] == 0f)
				{
					ena[1] = 1f;
					ena[2] = 96f;
				}
			}
			else if (ena[1] == 1f)
			{
				encvy -= 0.0078125f;
				if (ena[2] == 0f)
				{
					ena[1] = 0f;
					ena[2] = 96f;
				}
			}
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}

	/// <summary>
	/// Walks at 1.25, and when the countdown (45 when ent is 0) runs out it stops for 69 ticks,
	/// fires once, then walks toward the player again.
	/// </summary>
	private void Kawaisosu()
	{
		if (ent == 0)
		{
			enlife = 4.75f;
			if (enx <= Game_MyCtrl.myx)
			{
				encvx = 1.25f;
				encvy = 0f;
			}
			else
			{
				encvx = -1.25f;
				encvy = 0f;
			}
			ena[1] = 0f;
			ena[2] = 45f;
		}
		envx = 0f;
		envy = 0f;
		switch ((int)ena[1])
		{
		case 0:
			anit = (anit + 1) % 30;
			anic = Mathf.FloorToInt(anit / 15);
			enSR.sprite = Kawaisosu_Chr[anic];
			if (0f <= encvx)
			{
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
		case 1:
			if (ena[2] > 52f)
			{
				anic = 2;
			}
			else if (ena[2] > 45f)
			{
				anic = 3;
			}
			else
			{
				anic = 0;
			}
			enSR.sprite = Kawaisosu_Chr[anic];
			if (enx <= Game_MyCtrl.myx)
			{
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
		}
		if (endie)
		{
			return;
		}
		// The countdown drops before the state switch here, for both states.
		ena[2] -= 1f;
		switch ((int)ena[1])
		{
		case 0:
			if (ena[2] == 0f)
			{
				ena[1] = 1f;
				ena[2] = 69f;
				encvx = 0f;
				encvy = 0f;
			}
			break;
		case 1:
		{
			// Frame 2 shows from 69 down to 53, frame 3 from the shot at 52 down to 46, then frame
			// 0.
			if (ena[2] == 52f)
			{
				soundM.sePlay(31, 0.75f);
				if (enx <= Game_MyCtrl.myx)
				{
					// Both sides pass 721; only the 12-unit offset depends on where the player is.
					enpEB.EnemyBorn(-1, 78, enx + 12f, eny, false, 721f, 0f);
				}
				else
				{
					enpEB.EnemyBorn(-1, 78, enx - 12f, eny, false, 721f, 0f);
				}
			}
			else if (ena[2] == 0f)
			{
				ena[1] = 0f;
				ena[2] = UnityEngine.Random.Range(0, 10) * 6f + 75f;
				encvx = Mathf.Sign(Game_MyCtrl.myx - enx) * 1.25f;
				encvy = 0f;
			}
			break;
		}
		}
		encvy -= 0.25f;
		if (encvy < -6.5f)
		{
			encvy = -6.5f;
		}
		envx += encvx;
		envy += encvy;
		shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
		enx = shb.x;
		eny = shb.y;
		encvx = shb.z;
		encvy = shb.w;
	}

	/// <summary>
	/// Stays in place. ena[0] sets the direction: 0 and 1 are vertical, with 1 flipped in y, and 2
	/// and 3 are horizontal, with 3 flipped in x. After an idle countdown it runs a 180-tick burst
	/// that scales the transform up, holds and scales it down along that axis.
	/// </summary>
	private void Burner0()
	{
		if (ent == 0)
		{
			encvx = 0f;
			encvy = 0f;
			ena[1] = 0f;
			ena[2] = 20f;
		}
		envx = 0f;
		envy = 0f;
		// A 10-tick flicker mirrors the sprite every five ticks across the axis it does not point
		// along.
		anit = (anit + 1) % 10;
		switch ((int)ena[0])
		{
		case 0:
			enSR.sprite = Burner_Chr[0];
			if (anit < 5)
			{
				enSR.flipX = false;
			}
			else
			{
				enSR.flipX = true;
			}
			enSR.flipY = false;
			break;
		case 1:
			enSR.sprite = Burner_Chr[0];
			if (anit < 5)
			{
				enSR.flipX = false;
			}
			else
			{
				enSR.flipX = true;
			}
			enSR.flipY = true;
			break;
		case 2:
			enSR.sprite = Burner_Chr[1];
			if (anit < 5)
			{
				enSR.flipY = false;
			}
			else
			{
				enSR.flipY = true;
			}
			enSR.flipX = false;
			break;
		case 3:
			enSR.sprite = Burner_Chr[1];
			if (anit < 5)
			{
				enSR.flipY = false;
			}
			else
			{
				enSR.flipY = true;
			}
			enSR.flipX = true;
			break;
		}
		if (endie)
		{
			return;
		}
		ena[2] -= 1f;
		switch ((int)ena[1])
		{
		case 0:
			if (ena[2] == 0f)
			{
				ena[1] = 1f;
				ena[2] = 180f;
			}
			return;
		case 1:
			break;
		default:
			return;
		}
		// Directions 0 and 1 scale y and directions 2 and 3 scale x, while the other axis stays at
		// 0.01.
		if (ena[0] < 2f)
		{
			if (ena[2] > 174f)
			{
				// The ramp-up over 179 to 175 is (180 - t) * 0.02 / 5, so 0.004 at 179 and 0.02,
				// the held value, at 175.
				base.transform.localScale = new Vector3(0.01f, -(ena[2] - 180f) * 0.02f / 5f, 1f);
			}
			else if (ena[2] > 5f)
			{
				base.transform.localScale = new Vector3(0.01f, 0.02f, 1f);
			}
			else if (ena[2] > 0f)
			{
				// The ramp-down over 5 to 1 is (t - 1) * 0.02 / 5, so 0.016 at 5 and 0 at 1.
				base.transform.localScale = new Vector3(0.01f, (ena[2] - 1f) * 0.02f / 5f, 1f);
			}
			else if (ena[2] == 0f)
			{
				ena[1] = 0f;
				// Idle gap of 40 to 115 ticks in steps of 5; the scale stays at the 0 set on the
				// last tick of the burst.
				ena[2] = UnityEngine.Random.Range(0, 16) * 5f + 40f;
			}
		}
		else if (ena[2] > 174f)
		{
			base.transform.localScale = new Vector3(-(ena[2] - 180f) * 0.02f / 5f, 0.01f, 1f);
		}
		else if (ena[2] > 5f)
		{
			base.transform.localScale = new Vector3(0.02f, 0.01f, 1f);
		}
		else if (ena[2] > 0f)
		{
			base.transform.localScale = new Vector3((ena[2] - 1f) * 0.02f / 5f, 0.01f, 1f);
		}
		else if (ena[2] == 0f)
		{
			ena[1] = 0f;
			ena[2] = UnityEngine.Random.Range(0, 16) * 5f + 40f;
		}
	}
}
