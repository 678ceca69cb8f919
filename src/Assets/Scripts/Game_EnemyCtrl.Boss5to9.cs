/*
 * Per-frame behaviour routines for five bosses, each a method on the partial enemy controller. On
 * its first tick (ent==0) each routine sets the life total, registers with bgWJ.OnBoss and resets
 * its state machine. ena[1] holds the state number and ena[2] a countdown or repeat count.
 * encvx/encvy carry velocity across frames, while envx/envy are cleared each frame and rebuilt
 * from it. Living Boss6, Boss8 and Boss9 move through Game_SpHitBG, whose result gives the new
 * position (x,y) and velocity (z,w); dead bosses fall and spin without collision. Boss7 never
 * moves and takes its life from sibling type-87 enemies.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Game_EnemyCtrl : MonoBehaviour
{
	/// <summary>
	/// Floats with no collision and no gravity. State 0 waits on ena[2], then rolls one of three
	/// sweeps that each go 270 units left, pause 60 frames and come back the same distance. For
	/// example, state 1 moves at -1.5 for 180 frames, stops at 240, and returns at +1.5 from 180
	/// down to 0.
	/// </summary>
	void Boss5()
	{
		if(ent==0)
		{
			enlife=26f;
			bgWJ.OnBoss(4,gameObject,26f);
			encvx=encvy=0f;
			ena[1]=0f;
			ena[2]=30f;
			enpEB.EnemyBorn(-1,84,enx-7f,eny-20f,false,0f,0f,gameObject);
			enSR.sortingOrder=199;
			enSR.flipX=enSR.flipY=false;
		}
		envx=envy=0f;
		// Sprite 0 while alive, 1 once endie is set.
		anic=(endie ? 1 : 0);
		enSR.sprite=Boss5_Chr[anic];
		if(endie==false)
		{
			// The countdown runs before the state check, so a state's changes happen on the frame
			// ena[2] reaches each listed value.
			ena[2]--;
			switch((int)ena[1])
			{
				case 0:
					if(ena[2]==0f)
					{
						float roll=Random.value;
						// Thresholds give 30% slow, 30% medium and 40% fast sweeps; all three
						// cover the same distance.
						switch(roll<0.3f ? 0 : roll<0.6f ? 1 : 2)
						{
							case 0:
								ena[1]=1f;
								ena[2]=420f;
								encvx=-1.5f;
								encvy=0f;
								break;
							case 1:
								ena[1]=2f;
								ena[2]=330f;
								encvx=-2f;
								encvy=0f;
								break;
							default:
								ena[1]=3f;
								ena[2]=240f;
								encvx=-3f;
								encvy=0f;
								break;
						}
					}
					break;
				case 1:
					switch((int)ena[2])
					{
						case 240:
							encvx=0f;
							break;
						case 180:
							encvx=1.5f;
							break;
						case 0:
							ena[1]=0f;
							// Setting 1 instead of 0 makes the next frame's decrement hit 0, so a
							// new sweep is rolled right away with no idle gap.
							ena[2]=1f;
							encvx=encvy=0f;
							break;
					}
					break;
				case 2:
					switch((int)ena[2])
					{
						case 195:
							encvx=0f;
							break;
						case 135:
							encvx=2f;
							break;
						case 0:
							ena[1]=0f;
							ena[2]=1f;
							encvx=encvy=0f;
							break;
					}
					break;
				case 3:
					switch((int)ena[2])
					{
						case 150:
							encvx=0f;
							break;
						case 90:
							encvx=3f;
							break;
						case 0:
							ena[1]=0f;
							ena[2]=1f;
							encvx=encvy=0f;
							break;
					}
					break;
			}
			// envx was cleared above, so each frame's displacement equals encvx/encvy.
			envx+=encvx;
			envy+=encvy;
			enx+=envx;
			eny+=envy;
		}else{
			// Dead: accelerates downward by 0.0625 per frame, keeping its last horizontal speed.
			encvy-=0.0625f;
			envx+=encvx;
			envy+=encvy;
			enx+=envx;
			eny+=envy;
		}
	}

	/// <summary>
	/// State 0 idles for ena[2] frames, then either dashes (1) or makes a chain of hops (2). Both
	/// lead to a shooting pause (3), which goes back to idle or to a flying homing phase (4).
	/// Sprite and facing are chosen first from the state left by the previous frame, then the logic
	/// runs.
	/// </summary>
	void Boss6()
	{
		if(ent==0)
		{
			enlife=26f;
			bgWJ.OnBoss(5,gameObject,26f);
			encvx=encvy=0f;
			ena[1]=0f;
			ena[2]=30f;
		}
		envx=envy=0f;
		if(endie==false)
		{
			switch((int)ena[1])
			{
				case 0:
					anic=0;
					enSR.sprite=Boss6_Chr[anic];
					if(enx<=Game_MyCtrl.myx)
					{
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
					break;
				case 1:
					// anit cycles 0–7, so anic steps through sprites 5–8 with each held two
					// frames.
					anit=(anit+1)%8;
					anic=Mathf.FloorToInt(anit/2)+5;
					enSR.sprite=Boss6_Chr[anic];
					if(encvx==0f)
					{
						if(enx<=Game_MyCtrl.myx)
						{
							enSR.flipX=false;
							enSR.flipY=false;
						}else{
							enSR.flipX=true;
							enSR.flipY=false;
						}
					}else{
						if(0f<encvx)
						{
							enSR.flipX=false;
							enSR.flipY=false;
						}else{
							enSR.flipX=true;
							enSR.flipY=false;
						}
					}
					break;
				case 2:
					anic=1;
					enSR.sprite=Boss6_Chr[anic];
					if(0f<=encvx)
					{
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
					break;
				case 3:
					// ena[2]/10 mod 3 cycles sprites 2,3,4 every 30 frames; for example 89→2,
					// 79→3, 69→4. This keeps it in step with the shot fired at ena[2]%30==10.
					if(Mathf.FloorToInt(ena[2]/10f)%3==2)
					{
						anic=2;
					}else if(Mathf.FloorToInt(ena[2]/10f)%3==1){
						anic=3;
					}else if(Mathf.FloorToInt(ena[2]/10f)%3==0){
						anic=4;
					}
					enSR.sprite=Boss6_Chr[anic];
					if(enx<=Game_MyCtrl.myx)
					{
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
					break;
				case 4:
					// Only frames 180..1 of state 4 use the flying animation; the 30-frame wind-up
					// and the landing use sprite 0 or 1.
					if(180f>=ena[2] && 0f<ena[2])
					{
						anit=(anit+1)%8;
						anic=Mathf.FloorToInt(anit/2)+5;
						enSR.sprite=Boss6_Chr[anic];
						if(encvx==0f)
						{
							if(enx<=Game_MyCtrl.myx)
							{
								enSR.flipX=false;
								enSR.flipY=false;
							}else{
								enSR.flipX=true;
								enSR.flipY=false;
							}
						}else{
							if(0f<encvx)
							{
								enSR.flipX=false;
								enSR.flipY=false;
							}else{
								enSR.flipX=true;
								enSR.flipY=false;
							}
						}
					}else{
						anic=(encvy==0f ? 0 : 1);
						enSR.sprite=Boss6_Chr[anic];
						if(enx<=Game_MyCtrl.myx)
						{
							enSR.flipX=false;
							enSR.flipY=false;
						}else{
							enSR.flipX=true;
							enSR.flipY=false;
						}
					}
					break;
			}
		}else{
			// The dead sprite's flipX is the reverse of the living states for the same encvx sign.
			anic=9;
			enSR.sprite=Boss6_Chr[anic];
			if(0f<=encvx)
			{
				enSR.flipX=true;
				enSR.flipY=false;
			}else{
				enSR.flipX=false;
				enSR.flipY=false;
			}
		}
		if(endie==false)
		{
			switch((int)ena[1])
			{
				case 0:
					ena[2]--;
					if(ena[2]==0f)
					{
						if(Random.value<0.5f)
						{
							soundM.sePlay(28,0.75f);
							ena[1]=1f;
							ena[2]=0f;
							if(enx<=Game_MyCtrl.myx)
							{
								encvx=4f;
							}else{
								encvx=-4f;
							}
							encvy=0f;
							// eng is raised for the dash and cleared when the dash ends; it is
							// also set during the flying phase.
							eng=true;
						}else{
							soundM.sePlay(5,0.75f);
							ena[1]=2f;
							// Number of hops, 1 to 5.
							ena[2]=Random.Range(0,5)+1;
							// Distance over 52, clamped to ±6. A 6.625 launch under the 0.25
							// gravity below stays airborne about 53 frames, so the hop lands near
							// the player; for example, 156 units away gives 3.
							encvx=Mathf.Min(Mathf.Max(-6f,(Game_MyCtrl.myx-enx)/52f),6f);
							encvy=6.625f;
						}
					}
					break;
				case 1:
					// The dash ends once the boss is more than 32 units past the player in its
					// travel direction, or its horizontal speed is zero. The pause then lasts 90,
					// 120 or 150 frames.
					if((0f<encvx && (Game_MyCtrl.myx-enx)<=-32f) || (0f>encvx && (Game_MyCtrl.myx-enx)>32f) || encvx==0f)
					{
						ena[1]=3f;
						ena[2]=(Random.Range(0,3)+3)*30;
						encvx=encvy=0f;
						eng=false;
					}
					break;
				case 2:
					// Landing is detected as exactly zero vertical speed. Each landing spends one
					// hop, and sound 5 plays only if another hop remains.
					if(encvy==0f)
					{
						ena[2]--;
						if(0f<ena[2])
						{
							soundM.sePlay(5,0.75f);
						}
						soundM.sePlay(6,0.75f);
						encvx=Mathf.Min(Mathf.Max(-6f,(Game_MyCtrl.myx-enx)/52f),6f);
						encvy=6.625f;
					}
					// On the last landing the new launch set above is discarded.
					if(ena[2]==0f)
					{
						ena[1]=3f;
						ena[2]=(Random.Range(0,3)+3)*30;
						encvx=encvy=0f;
					}
					break;
				case 3:
					ena[2]--;
					// Fires at 70, 40 and 10 for a 90-frame pause, so 3, 4 or 5 shots for the
					// three lengths. The extra 1f argument is passed only for the leftward shot.
					if(ena[2]%30f==10f)
					{
						soundM.sePlay(7,0.75f);
						if(enx<=Game_MyCtrl.myx)
						{
							enpEB.EnemyBorn(-1,72,enx+14f,eny+11f);
						}else{
							enpEB.EnemyBorn(-1,72,enx-14f,eny+11f,false,1f);
						}
					}else if(ena[2]==0f){
						if(Random.value<0.5f)
						{
							ena[1]=0f;
							ena[2]=60f;
						}else{
							ena[1]=4f;
							ena[2]=210f;
						}
						encvx=encvy=0f;
					}
					break;
				case 4:
					// The counter stops at 0 and stays there until landing. 210..181 is a grounded
					// wind-up and 180..1 is flight with gravity off.
					if(0f<ena[2])
					{
						ena[2]--;
					}
					if(180f>=ena[2] && 0f<ena[2])
					{
						if(eng==false)
						{
							eng=true;
						}
						if(ena[2]%5f==0f)
						{
							soundM.sePlay(9,0.75f);
						}
						// Steers toward the player by 0.1875 per frame, capped at 3.5
						// horizontally. Vertically it climbs while at or below height 72,
						// otherwise it tracks the player's height, capped at 1.75.
						encvx=Mathf.Min(Mathf.Max(-3.5f,encvx+Mathf.Sign(Game_MyCtrl.myx-enx)*0.1875f),3.5f);
						if(eny<=72f)
						{
							encvy=Mathf.Min(Mathf.Max(-1.75f,encvy+0.25f),1.75f);
						}else{
							encvy=Mathf.Min(Mathf.Max(-1.75f,encvy+Mathf.Sign(Game_MyCtrl.myy-eny)*0.1875f),1.75f);
						}
					}else{
						if(ena[2]==0f)
						{
							if(eng==true)
							{
								// Runs once, via eng. It snaps velocity to quarters plus 0.125
								// with at least 2.625 outward and upward. For example, encvx -3.5
								// becomes -3.625 and encvy 1.2 becomes max(1.375, 2.625)=2.625. An
								// odd multiple of 0.125 minus steps of 0.25 never reaches exactly
								// 0, so the encvy==0 check below fires only after collision stops
								// the fall.
								encvx=Mathf.Sign(encvx)*Mathf.Max(Mathf.Abs(Mathf.Round(encvx*4f)/4f+Mathf.Sign(encvx)*0.125f),2.625f);
								encvy=Mathf.Max(Mathf.Ceil(encvy*4f)/4f+0.125f,2.625f);
								eng=false;
							}
							if(encvy==0f)
							{
								soundM.sePlay(6,0.75f);
								ena[1]=0f;
								ena[2]=60f;
								encvx=encvy=0f;
							}
						}
					}
					break;
			}
			// Gravity is suspended only during the flying frames of state 4; terminal fall speed
			// is 6.625.
			if(ena[1]!=4f || 180f<ena[2] || ena[2]<=0f)
			{
				encvy-=0.25f;
				if(encvy<-6.625f)
				{
					encvy=-6.625f;
				}
			}
			envx+=encvx;
			envy+=encvy;
			shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx=shb.x;
			eny=shb.y;
			encvx=shb.z;
			encvy=shb.w;
		}else{
			// Dead: spins 12 degrees per frame against its horizontal direction and falls with
			// gravity 0.125.
			transform.Rotate(new Vector3(0f,0f,12f*-Mathf.Sign(encvx)));
			encvy-=0.125f;
			envx+=encvx;
			envy+=encvy;
			enx+=envx;
			eny+=envy;
		}
	}

	/// <summary>
	/// Stays invisible and spawns two type-87 enemies at the same point, differing only in the
	/// sixth argument. Its life is recomputed from theirs.
	/// </summary>
	void Boss7()
	{
		int i;
		if(ent==0)
		{
			enlife=30f;
			bgWJ.OnBoss(6,gameObject,30f);
			enpEB.EnemyBorn(-1,87,(Game_StageInit.fldh+2)*16,Game_StageInit.fldw/2*20,false,0f,0f,gameObject);
			enpEB.EnemyBorn(-1,87,(Game_StageInit.fldh+2)*16,Game_StageInit.fldw/2*20,false,1f,0f,gameObject);
			encvx=encvy=0f;
			ena[1]=0f;
			ena[2]=0f;
			enSR.enabled=false;
		}
		envx=envy=0f;
		// encvx is cleared at init and right after each recount, so a positive value works as a
		// one-frame request to recount.
		if(endie==false && 0f<encvx)
		{
			float _enlife=0f;
			for(i=0;i<transform.parent.transform.childCount;i++)
			{
				if(transform.parent.transform.GetChild(i).gameObject.GetComponent<Game_EnemyCtrl>().GetNum()==87)
				{
					// Negative life counts as 0, so an overkilled part cannot drag the total down
					// while others live.
					_enlife+=Mathf.Max(transform.parent.transform.GetChild(i).gameObject.GetComponent<Game_EnemyCtrl>().GetLife(),0f);
				}
			}
			enlife=_enlife;
			bgWJ.DrawGuage(2);
			encvx=0f;
			if(enlife<=0f)
			{
				endie=true;
			}
		}
	}
	
	/// <summary>
	/// State 0 fires three shots, then idles again, dashes at the player (1→4) or jumps and glides
	/// (2→3→4). State 4 waits for landing before returning to idle.
	/// </summary>
	void Boss8()
	{
		if(ent==0)
		{
			enlife=29f;
			bgWJ.OnBoss(7,gameObject,29f);
			encvx=encvy=0f;
			ena[1]=0f;
			ena[2]=129f;
		}
		envx=envy=0f;
		if(endie==false)
		{
			switch((int)ena[1])
			{
				case 0:
					// From 99 to 37 the idle animation cycles sprites 4,5,6 every 7 frames. The
					// shots at 85, 64 and 43 each fall on sprite 6; for example (85-37)/7=6 and 6
					// mod 3 is 0.
					if(99f<ena[2] || ena[2]<=36f)
					{
						anic=0;
					}else if(Mathf.FloorToInt((ena[2]-37f)/7f)%3==2){
						anic=4;
					}else if(Mathf.FloorToInt((ena[2]-37f)/7f)%3==1){
						anic=5;
					}else if(Mathf.FloorToInt((ena[2]-37f)/7f)%3==0){
						anic=6;
					}
					enSR.sprite=Boss8_Chr[anic];
					if(enx<=Game_MyCtrl.myx)
					{
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
					break;
				case 1:
				case 2:
					// Sprites 1–3 held two frames each; states 3 and 4 below hold them six frames
					// each.
					anit=(anit+1)%6;
					anic=Mathf.FloorToInt(anit/2)+1;
					enSR.sprite=Boss8_Chr[anic];
					if(ena[1]==1f)
					{
						if(0f<=encvx)
						{
							enSR.flipX=false;
							enSR.flipY=false;
						}else{
							enSR.flipX=true;
							enSR.flipY=false;
						}
					}else{
						if(enx<=Game_MyCtrl.myx)
						{
							enSR.flipX=false;
							enSR.flipY=false;
						}else{
							enSR.flipX=true;
							enSR.flipY=false;
						}
					}
					break;
				case 3:
				case 4:
					anit=(anit+1)%18;
					anic=Mathf.FloorToInt(anit/6)+1;
					enSR.sprite=Boss8_Chr[anic];
					if(ena[1]==3f)
					{
						if(0f<=encvx)
						{
							enSR.flipX=false;
							enSR.flipY=false;
						}else{
							enSR.flipX=true;
							enSR.flipY=false;
						}
					}else{
						if(enx<=Game_MyCtrl.myx)
						{
							enSR.flipX=false;
							enSR.flipY=false;
						}else{
							enSR.flipX=true;
							enSR.flipY=false;
						}
					}
					break;
			}
		}else{
			anic=7;
			enSR.sprite=Boss8_Chr[anic];
			if(0f<=encvx)
			{
				enSR.flipX=true;
				enSR.flipY=false;
			}else{
				enSR.flipX=false;
				enSR.flipY=false;
			}
		}
		if(endie==false)
		{
			switch((int)ena[1])
			{
				case 0:
					ena[2]--;
					if(ena[2]==43f || ena[2]==64f || ena[2]==85f)
					{
						soundM.sePlay(7,0.75f);
						if(enx<=Game_MyCtrl.myx)
						{
							enpEB.EnemyBorn(-1,79,enx+10f,eny-4f);
						}else{
							enpEB.EnemyBorn(-1,79,enx-10f,eny-4f,false,1f);
						}
					}else if(ena[2]==0f){
						// 20% repeat the idle. Of the rest, 75% dash and 25% jump, so 60% and 20%
						// overall.
						if(Random.value<0.2f)
						{
							ena[2]=129f;
						}else{
							if(Random.value<0.75f)
							{
								ena[1]=1f;
								// Dash length in frames is distance/4.5, at speed 4.5 toward the
								// player, so it stops about where the player stood. For example,
								// 90 units gives 20 frames. Gravity is off in state 1.
								ena[2]=Mathf.Max(Mathf.Floor(Mathf.Sqrt(Mathf.Pow(Game_MyCtrl.myy-eny,2f)+Mathf.Pow(Game_MyCtrl.myx-enx,2f))/4.5f),1f);
								float angle=Mathf.Atan2(Game_MyCtrl.myy-eny,Game_MyCtrl.myx-enx);
								encvx=Mathf.Cos(angle)*4.5f;
								encvy=Mathf.Sin(angle)*4.5f;
							}else{
								soundM.sePlay(5,0.75f);
								ena[1]=2f;
								ena[2]=0f;
								encvx=0f;
								encvy=7.125f;
							}
						}
					}
					break;
				case 1:
					ena[2]--;
					if(ena[2]==0f)
					{
						ena[1]=4f;
						ena[2]=0f;
						encvx=encvy=0f;
					}
					break;
				case 2:
					// From 7.125 the speed drops 0.25 per frame and first goes negative at -0.125,
					// which marks the top of the jump.
					if(encvy==-0.125f)
					{
						ena[1]=3f;
						ena[2]=10f;
						if(enx<=Game_MyCtrl.myx)
						{
							encvx=3f;
						}else{
							encvx=-3f;
						}
						encvy=0.25f;
					}
					break;
				case 3:
					// The first drop comes 10 frames into the glide, then one every 45 frames.
					ena[2]--;
					if(ena[2]==0f)
					{
						soundM.sePlay(7,0.75f);
						enpEB.EnemyBorn(-1,73,enx,eny-4f);
						ena[2]=45f;
					}
					if(encvy==-0.125f)
					{
						ena[1]=4f;
						ena[2]=0f;
						encvx=0f;
						encvy=0f;
					}
					break;
				case 4:
					if(encvy==0f)
					{
						soundM.sePlay(6,0.75f);
						ena[1]=0f;
						ena[2]=129f;
						encvx=encvy=0f;
					}
					break;
			}
			// Gravity is off while dashing (1) and gliding (3).
			if(ena[1]!=1f && ena[1]!=3f)
			{
				encvy-=0.25f;
				if(encvy<-6.625f)
				{
					encvy=-6.625f;
				}
			}
			envx+=encvx;
			envy+=encvy;
			shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx=shb.x;
			eny=shb.y;
			encvx=shb.z;
			encvy=shb.w;
		}else{
			transform.Rotate(new Vector3(0f,0f,12f*-Mathf.Sign(encvx)));
			encvy-=0.125f;
			envx+=encvx;
			envy+=encvy;
			enx+=envx;
			eny+=envy;
		}
	}
	
	/// <summary>
	/// State 0 waits, then state 1 makes 3–8 random-height hops toward the player. It then picks a
	/// leap-and-slam (2), a dash if within 80 units (3), a jump that fires on the way up (4) or a
	/// standing triple shot (5).
	/// </summary>
	void Boss9()
	{
		if(ent==0)
		{
			enlife=32f;
			bgWJ.OnBoss(8,gameObject,32f);
			encvx=encvy=0f;
			ena[1]=0f;
			ena[2]=30f;
		}
		envx=envy=0f;
		if(endie==false)
		{
			switch((int)ena[1])
			{
				case 0:
					anic=0;
					enSR.sprite=Boss9_Chr[anic];
					if(enx<=Game_MyCtrl.myx)
					{
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
					break;
				case 1:
					anic=3;
					enSR.sprite=Boss9_Chr[anic];
					if(0f<=encvx)
					{
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
					break;
				case 2:
					if(ena[2]==1f)
					{
						anic=3;
						enSR.sprite=Boss9_Chr[anic];
						if(0f<=encvx)
						{
							enSR.flipX=false;
							enSR.flipY=false;
						}else{
							enSR.flipX=true;
							enSR.flipY=false;
						}
					}else{
						anic=2;
						enSR.sprite=Boss9_Chr[anic];
						if(enx<=Game_MyCtrl.myx)
						{
							enSR.flipX=false;
							enSR.flipY=false;
						}else{
							enSR.flipX=true;
							enSR.flipY=false;
						}
					}
					break;
				case 3:
					anic=1;
					enSR.sprite=Boss9_Chr[anic];
					if(0f<=encvx)
					{
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
					break;
				case 4:
					if(encvy<3.125f)
					{
						anic=3;
					}else if(Mathf.FloorToInt((encvy-3.125f)*4f)%4==2){
						anic=4;
					}else if(Mathf.FloorToInt((encvy-3.125f)*4f)%4==1){
						anic=5;
					}else{
						anic=3;
					}
					enSR.sprite=Boss9_Chr[anic];
					if(0f<=encvx)
					{
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
					break;
				case 5:
					if(14f<ena[2])
					{
						anic=6;
					}else if(7f<ena[2]){
						anic=7;
					}else{
						anic=8;
					}
					enSR.sprite=Boss9_Chr[anic];
					if(enx<=Game_MyCtrl.myx)
					{
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
					break;
			}
		}else{
			anic=9;
			enSR.sprite=Boss9_Chr[anic];
			if(0f<=encvx)
			{
				enSR.flipX=true;
				enSR.flipY=false;
			}else{
				enSR.flipX=false;
				enSR.flipY=false;
			}
		}
		if(endie==false)
		{
			switch((int)ena[1])
			{
				case 0:
					ena[2]--;
					if(ena[2]==0f)
					{
						soundM.sePlay(5,0.75f);
						ena[1]=1f;
						ena[2]=Random.Range(0, 6) + 3;
						if(enx<=Game_MyCtrl.myx)
						{
							encvx=1.5f;
						}else{
							encvx=-1.5f;
						}
						// Range(12,26) yields 12..25, so launch speed is 3.125 to 6.375 in steps
						// of 0.25.
						encvy=Random.Range(12, 26) * 0.25f + 0.125f;
					}
					break;
				case 1:
					if(encvy==0f)
					{
						ena[2]--;
						if(0f<ena[2])
						{
							soundM.sePlay(5,0.75f);
						}
						soundM.sePlay(6,0.75f);
						encvx=Mathf.Sign(Game_MyCtrl.myx-enx)*1.5f;
						encvy=Random.Range(12, 26) * 0.25f + 0.125f;
					}
					if(ena[2]==0f)
					{
						if(Random.value<0.3f)
						{
							soundM.sePlay(5,0.75f);
							ena[1]=2f;
							ena[2]=1f;
							// Horizontal speed is the distance over 34 with an upper cap of 16.
							// The 8.625 launch starts the big leap.
							encvx=Mathf.Min((Game_MyCtrl.myx-enx)/34f,16f);
							encvy=8.625f;
						}else if(Mathf.Abs(Game_MyCtrl.myx-enx)<80f){
							ena[1]=3f;
							ena[2]=0f;
							encvx=Mathf.Sign(Game_MyCtrl.myx-enx)*3.5f;
							encvy=0f;
						}else if(Random.value<0.5f){
							soundM.sePlay(5,0.75f);
							ena[1]=4f;
							ena[2]=0f;
							if(enx<=Game_MyCtrl.myx)
							{
								encvx=2f;
							}else{
								encvx=-2f;
							}
							encvy=8.625f;
						}else{
							ena[1]=5f;
							ena[2]=21f;
							encvx=encvy=0f;
						}
					}
					break;
				case 2:
					if(ena[2]==1f)
					{
						// 8.625 first turns negative at -0.125, the apex; from there the boss
						// drops straight down at terminal speed.
						if(encvy==-0.125f)
						{
							ena[2]=0f;
							encvx=0f;
							encvy=-6.625f;
						}
					}else{
						// On landing after the slam, spawns two type-76 enemies that differ only
						// in the sixth argument.
						if(encvy==0f)
						{
							soundM.sePlay(13,0.75f);
							enpEB.EnemyBorn(-1,76,enx,eny-8f);
							enpEB.EnemyBorn(-1,76,enx,eny-8f,false,1f);
							ena[1]=0f;
							ena[2]=60f;
							encvx=encvy=0f;
						}
					}
					break;
				case 3:
					if((0f<encvx && (Game_MyCtrl.myx-enx)<=-80f) || (0f>encvx && (Game_MyCtrl.myx-enx)>80f) || encvx==0f)
					{
						ena[1]=0f;
						ena[2]=5f;
						encvx=encvy=0f;
					}
					break;
				case 4:
					if(encvy==0f)
					{
						soundM.sePlay(6,0.75f);
						ena[1]=0f;
						ena[2]=5f;
						encvx=encvy=0f;
					}else if(encvy==8.375f || encvy==7.375f || encvy==6.375f || encvy==5.375f || encvy==4.375f || encvy==3.375f){
						soundM.sePlay(9,0.75f);
						if(0f<=encvx)
						{
							enpEB.EnemyBorn(-1,89,enx+14f,eny-4f+2f);
						}else{
							enpEB.EnemyBorn(-1,89,enx-14f,eny-4f+2f,false,1f);
						}
					}
					break;
				case 5:
					ena[2]--;
					// Rendering reads ena[2] before this decrement, so sprites 6, 7 and 8 cover
					// the wind-up, and the volley comes at 7.
					if(ena[2]==7f)
					{
						soundM.sePlay(9,0.75f);
						if(enx<=Game_MyCtrl.myx)
						{
							enpEB.EnemyBorn(-1,89,enx+14f,eny-4f);
							// Three type-89 shots: sixth arguments 0, 2 and 4 facing right, 1, 3
							// and 5 facing left.
							enpEB.EnemyBorn(-1,89,enx+14f,eny-4f,false,2f);
							enpEB.EnemyBorn(-1,89,enx+14f,eny-4f,false,4f);
						}else{
							enpEB.EnemyBorn(-1,89,enx-14f,eny-4f,false,1f);
							enpEB.EnemyBorn(-1,89,enx-14f,eny-4f,false,3f);
							enpEB.EnemyBorn(-1,89,enx-14f,eny-4f,false,5f);
						}
					}else if(ena[2]==0f){
						ena[1]=0f;
						ena[2]=45f;
						encvx=encvy=0f;
					}
					break;
			}
			// Gravity applies in every living state, capped at -6.625.
			encvy-=0.25f;
			if(encvy<-6.625f)
			{
				encvy=-6.625f;
			}
			envx+=encvx;
			envy+=encvy;
			shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx=shb.x;
			eny=shb.y;
			encvx=shb.z;
			encvy=shb.w;
		}else{
			transform.Rotate(new Vector3(0f,0f,12f*-Mathf.Sign(encvx)));
			encvy-=0.125f;
			envx+=encvx;
			envy+=encvy;
			enx+=envx;
			eny+=envy;
		}
	}
}
