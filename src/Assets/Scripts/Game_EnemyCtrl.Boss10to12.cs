/*
 * Runs three boss behaviours as state machines: ena[1] holds the current state and ena[2] its
 * countdown or phase. When ent is zero each boss sets its life, registers with bgWJ.OnBoss and
 * seeds its first state. Each call zeroes envx/envy and then adds the persistent encvx/encvy, so
 * the position moves by exactly the current velocity. Boss11 takes its position and velocity back
 * from Game_SpHitBG, while Boss10 and Boss12 add velocity to position directly. Once endie is set,
 * every boss shows a defeated sprite and spins while it drifts.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Game_EnemyCtrl : MonoBehaviour {

	/// <summary>
	/// Boss10 alternates chasing, relocating and dashing at the player. Its scale grows as its life
	/// drops, and it shrinks away to destruction once defeated.
	/// </summary>
	private void Boss10(){
		// Seeds state 0 with a 60-step wait before the first attack is picked.
		if (ent==0){
			enlife=32f;
			bgWJ.OnBoss(9,gameObject,32f);
			encvx=0;
			encvy=0;
			ena[1]=0;
			ena[2]=60;
			enSR.sortingOrder=199;
			enSR.flipX=false;
			enSR.flipY=false;
		}
		// Clearing these first makes the per-call step equal to encvx/encvy alone, with no speed
		// carried over from the previous call.
		envx=0;
		envy=0;
		if (!endie){
			anic=0;
		}else{
			anic=1;
		}
		enSR.sprite=Boss10_Chr[anic];
		if (!endie){
			float rad;
			switch ((int)ena[1]){
			case 0:
				ena[2]--;
				if (ena[2]==0){
					// One chance in four, because Random.Range(0,4) returns 0 to 3, picks the
					// recoil-and-dash state 3. Otherwise the boss chases the player in state 2.
					if (Random.Range(0,4)==0){
						ena[1]=3;
						ena[2]=61;
						encvx=0;
						encvy=0;
						eng=true;
					}else{
						ena[1]=2;
						// Random.Range(0,10) gives 0 to 9, so the chase lasts 105 to 150 steps in
						// multiples of 5.
						ena[2]=Random.Range(0,10)*5+105;
						rad=Mathf.Atan2(Game_MyCtrl.myy-eny,Game_MyCtrl.myx-enx);
						// The boss moves 135/60 = 2.25 units per step along the angle to the
						// player.
						encvx=Mathf.Cos(rad)*135/60;
						encvy=Mathf.Sin(rad)*135/60;
						eng=false;
					}
				}
				break;

			case 1:
				ena[2]--;
				if (ena[2]==47){
					soundM.sePlay(32,0.75f);
				}
				if (ena[2]>24){
					// The size factor 2 - enlife/32 is 1 at full life and grows as life drops. For
					// example, at enlife 16 the factor is 1.5, and at ena[2]=36 the scale is
					// 1.5*(12/24)*0.01 = 0.0075.
					transform.localScale= new Vector3((1-enlife/32+1)*((ena[2]-24)/24)*0.01f,(1-enlife/32+1)*((ena[2]-24)/24)*0.01f,transform.localScale.z);
				}else if (ena[2]>0){
					if (ena[2]==24){
						// The boss jumps to a random 8-unit grid cell while it is shrunk to zero.
						// The column is offset by fldsh[0,0], and the row range gives eny from 112
						// to 192.
						enx=(Random.Range(0,57)+(Game_StageInit.fldsh[0,0]*2+7))*8;
						eny=(Random.Range(0,11)+14)*8;
					}
					transform.localScale= new Vector3((1-enlife/32+1)*((24-ena[2])/24)*0.01f,(1-enlife/32+1)*((24-ena[2])/24)*0.01f,transform.localScale.z);
				}else if (ena[2]==0){
					transform.localScale= new Vector3((1-enlife/32+1)*0.01f,(1-enlife/32+1)*0.01f,transform.localScale.z);
					if (Random.Range(0,4)==0){
						ena[1]=3;
						ena[2]=61;
						encvx=0;
						encvy=0;
						eng=true;
					}else{
						ena[1]=2;
						ena[2]=Random.Range(0,10)*5+105;
						rad=Mathf.Atan2(Game_MyCtrl.myy-eny,Game_MyCtrl.myx-enx);
						// A chase that starts from a relocation is slower, at 90/60 = 1.5 per
						// step.
						encvx=Mathf.Cos(rad)*90/60;
						encvy=Mathf.Sin(rad)*90/60;
						eng=false;
					}
				}
				break;

			case 2:
				ena[2]--;
				// The chase ends when its timer runs out or when the boss leaves x in
				// [(fldsh[0,0]+1)*16, (fldsh[0,0]+34)*16) or y in [0,240). It then relocates
				// through state 1.
				if (ena[2]==0 || enx<(Game_StageInit.fldsh[0,0]+1)*16 || (Game_StageInit.fldsh[0,0]+34)*16<=enx || eny<0 || 240<=eny){
					ena[1]=1;
					ena[2]=48;
					encvx=0;
					encvy=0;
					eng=true;
				}
				break;

			case 3:
				// The timer stops at 0 rather than going negative, so this state only ends through
				// the bounds check below.
				if (ena[2]>0){
					ena[2]--;
				}
				// After 15 steps of the 61 the boss starts backing away from the player at 1 unit
				// per step.
				if (ena[2]==46){
					rad=Mathf.Atan2(Game_MyCtrl.myy-eny,Game_MyCtrl.myx-enx);
					encvx=-Mathf.Cos(rad)*60/60*1f;
					encvy=-Mathf.Sin(rad)*60/60*1f;
				}else if (ena[2]==1){
					soundM.sePlay(28,0.75f);
					// At ena[2]=1 the backing velocity is reversed and multiplied by 7, giving a
					// dash of 7 per step toward the player's earlier position.
					encvx=-encvx*7;
					encvy=-encvy*7;
				}
				if (enx<(Game_StageInit.fldsh[0,0]+1)*16 || (Game_StageInit.fldsh[0,0]+34)*16<=enx || eny<0 || 240<=eny){
					ena[1]=1;
					ena[2]=48;
					encvx=0;
					encvy=0;
					eng=true;
				}
				break;

			case 4:
				ena[2]--;
				if (ena[2]==61){
					soundM.sePlay(12,0.75f);
				}
				if (ena[2]==30){
					soundM.sePlay(7,0.75f);
					// The angle to the player is taken in degrees and brought into 0 to 359. The
					// four shots fan out at -45, -15, +15 and +45 around it. For example, a player
					// straight to the right gives p=0 and angles 315, 345, 15 and 45.
					float p=Mathf.Atan2(Game_MyCtrl.myy-eny,Game_MyCtrl.myx-enx)*180/Mathf.PI;
					p=Mathf.RoundToInt(p+360) % 360;
					enpEB.EnemyBorn(-1,90,enx,eny,false,(p+315) % 360,0,null);
					enpEB.EnemyBorn(-1,90,enx,eny,false,(p+345) % 360,0,null);
					enpEB.EnemyBorn(-1,90,enx,eny,false,(p+15) % 360,0,null);
					enpEB.EnemyBorn(-1,90,enx,eny,false,(p+45) % 360,0,null);
				}
				if (ena[2]==0){
					ena[1]=1;
					ena[2]=48;
					encvx=0;
					encvy=0;
				}
				break;

			case 5:
				ena[2]--;
				if (ena[2]==76){
					soundM.sePlay(12,0.75f);
				}
				// Four single shots go out five steps apart.
				if (ena[2]==45 || ena[2]==40 || ena[2]==35 || ena[2]==30){
					soundM.sePlay(7,0.75f);
					enpEB.EnemyBorn(-1,90,enx,eny,false,360,0,null);
				}
				if (ena[2]==0){
					ena[1]=1;
					ena[2]=48;
					encvx=0;
					encvy=0;
				}
				break;

			case 6:
				ena[2]--;
				if (ena[2]==61){
					soundM.sePlay(12,0.75f);
				}
				if (ena[2]==30){
					soundM.sePlay(8,0.75f);
					enpEB.EnemyBorn(-1,90,enx,eny,false,721,0,null);
				}
				if (ena[2]==0){
					ena[1]=1;
					ena[2]=48;
					encvx=0;
					encvy=0;
				}
				break;
			}
			envx+=encvx;
			envy+=encvy;
			enx+=envx;
			eny+=envy;
		}else{
			// Each call turns the boss 12 degrees and shrinks it by 0.0002. For example, from a
			// scale of 0.01 it is destroyed after 50 calls.
			transform.Rotate(new Vector3(0,0,12));
			transform.localScale= new Vector3(transform.localScale.x-0.0002f,transform.localScale.y-0.0002f,transform.localScale.z);
			envx+=encvx;
			envy+=encvy;
			enx+=envx;
			eny+=envy;
			if (transform.localScale.x<=0){
				DestroyEnemy();
				return;
			}
		}
	}

	/// <summary>
	/// Boss11 runs, hops, bounces and hovers, firing after each move. Its movement passes through
	/// background collision, which zeroes velocities that the state checks rely on.
	/// </summary>
	private void Boss11(){
		if (ent==0){
			enlife=35;
			bgWJ.OnBoss(10,gameObject,35);
			encvx=0;
			encvy=0;
			ena[1]=0;
			ena[2]=30;
		}
		envx=0;
		envy=0;
		if (!endie){
			// This switch only picks the sprite and facing; the behaviour itself is in the second
			// switch below.
			switch((int)ena[1]){
			case 0:
				anic=0;
				enSR.sprite=Boss11_Chr[anic];
				if (enx<=Game_MyCtrl.myx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
			case 1:
				anit=(anit+1) % 24;
				if (anit<6){
					anic=1;
				}else if (anit<12){
					anic=2;
				}else if (anit<18){
					anic=3;
				}else{
					anic=2;
				}
				enSR.sprite=Boss11_Chr[anic];
				if (0<=encvx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
			case 2:
				anic=4;
				enSR.sprite=Boss11_Chr[anic];
				if (0<=encvx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
			case 3:
				anic=10;
				enSR.sprite=Boss11_Chr[anic];
				enSR.flipX=false;
				enSR.flipY=false;
				break;
			case 4:
				if (ena[2]>6){
					anic=5;
				}else if (ena[2]>3){
					anic=6;
				}else{
					anic=7;
				}
				enSR.sprite=Boss11_Chr[anic];
				if (enx<=Game_MyCtrl.myx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
			case 5:
				if (61>ena[2] && ena[2]>=1){
					anic=10;
				}else{
					anic=4;
				}
				enSR.sprite=Boss11_Chr[anic];
				if (enx<=Game_MyCtrl.myx){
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
			enSR.sprite=Boss11_Chr[anic];
			if (0<=encvx){
				enSR.flipX=true;
				enSR.flipY=false;
			}else{
				enSR.flipX=false;
				enSR.flipY=false;
			}
		}
		if (!endie){
			switch ((int)ena[1]){
			case 0:
				// The wait counts down only while the vertical velocity is zero.
				if (encvy==0){
					ena[2]--;
				}
				if (ena[2]==0){
					float p=Random.value;
					if (p<0.3f){
						ena[1]=1;
						ena[2]=1;
						if (enx<=Game_MyCtrl.myx){
							encvx=4.5f;
						}else{
							encvx=-4.5f;
						}
						encvy=0;
					}else if (p<0.6f){
						soundM.sePlay(5,0.75f);
						ena[1]=2;
						ena[2]=1;
						// This speed covers the distance to a point 48 short of the player in 36
						// steps. For example, a player 120 to the right gives (120-48)/36 = 2.
						encvx=(Game_MyCtrl.myx-enx-Mathf.Sign(Game_MyCtrl.myx-enx)*48)/36;
						encvy=4.625f;
					}else if (p<0.8f){
						// The bouncing form uses an 18x18 centred box and is lifted by 2. It
						// bounces 7 to 10 times.
						px=0;
						py=0;
						w=18;
						h=18;
						enBC.offset=new Vector2(px,py);
						enBC.size=new Vector2(w,h);
						eny-=2;
						ena[1]=3;
						ena[2]=Random.Range(0,4)+7;
						encvx=(Game_MyCtrl.myx-enx)/45;
						encvy=11.375f;
					}else{
						soundM.sePlay(5,0.75f);
						ena[1]=5;
						ena[2]=61;
						encvx=0;
						encvy=8.125f;
					}
				}
				break;

			case 1:
			case 2:
				if (ena[1]==1){
					// The run ends once the boss has passed the player by more than 48 in its
					// direction of travel.
					if((0<encvx && Game_MyCtrl.myx-enx<=-48) || (0>encvx && Game_MyCtrl.myx-enx>48)){
						ena[2]=0;
					}
				}else if (ena[1]==2){
					if (encvy==0){
						soundM.sePlay(6,0.75f);
						ena[2]=0;
					}
				}
				if (ena[2]==0){
					ena[1]=4;
					ena[2]=9;
					encvx=0;
					encvy=0;
				}
				break;

			case 3:
				transform.Rotate(new Vector3(0,0,12));
				// Each time the vertical velocity is zero the bounce count drops and the boss
				// launches again. The new launch covers the horizontal distance to the player over
				// 45 steps.
				if (encvy==0){
					ena[2]--;
					encvx=(Game_MyCtrl.myx-enx)/45;
					encvy=11.375f;
				}
				if (ena[2]==0){
					// Clearing the spin and restoring the 14x22 box offset by -4 undoes the
					// bouncing form. The 6-unit shift in eny goes with the larger box.
					transform.rotation=Quaternion.Euler(0,0,0);
					px=0;
					py=-4;
					w=14;
					h=22;
					enBC.offset=new Vector2(px,py);
					enBC.size=new Vector2(w,h);
					eny+=6;
					ena[1]=4;
					ena[2]=9;
					encvx=0;
					encvy=0;
				}
				break;

			case 4:
				ena[2]--;
				if (ena[2]==3){
					soundM.sePlay(10,0.75f);
					// The shot appears 22 units to the player's side, with the last-but-three
					// argument 0 or 1 matching that side.
					if (enx<=Game_MyCtrl.myx){
						enpEB.EnemyBorn(-1,65,enx+22,eny,false,0,0,null);
					}else{
						enpEB.EnemyBorn(-1,65,enx-22,eny,false,1,0,null);
					}
				}else if (ena[2]==0){
					ena[1]=0;
					ena[2]=15;
					encvx=0;
					encvy=0;
				}
				break;

			case 5:
				if (ena[2]>60){
					// Gravity removes 0.25 per step, so 8.125 reaches exactly -0.125 after 33
					// steps, since every value is an exact multiple of 1/8. This catches the first
					// step past the peak of the jump.
					if (encvy==-0.125f){
						ena[2]=60;
						encvx=0;
						encvy=0;
					}
				}else if (ena[2]>0){
					ena[2]--;
					if (ena[2]%2==1){
						// Volume fades with the remaining time. The sound plays on odd counts
						// only.
						soundM.sePlay(3,ena[2]/60*0.75f);
					}
					// While hovering, gravity is skipped and x jumps to a random 8-unit column
					// each step. The range depends on fldsh[1,0].
					enx=(Random.Range(-42,1)+(Game_StageInit.fldsh[1,0]*2-2))*8;
					if (ena[2]==1){
						encvx=0;
						encvy=-8.625f;
					}
				}else if (ena[2]==0 && encvy==0){
					soundM.sePlay(13,0.75f);
					enpEB.EnemyBorn(-1,76,enx,eny-8,false,0,0,null);
					enpEB.EnemyBorn(-1,76,enx,eny-8,false,1,0,null);
					ena[1]=0;
					ena[2]=30;
					encvx=0;
					encvy=0;
				}
				break;
			}
			if (ena[1]==3){
				encvy-=0.5f;
				if (encvy<-15.125f){
					encvy=-15.125f;
				}
			}else if (!(ena[1]==5 && 61>ena[2])){
				encvy-=0.125f/2*4;
				if (encvy<-6.625f){
					encvy=-6.625f;
				}
			}
			envx+=encvx;
			envy+=encvy;
			// The velocity is handed to Game_SpHitBG, and position and velocity are read back from
			// its result. This lets it stop the boss, which the encvy==0 checks depend on.
			shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx=shb.x;
			eny=shb.y;
			encvx=shb.z;
			encvy=shb.w;
		}else{
			// The spin follows the opposite sign of the horizontal speed, and the boss falls with
			// no collision.
			transform.Rotate(new Vector3(0,0,12*-Mathf.Sign(encvx)));
			encvy-=0.125f;
			envx+=encvx;
			envy+=encvy;
			enx+=envx;
			eny+=envy;
		}
	}

	/// <summary>
	/// Boss12 paces at a distance and picks between shot bursts, a rise-and-spin attack, and runs
	/// across the field. Its position is integrated directly, with no background collision.
	/// </summary>
	private void Boss12(){
		if (ent==0){
			enlife=35;
			bgWJ.OnBoss(11,gameObject,35);
			// The opening walk moves away from the player at 3.25.
			if (enx<=Game_MyCtrl.myx){
				encvx=-3.25f;
			}else{
				encvx=3.25f;
			}
			encvy=0;
			ena[1]=0;
			ena[2]=180;
		}
		envx=0;
		envy=0;
		if (!endie){
			switch((int)ena[1]){
			case 0:
				anit=(anit+1) % 16;
				anic=Mathf.FloorToInt(anit/8);
				enSR.sprite=Boss12_Chr[anic];
				if (enx<=Game_MyCtrl.myx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
			case 1:
				if (ena[2]>30){
					anic=2;
				}else{
					anic=3;
				}
				enSR.sprite=Boss12_Chr[anic];
				if (enx<=Game_MyCtrl.myx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
			case 2:
				if (151>=ena[2] && ena[2]>141){
					anic=2;
				}else if (141>=ena[2] && ena[2]>0){
					anic=4;
				}else{
					anit=(anit+1) % 16;
					anic=Mathf.FloorToInt(anit/8);
				}
				enSR.sprite=Boss12_Chr[anic];
				if (enx<=Game_MyCtrl.myx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
			case 3:
			case 4:
				if (ena[2]==1){
					anic=6;
				}else{
					anic=5;
				}
				enSR.sprite=Boss12_Chr[anic];
				if (ena[1]==3){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
			case 5:
			case 6:
				if (ena[2]==1){
					anic=8;
				}else{
					anic=6;
				}
				enSR.sprite=Boss12_Chr[anic];
				if (ena[1]==5){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
			}
		}else{
			anic=7;
			enSR.sprite=Boss12_Chr[anic];
			if (0<=encvx){
				enSR.flipX=true;
				enSR.flipY=false;
			}else{
				enSR.flipX=false;
				enSR.flipY=false;
			}
		}
		if (!endie){
			switch ((int)ena[1]){
			case 0:
				ena[2]--;
				// The boss keeps its direction unless the player is more than 96 away. Then it
				// turns toward the player, so it paces within that range.
				if (Game_MyCtrl.myx-enx<=-96){
					encvx=-Mathf.Abs(encvx);
				}else if (Game_MyCtrl.myx-enx>96){
					encvx=Mathf.Abs(encvx);
				}
				if (ena[2]==0){
					float p=Random.value;
					if (p<0.3f){
						ena[1]=1;
						ena[2]=40;
						ena[3]=Random.Range(0,3);
						encvx=0;
						encvy=0;
					}else if (p<0.6f){
						ena[1]=2;
						ena[2]=152;
						ena[3]=Random.Range(0,3);
						encvx=0;
						encvy=-4f;
					}else if (p<0.8f){
						// The midpoint column (fldsh[0,0]*2+39)*8 decides which edge the boss runs
						// from.
						if ((Game_StageInit.fldsh[0,0]*2+39)*8<=enx){
							ena[1]=4;
							encvx=3.5f;
						}else{
							ena[1]=3;
							encvx=-3.5f;
						}
						ena[2]=1;
						ena[3]=Random.Range(0,3);
						encvy=0;
					}else{
						if ((Game_StageInit.fldsh[0,0]*2+39)*8<=enx){
							ena[1]=6;
							encvx=3.5f;
						}else{
							ena[1]=5;
							encvx=-3.5f;
						}
						ena[2]=3;
						encvy=0;
					}
				}
				break;

			case 1:
				ena[2]--;
				if (ena[2]==30){
					if (ena[3]==0){
						soundM.sePlay(28,0.75f);
					}else if (ena[3]==1){
						soundM.sePlay(30,0.75f);
					}else{
						soundM.sePlay(31,0.75f);
					}
					enpEB.EnemyBorn(-1,88,enx-47,eny-47,false,ena[3],0,null);
					enpEB.EnemyBorn(-1,88,enx+47,eny-47,false,ena[3],0,null);
					enpEB.EnemyBorn(-1,88,enx-47,eny+47,false,ena[3],0,null);
					enpEB.EnemyBorn(-1,88,enx+47,eny+47,false,ena[3],0,null);
				}
				if (ena[2]==0){
					ena[1]=0;
					// Random.Range(0,19) gives 0 to 18, so the next wait is 60 to 150 steps in
					// multiples of 5.
					ena[2]=Random.Range(0,19)*5+60;
					if (enx<=Game_MyCtrl.myx){
						encvx=-3.25f;
					}else{
						encvx=3.25f;
					}
					encvy=0;
				}
				break;

			case 2:
				if (151>=ena[2] && ena[2]>0){
					ena[2]--;
					// Volleys fire every 4 steps from 141 down to 49. Here k=(ena[2]-45)/4 runs
					// from 24 to 1.
					if (141>=ena[2] && ena[2]>45 && (ena[2]-45)%4==0){
						if (ena[3]==0){
							soundM.sePlay(28,0.75f);
						}else if (ena[3]==1){
							soundM.sePlay(30,0.75f);
						}else{
							soundM.sePlay(31,0.75f);
						}
						// The two shots of a volley are always 180 degrees apart, and they turn 30
						// degrees per volley. For example, k=24 gives (3%12)*30=90 and 270.
						// ena[3]*361 adds a per-variant offset.
						enpEB.EnemyBorn(-1,75,enx,eny,false,ena[3]*361+((27-(ena[2]-45)/4)%12)*30,0,null);
						enpEB.EnemyBorn(-1,75,enx,eny,false,ena[3]*361+((33-(ena[2]-45)/4)%12)*30,0,null);
					}
					if (ena[2]==45){
						eng=false;
					}
					if (ena[2]==0){
						encvx=0;
						encvy=4f;
					}
				}else{
					// At 152 the boss rises at -4 until eny is 124 or less. Then it stops and
					// starts the volley countdown.
					if (ena[2]==152 && eny<=124){
						encvx=0;
						encvy=0;
						ena[2]--;
						eng=true;
					}
					// After the volleys it moves at +4 until eny reaches 220, then returns to
					// pacing.
					if (ena[2]==0 && eny>=220){
						ena[1]=0;
						ena[2]=Random.Range(0,19)*5+60;
						if (enx<=Game_MyCtrl.myx){
							encvx=-3.25f;
						}else{
							encvx=3.25f;
						}
						encvy=0;
					}
				}
				break;

			case 3:
			case 4:
				if (ena[2]==1){
					if (ena[1]==3){
						// The shot spawned at the left edge gets this boss's gameObject as its
						// last argument. The boss then walks back at 3 until it reaches column 62.
						if (enx<=(Game_StageInit.fldsh[0,0]*2+10)*8){
							soundM.sePlay(33,0.75f);
							ena[2]=0;
							encvx=3;
							encvy=0;
							enpEB.EnemyBorn(-1,91,enx,eny-8,false,ena[3],0,gameObject);
						}	
					}else{
						if (enx>=(Game_StageInit.fldsh[0,0]*2+68)*8){
							soundM.sePlay(33,0.75f);
							ena[2]=0;
							encvx=-3;
							encvy=0;
							enpEB.EnemyBorn(-1,91,enx,eny-8,false,ena[3],0,gameObject);
						}
					}
				}else if (ena[2]==0){
					if (ena[1]==3){
						if (enx>=(Game_StageInit.fldsh[0,0]*2+62)*8){
							ena[1]=0;
							ena[2]=Random.Range(0,19)*5+60;
							if (enx<=Game_MyCtrl.myx){
								encvx=-3.25f;
							}else{
								encvx=3.25f;
							}
							encvy=0;
						}
					}else{
						if (enx<=(Game_StageInit.fldsh[0,0]*2+16)*8){
							ena[1]=0;
							ena[2]=Random.Range(0,19)*5+60;
							if (enx<=Game_MyCtrl.myx){
								encvx=-3.25f;
							}else{
								encvx=3.25f;
							}
							encvy=0;
						}
					}
				}
				break;
			case 5:
			case 6:
				if (ena[2]==3){
					// Phase 3 runs to the edge. Phase 2 then hops with encvy -5 while the
					// horizontal speed swings from -3 to 3.5 in 26 steps of 0.25.
					if ((ena[1]==5 && enx<(Game_StageInit.fldsh[0,0]*2+10)*8) || (ena[1]==6 && enx>(Game_StageInit.fldsh[0,0]*2+68)*8)){
						ena[2]=2;
						if (ena[1]==5){
							encvx=-3;
						}else{
							encvx=3;
						}
						encvy=-5f;
					}
				}else if (ena[2]==2){
					if (ena[1]==5){
						encvx+=0.25f;
						if (encvx>=3.5f){
							soundM.sePlay(28,0.75f);
							ena[2]=1;
							// The charge at 7.5 uses a wide 30x14 box, which is restored to 14x22
							// at the far edge.
							encvx=7.5f;
							encvy=0;
							px=0;
							py=0;
							w=30;
							h=14;
							enBC.offset=new Vector2(px,py);
							enBC.size=new Vector2(w,h);
						}
					}else{
						encvx-=0.25f;
						if (encvx<=-3.5f){
							soundM.sePlay(28,0.75f);
							ena[2]=1;
							encvx=-7.5f;
							encvy=0;
							px=0;
							py=0;
							w=30;
							h=14;
							enBC.offset=new Vector2(px,py);
							enBC.size=new Vector2(w,h);
						}
					}
				}else if (ena[2]==1){
					if (ena[1]==5){
						if (enx>(Game_StageInit.fldsh[0,0]*2+68)*8){
							ena[2]=0;
							encvx=3;
							// The +5 drop lasts 26 steps, just as the -5 hop did, so the boss ends
							// the manoeuvre at the height it started.
							encvy=5f;
							px=0;
							py=0;
							w=14;
							h=22;
							enBC.offset=new Vector2(px,py);
							enBC.size=new Vector2(w,h);
						}
					}else{
						if (enx<(Game_StageInit.fldsh[0,0]*2+10)*8){
							ena[2]=0;
							encvx=-3;
							encvy=5f;
							px=0;
							py=0;
							w=14;
							h=22;
							enBC.offset=new Vector2(px,py);
							enBC.size=new Vector2(w,h);
						}
					}
				}else if (ena[2]==0){
					if (ena[1]==5){
						encvx-=0.25f;
						if (encvx<=-3.5f){
							ena[1]=0;
							ena[2]=Random.Range(0,19)*5+60;
							if (enx<=Game_MyCtrl.myx){
								encvx=-3.25f;
							}else{
								encvx=3.25f;
							}
							encvy=0;
						}
					}else{
						encvx+=0.25f;
						if (encvx>=3.5f){
							ena[1]=0;
							ena[2]=Random.Range(0,19)*5+60;
							if (enx<=Game_MyCtrl.myx){
								encvx=-3.25f;
							}else{
								encvx=3.25f;
							}
							encvy=0;
						}
					}
				}
				break;
			}
			envx+=encvx;
			envy+=encvy;
			enx+=envx;
			eny+=envy;
		}else{
			// The defeated boss spins against its horizontal direction and falls by 0.125 per
			// step.
			transform.Rotate(new Vector3(0,0,12*-Mathf.Sign(encvx)));
			encvy-=0.125f;
			envx+=encvx;
			envy+=encvy;
			enx+=envx;
			eny+=envy;
		}
	}
}
