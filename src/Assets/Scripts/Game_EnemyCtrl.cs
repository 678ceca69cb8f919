/*
 * Runs one behaviour routine per frame for the object, chosen by the type number enn, then
 * converts its field coordinates to the scene transform. Update runs only while gamef is 1 and no
 * pause flag is set. It refreshes the integer hit box from the BoxCollider2D, calls the routine,
 * removes objects that stray too far from the screen or field, and advances the frame counter ent
 * and the blink countdown enmutd. The routines shown here set themselves up when ent is 0, pick
 * and flip a sprite, then move. Walkers apply gravity and pass their velocity to Game_SpHitBG,
 * whose Vector4 result holds the new position (x,y) and velocity (z,w).
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Game_EnemyCtrl : MonoBehaviour{
	private int enid,enn,anic,anit,px,py,w,h;
	/// <summary>
	/// Two slots whose use lies outside the routines shown here.
	/// </summary>
	private int[] enhitt = new int[2];
	/// <summary>
	/// Field position (enx, eny), this frame's displacement (envx, envy), which each routine resets
	/// to zero, and the carried velocity (encvx, encvy).
	/// </summary>
	private float enx,eny,envx,envy,encvx,encvy,enlife;
	/// <summary>
	/// Per-type state slots: the routines here use ena[1] as a mode and ena[2] as a frame timer,
	/// and Update also reads ena[1] to choose how some projectiles are removed.
	/// </summary>
	private float[] ena = new float[5];
	private bool endie,eng;
	/// <summary>
	/// ent counts frames the routine has run, so 0 marks the first call; enmutd is a blink
	/// countdown that also freezes non-boss routines while it is above 15.
	/// </summary>
	private int ent,enmutd;
	/// <summary>
	/// Parent object for types 70, 80, 84 and 87, checked in Update before those children are
	/// removed.
	/// </summary>
	private GameObject enp;
	public Sprite[] Wakannai_Chr,Slidem_Chr,Ryman_Chr,JienF_Chr,Scarcinov_Chr,Niraimu_Chr,Arayada_Chr,Wakatte_Chr,Asapi_Chr,Gomeifuku_Chr,SaitamaR_Chr;
	public Sprite[] SaitamaL_Chr,Imano_Chr,SaitamaS_Chr,Minus_Chr,JienJ_Chr,CPoppo_Chr,Collins_Chr,Kunoichi_Chr,EPlantman_Chr,Asosan_Chr,Hossyu_Chr,Kawaisosu_Chr;
	public Sprite[] Burner_Chr,Lift_Chr,Coin_Chr,Drink_Chr,OneUp_Chr,Switch_Chr;
	public Sprite[] Boss1_Chr,Boss2_Chr,Boss3_Chr,Boss4_Chr,Boss5_Chr,Boss6_Chr,Boss7_Chr,Boss8_Chr,Boss9_Chr,Boss10_Chr,Boss11_Chr,Boss12_Chr,Boss13_Chr;
	public Sprite[] Shot0_Chr,CopyRay_Chr,YoyoS_Chr,YoyoL_Chr,SwordS_Chr,SwordF_Chr,Grenade_Chr,SKick_Chr,Teal_Chr,Boomerang_Chr,Missile_Chr,Spark_Chr;
	public Sprite[] ShockW_Chr,Ice_Chr,Tang_Chr,Egg_Chr,Buttery_Chr,LoseBoss_Chr,Spear_Chr,Laser_Chr,SRoom_Chr,Clash_Chr;
	private GameObject myOB;
	private SpriteRenderer enSR;
	private BoxCollider2D enBC;
	private Game_EnemyBorn enpEB;
	private BGParent mainBGP;
	private Game_WarpJudge bgWJ;
	private SoundManager soundM;
	/// <summary>
	/// Last SpHitBG result, unpacked straight away into position and velocity.
	/// </summary>
	private Vector4 shb;
	private void Update(){
		if(Game_WarpJudge.gamef==1){
			// The collider's offset and size are truncated to ints before being passed to SpHitBG.
			px=(int)enBC.offset.x;
			py=(int)enBC.offset.y;
			w=(int)enBC.size.x;
			h=(int)enBC.size.y;
			// A scale of 0.01 counts as unscaled. Otherwise the size is multiplied by scale*100,
			// e.g. size 16 at scale 0.02 gives 16*0.02*100 = 32.
			if(transform.localScale.x!=0.01f)w=(int)(w*transform.localScale.x*100f);
			if(transform.localScale.y!=0.01f)h=(int)(h*transform.localScale.y*100f);
			if(!Game_WarpJudge.pausef&&!Game_WarpJudge.iboxf){
				// Non-boss objects stand still while enmutd is above 15, but types 45–58 and 87
				// keep acting during the countdown.
				if(enmutd<=15||(45<=enn&&enn<59)||87==enn){
					switch(enn){
						case  0:Wakannai();break;
						case  1:Slidem();break;
						case  2:Ryman();break;
						case  3:JienF();break;
						case  4:Scarcinov();break;
						case  5:Niraimu();break;
						case  6:Arayada();break;
						case  7:Wakatte();break;
						case  8:Asapi();break;
						case  9:Gomeifuku();break;
						case 10:SaitamaR();break;
						case 11:SaitamaL();break;
						case 12:Imano();break;
						case 13:case 14:SaitamaS();break;
						case 15:Minus();break;
						case 16:JienJ();break;
						case 17:CPoppo();break;
						case 18:Collins();break;
						case 19:Kunoichi();break;
						case 20:EPlantman();break;
						case 21:Asosan();break;
						case 22:Hossyu();break;
						case 23:Kawaisosu();break;
						case 24:Burner0();break;
						case 25:Buttery();break;
						case 26:case 27:case 28:case 29:case 30:case 31:case 32:case 33:LiftL();break;
						case 34:case 35:case 36:case 37:LiftC();break;
						case 38:LiftF();break;
						case 39:case 40:Coin();break;
						case 41:case 42:Drink();break;
						case 43:OneUp();break;
						case 44:Switch();break;
						case 45:Boss1();break;
						case 46:Boss2();break;
						case 47:Boss3();break;
						case 48:Boss4();break;
						case 49:Boss5();break;
						case 50:Boss6();break;
						case 51:Boss7();break;
						case 52:Boss8();break;
						case 53:Boss9();break;
						case 54:Boss10();break;
						case 55:Boss11();break;
						case 56:Boss12();break;
						case 57:case 58:Boss13();break;
						case 59:case 60:case 61:Shot0();break;
						case 62:CopyRay();break;
						case 63:case 64:Yoyo();break;
						case 65:SwordS();break;
						case 66:SwordW();break;
						case 67:SwordF();break;
						case 68:Grenade0();break;
						case 69:SKick();break;
						case 70:Teal();break;
						case 71:Boomerang();break;
						case 72:Grenade1();break;
						case 73:Missile0();break;
						case 74:Missile1();break;
						case 75:Spark0();break;
						case 76:ShockW();break;
						case 77:Shot1();break;
						case 78:Ice();break;
						case 79:Missile2();break;
						case 80:Tang();break;
						case 81:Egg();break;
						case 82:Shot2();break;
						case 83:FlameB();break;
						case 84:ButteryT();break;
						case 85:Shot3();break;
						case 86:LoseBoss0();break;
						case 87:SasugaBro();break;
						case 88:Shot4();break;
						case 89:Spear();break;
						case 90:Shot5();break;
						case 91:Laser0();break;
						case 92:Shot6();break;
						case 93:Shot7();break;
						case 94:LoseBoss1();break;
						case 95:SRoom();break;
						case 96:case 97:Clash();break;
					}
				}
				// A child of these types with no parent returns here, skipping the position update
				// and the blink.
				if(70==enn||80==enn||84==enn||87==enn){
					if(enp==null)return;
				}
				// Walkers, pickups, type 95, dead bosses and children whose parent reports GetDie
				// are removed once 192 units beyond the screen window measured from the scroll
				// origin. For example, enx - scrx = 600 exceeds 592.
				if((enn<26)||(39<=enn&&enn<44)||95==enn||(45<=enn&&enn<59&&endie)||((70==enn||80==enn||84==enn||87==enn)&&enp.GetComponent<Game_EnemyCtrl>().GetDie())){if((enx-Game_FieldScrl.scrx<-192.0f||592.0f<enx-Game_FieldScrl.scrx)||(eny-Game_FieldScrl.scry<-192.0f||432.0f<eny-Game_FieldScrl.scry))DestroyEnemy();}
				else if(38==enn){if(-16.0f>eny){Destroy(this.gameObject);return;}}//画面底に着いたらリフトを消す
				else if(59<=enn&&enn<63||93==enn||(65<=enn&&enn<96&&enn!=70&&enn!=80&&enn!=84&&enn!=87&&enn!=94)){
					// Mode 0 uses the whole field, 16 units per tile plus one tile of margin. Type
					// 68 lowers the player's count myatcn once, guarded by endie, before it is
					// destroyed.
					if(ena[1]==0){if(enx<-16||(Game_StageInit.fldw+1)*16<enx||eny<-16||(Game_StageInit.fldh+1)*16<eny){if(68==enn&&!endie){endie=true;Game_MyCtrl.myatcn--;}DestroyEnemy();}}
					else if(ena[1]==1)if((enx-Game_FieldScrl.scrx)<-48.0f||448.0f<(enx-Game_FieldScrl.scrx)||(eny-Game_FieldScrl.scry)<-48.0f||288.0f<(eny-Game_FieldScrl.scry)){if(68==enn&&!endie){endie=true;Game_MyCtrl.myatcn--;}DestroyEnemy();}
				}
				// Field units become world units at 100 to 1, with the scroll-relative point
				// (200,120) mapped to the world origin.
				transform.position=new Vector3((enx-Game_FieldScrl.scrx-200.0f)*0.01f,(eny-Game_FieldScrl.scry-120.0f)*0.01f,0.0f);
				// ent advances only on frames where the routine above actually ran, so first-call
				// setup is never skipped.
				if(enmutd<=15||(45<=enn&&enn<59)||87==enn)ent+=1;
				if(0<enmutd){
					enmutd-=1;
					// Alternates fully opaque and fully transparent every frame until enmutd
					// reaches 0, leaving the sprite opaque.
					if(Mathf.Abs(enmutd)%2==0)enSR.color=new Color(1.0f,1.0f,1.0f,1.0f);
					else enSR.color=new Color(1.0f,1.0f,1.0f,0.0f);
				}
			}
		}
	}
	private void Wakannai(){
		// First call: life and a 1.25 walking speed toward the player's side.
		if(ent==0){
			enlife=0.75f;
			if(enx<=Game_MyCtrl.myx){
				encvx=1.25f;
				encvy=0.0f;
			}else{
				encvx=-1.25f;
				encvy=0.0f;
			}
		}
		envx=0.0f;
		envy=0.0f;
		anit=(anit+1)%30;
			// anit/15 is integer division, so frame 0 shows for anit 0–14 and frame 1 for 15–29.
			anic=Mathf.FloorToInt(anit/15);
		enSR.sprite=Wakannai_Chr[anic];
		if(0<=encvx){
			enSR.flipX=false;
			enSR.flipY=false;
		}else{
			enSR.flipX=true;
			enSR.flipY=false;
		}
		if(!endie){
			// Gravity of 0.25 per frame, with fall speed capped at 6.5.
			encvy-=0.25f;
			if(encvy<-6.5f)encvy=-6.5f;
			envx+=encvx;
			envy+=encvy;
			// SpHitBG resolves the move against the background and can change both position and
			// velocity.
			shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx=shb.x;
			eny=shb.y;
			encvx=shb.z;
			encvy=shb.w;
		}
	}
	private void Slidem(){
		if(ent==0){
			enlife=1.0f;
			if(enx<=Game_MyCtrl.myx){
				encvx=0.75f;
				encvy=0.0f;
			}else{
				encvx=-0.75f;
				encvy=0.0f;
			}
		}
		envx=0.0f;
		envy=0.0f;
		anit=(anit+1)%10;
			anic=Mathf.FloorToInt(anit/5);
		enSR.sprite=Slidem_Chr[anic];
		if(0<=encvx){
			enSR.flipX=false;
			enSR.flipY=false;
		}else{
			enSR.flipX=true;
			enSR.flipY=false;
		}
		if(!endie){
			// Dashes at 2.75 while the player's y minus 12 is within 1 of its own. For example,
			// myy 44 and eny 32.5 differ by 0.5 after the offset, so it dashes; otherwise it keeps
			// 0.75 in its current direction.
			if(Mathf.Abs(Game_MyCtrl.myy-12.0f-eny)<1.0f)encvx=Mathf.Sign(encvx)*2.75f;
			else encvx=Mathf.Sign(encvx)*0.75f;
			encvy-=0.25f;
			if(encvy<-6.5f)encvy=-6.5f;
			envx+=encvx;
			envy+=encvy;
			shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx=shb.x;
			eny=shb.y;
			encvx=shb.z;
			encvy=shb.w;
		}
	}
	private void Ryman(){
		if(ent==0){
			enlife=2.5f;
			if(enx<=Game_MyCtrl.myx){
				encvx=2.75f;
				encvy=0.0f;
			}else{
				encvx=-2.75f;
				encvy=0.0f;
			}
		}
		envx=0f;
		envy=0f;
		anit=(anit+1)%20;
		// 20-frame cycle through frames 0,1,2,1, five frames each.
		if(anit<5)anic=0;
		else if(anit<10)anic=1;
		else if(anit<15)anic=2;
		else anic=1;
		enSR.sprite=Ryman_Chr[anic];
		if(0<=encvx){
			enSR.flipX=false;
			enSR.flipY=false;
		}else{
			enSR.flipX=true;
			enSR.flipY=false;
		}
		if(!endie){
			encvy-=0.25f;
			if(encvy<-6.5f)encvy=-6.5f;
			envx+=encvx;
			envy+=encvy;
			shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx=shb.x;
			eny=shb.y;
			encvx=shb.z;
			encvy=shb.w;
		}
	}
	private void JienF(){
		if(ent==0){
			enlife=1.5f;
			if(enx<=Game_MyCtrl.myx){
				encvx=1.5f;
				enSR.flipX=false;
				enSR.flipY=false;
			}else{
				encvx=-1.5f;
				enSR.flipX=true;
				enSR.flipY=false;
			}
			// Flies at a fixed diagonal velocity chosen at spawn, ±1.5 across and ±0.5 up or down
			// toward the player.
			if(eny<=Game_MyCtrl.myy){
				encvy=0.5f;
			}else{
				encvy=-0.5f;
			}
		}
		envx=0f;
		envy=0f;
		anit=(anit+1)%10;
		anic=Mathf.FloorToInt(anit/5);
		enSR.sprite=JienF_Chr[anic];
		if(0<=encvx){
			enSR.flipX=false;
			enSR.flipY=false;
		}else{
			enSR.flipX=true;
			enSR.flipY=false;
		}
		if(!endie){
			envx+=encvx;
			envy+=encvy;
			// Moves without SpHitBG, so it has neither gravity nor terrain collision.
			enx+=envx;
			eny+=envy;
		}
	}
	private void Scarcinov(){
		if(ent==0){
			enlife=4.25f;
			if(enx<=Game_MyCtrl.myx){
				encvx=3.0f;
				encvy=0.0f;
			}else{
				encvx=-3.0f;
				encvy=0.0f;
			}
			ena[1]=0;
			ena[2]=45;
		}
		envx=0.0f;
		envy=0.0f;
		// Mode 0 runs and brakes, and mode 1 jumps.
		switch((int)ena[1]){
			case 0:
				if(Mathf.Abs(encvx)<0.75f)anic=1;
				else anic=0;
				enSR.sprite=Scarcinov_Chr[anic];
				if(encvx==0.0f){
					if(enx<=Game_MyCtrl.myx){
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
				}else if(0<encvx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
			case 1:
				anic=2;
				enSR.sprite=Scarcinov_Chr[anic];
				if(enx<=Game_MyCtrl.myx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
		}
		if(!endie){
			switch((int)ena[1]){
				case 0:
					// Braking by 0.0625 from 3.0 lands exactly on 0.0 after 48 frames, because 3.0
					// is a whole multiple of 0.0625.
					encvx-=Mathf.Sign(encvx)*0.0625f;
					if(encvx==0.0f){
						// When stopped within 48 units of the player it jumps; otherwise it runs
						// at 3.0 toward the player again.
						if(Mathf.Abs(Game_MyCtrl.myx-enx)<48.0f){
							ena[1]=1.0f;
							encvy=9.50f;
						}else encvx=Mathf.Sign(Game_MyCtrl.myx-enx)*3.0f;
					}
					break;
				case 1:
					encvy-=0.25f;
					// The vertical speed falls from 9.5 to -9.75, and the steps from 9.5 down to
					// -9.5 sum to zero, so with no terrain check it lands back at its starting
					// height.
					if(encvy<-9.50f){
						ena[1]=0.0f;
						encvx=Mathf.Sign(Game_MyCtrl.myx-enx)*3.0f;
						encvy=0f;
					}
					break;
			}
			envx+=encvx;
			envy+=encvy;
			enx+=envx;
			eny+=envy;
		}
	}
	private void Niraimu(){
		if(ent==0){
			enlife=3.50f;
			encvx=0.0f;
			encvy=0.0f;
			ena[1]=0.0f;
			ena[2]=45.0f;
		}
		envx=0.0f;
		envy=0.0f;
		// Stays in place. Frame 0 shows while waiting, frame 1 during the first half of the attack
		// and frame 2 during the second.
		switch((int)ena[1]){
			case 0:
				anic=0;
				break;
			case 1:
				if(ena[2]>15.0f)anic=1;
				else anic=2;
				break;
		}
		enSR.sprite=Niraimu_Chr[anic];
		if(enx<=Game_MyCtrl.myx){
			enSR.flipX=false;
			enSR.flipY=false;
		}else{
			enSR.flipX=true;
			enSR.flipY=false;
		}
		if(!endie){
			// The timer drops before it is tested, so a value of 45 lasts 45 frames before mode 1
			// starts.
			ena[2]-=1.0f;
			switch((int)ena[1]){
				case 0:
					if(ena[2]==0.0f){
						ena[1]=1.0f;
						ena[2]=30.0f;
					}
					break;
				case 1:
					if(ena[2]==15.0f){
						soundM.sePlay(9,0.75f);
						// At timer 15 it plays a sound and spawns type 70 beside it on the
						// player's side, passing itself as parent so Update keeps the child until
						// this object dies.
						if(enx<=Game_MyCtrl.myx)enpEB.EnemyBorn(-1,70,enx+24.0f,eny+4.0f,false,0.0f,0.0f,this.gameObject);
						else enpEB.EnemyBorn(-1,70,enx-24.0f,eny+4.0f,false,0.0f,0.0f,this.gameObject);
					}else if(ena[2]==0.0f){
						ena[1]=0.0f;
						ena[2]=45.0f;
					}
					break;
			}
			encvy-=0.25f;
			if(encvy<-6.5f)encvy=-6.5f;
			envx+=encvx;
			envy+=encvy;
			shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx=shb.x;
			eny=shb.y;
			encvx=shb.z;
			encvy=shb.w;
		}
	}
	private void Arayada(){
		if(ent==0){
			enlife=5.50f;
			if(enx<=Game_MyCtrl.myx){
				encvx=0.25f;
				encvy=0.0f;
			}else{
				encvx=-0.25f;
				encvy=0.0f;
			}
		}
		envx=0.0f;
		envy=0.0f;
		anit=(anit+1)%8;
		if(anit<2)anic=0;
		else if(anit<4)anic=1;
		else if(anit<6)anic=2;
		else anic=1;
		enSR.sprite=Arayada_Chr[anic];
		if(0<=encvx){
			enSR.flipX=false;
			enSR.flipY=false;
		}else{
			enSR.flipX=true;
			enSR.flipY=false;
		}
		if(!endie){
			// Accelerates toward the player by 0.0625 per frame, clamped to ±4.5, before SpHitBG
			// may alter it.
			encvx=Mathf.Min(Mathf.Max(-4.50f,encvx+Mathf.Sign(Game_MyCtrl.myx-enx)*0.0625f),4.50f);
			encvy-=0.25f;
			if(encvy<-6.50f)encvy=-6.50f;
			envx+=encvx;
			envy+=encvy;
			shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx=shb.x;
			eny=shb.y;
			encvx=shb.z;
			encvy=shb.w;
		}
	}
	private void Wakatte(){
		if(ent==0){
			enlife=1.25f;
			if(enx<=Game_MyCtrl.myx){
				encvx=1.25f;
				encvy=0.0f;
			}else{
				encvx=-1.25f;
				encvy=0.0f;
			}
			ena[1]=0.0f;
			ena[2]=0.0f;
		}
		envx=0.0f;
		envy=0.0f;
		switch((int)ena[1]){
			case 0:
				anit=(anit+1)%30;
				anic=Mathf.FloorToInt(anit/15);
				enSR.sprite=Wakatte_Chr[anic];
				if(0<=encvx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
			case 1:
				if(ena[2]>10.0f){
					anit=(anit+1)%10;
					anic=Mathf.FloorToInt(anit/5)+2;
				}else if(ena[2]>5.0f)anic=4;
				else anic=5;
				enSR.sprite=Wakatte_Chr[anic];
				if(enx<=Game_MyCtrl.myx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
		}
		if(!endie){
			switch((int)ena[1]){
				case 0:
					// Stops and aims when its y is within 4 of the player's y minus 4, then runs a
					// 25-frame attack.
					if(Mathf.Abs(Game_MyCtrl.myy-4.0f-eny)<4.0f){
						ena[1]=1.0f;
						ena[2]=25.0f;
						encvx=0.0f;
						encvy=0.0f;
					}
					break;
				case 1:
					ena[2]-=1;
					// Fires type 61 twelve units ahead at timer 7, then at 0 resumes walking at
					// 1.25 toward the player.
					if(ena[2]==7.0f){
						soundM.sePlay(7,0.75f);
						if(enx<=Game_MyCtrl.myx)enpEB.EnemyBorn(-1,61,enx+12.0f,eny,false,0.0f,0.0f,null);
						else enpEB.EnemyBorn(-1,61,enx-12.0f,eny,false,1.0f,0.0f,null);
					}else if(ena[2]==0.0f){
						ena[1]=0.0f;
						ena[2]=0.0f;
						encvx=Mathf.Sign(Game_MyCtrl.myx-enx)*1.25f;
						encvy=0.0f;
					}
					break;
			}
			encvy-=0.25f;
			if(encvy<-6.50f)encvy=-6.50f;
			envx+=encvx;
			envy+=encvy;
			shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx=shb.x;
			eny=shb.y;
			encvx=shb.z;
			encvy=shb.w;
		}
	}
	private void Asapi(){
		if(ent==0){
			enlife=5.50f;
			encvx=0.0f;
			encvy=0.0f;
			ena[1]=0.0f;
			ena[2]=0.0f;
		}
		envx=0.0f;
		envy=0.0f;
		switch((int)ena[1]){
			case 0:
				anit=(anit+1)%32;
				if(anit<8)anic=0;
				else if(anit<16)anic=1;
				else if(anit<24)anic=2;
				else anic=1;
				break;
			case 1:
				if(ena[2]<5.0f||105.0f<=ena[2])anic=3;
				else if(ena[2]<10.0f||100.0f<=ena[2])anic=4;
				else anic=5;
				break;
		}
		enSR.sprite=Asapi_Chr[anic];
		if(enx<=Game_MyCtrl.myx){
			enSR.flipX=false;
			enSR.flipY=false;
		}else{
			enSR.flipX=true;
			enSR.flipY=false;
		}
		if(!endie){
			switch((int)ena[1]){
				case 0:
					// Mathf.Round rounds halves to even, so both 11.5 and 12.5 give 12, and it
					// fires when the horizontal distance lies in 92–100. Closer than 96 it backs
					// off and farther it closes in, so it settles inside that band.
					if(Mathf.Round(Mathf.Abs(Game_MyCtrl.myx-enx)/8.0f)==12.0f){
						ena[1]=1.0f;
						ena[2]=110.0f;
						encvx=0.0f;
						encvy=0.0f;
					}else if(Mathf.Abs(Game_MyCtrl.myx-enx)<96.0f)encvx=-Mathf.Sign(Game_MyCtrl.myx-enx)*1.50f;
					else encvx=Mathf.Sign(Game_MyCtrl.myx-enx)*1.50f;
					break;
				case 1:
					ena[2]-=1.0f;
					// The attack timer starts at 110; at 105 a sound plays and type 71 is spawned
					// 14 units toward the player.
					if(ena[2]==105.0f){
						soundM.sePlay(27,0.75f);
						if(enx<=Game_MyCtrl.myx)enpEB.EnemyBorn(-1,71,enx+14.0f,eny-4.0f,false,0.0f,0.0f,null);
						else enpEB.EnemyBorn(-1,71,enx-14.0f,eny-4.0f,false,1.0f,0.0f,null);
					}else if(ena[2]==0.0f){
						ena[1]=0.0f;
						ena[2]=0.0f;
						encvx=0.0f;
						encvy=0.0f;
					}
					break;
			}
			encvy-=0.25f;
			if(encvy<-6.50f)encvy=-6.50f;
			envx+=encvx;
			envy+=encvy;
			shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx=shb.x;
			eny=shb.y;
			encvx=shb.z;
			encvy=shb.w;
		}
	}
	private void Gomeifuku(){
		if(ent==0){
			enlife=2.75f;
			encvx=0.0f;
			encvy=0.0f;
		}
		envx=0.0f;
		envy=0.0f;
		anit=(anit+1)%10;
		anic=Mathf.FloorToInt(anit/5);
		enSR.sprite=Gomeifuku_Chr[anic];
			enSR.flipX=false;
			enSR.flipY=false;
		if(!endie){
			// Homes straight at the player at speed 1.25, ignoring terrain. For example, a player
			// 30 right and 40 up gives a velocity of (0.75, 1.0).
			float ang=Mathf.Atan2(Game_MyCtrl.myy-eny,Game_MyCtrl.myx-enx);
			encvx=Mathf.Cos(ang)*1.25f;
			encvy=Mathf.Sin(ang)*1.25f;
			envx+=encvx;
			envy+=encvy;
			enx+=envx;
			eny+=envy;
		}
	}
}
