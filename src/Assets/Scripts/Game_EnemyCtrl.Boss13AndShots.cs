/*
 * Runs the per-call behaviour of one boss and a family of projectiles, each as a private method
 * that reads and writes this controller's shared state. That state is the counter ent, type enn,
 * parameters ena, position enx/eny, the per-call step envx/envy and the carried velocity
 * encvx/encvy. Each method does its setup only while ent is 0, then clears envx/envy, adds
 * encvx/encvy into them and moves by that step, so only encvx/encvy carry over between calls.
 * Several shots move through Game_SpHitBG.SpHitBG and are removed when the velocity it hands back
 * reads 0 or ±100. The boss is a state machine: ena[1] holds the action and ena[2] its countdown,
 * and it spawns shots through enpEB.EnemyBorn and sounds through soundM.sePlay.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour {
		
		/// <summary>
		/// Most attack actions end by entering action 1, a dash toward a random x that lasts 48
		/// calls (ena[2] counts down from 49). Action 1 then returns to idle action 0 with
		/// ena[2]=33, and action 0 picks the next attack when its countdown runs out.
		/// </summary>
		private void Boss13() { //根性入れ替え
				//初期化
				if(ent==0) {
						// enn 57 gets 75 life and, further down, a smaller range of actions (1 to
						// 8); any other enn gets 200 life and actions 1 to 12. enn also selects
						// the four-sprite row in Boss13_Chr.
						if(enn==57) { //発射本数1
								enlife=75.0f;
								bgWJ.OnBoss(12,this.gameObject,75.0f);
						} else {
								enlife=200.0f;
								bgWJ.OnBoss(12,this.gameObject,200.0f);
						}
						encvx=0.0f;
						encvy=0.0f;
						ena[1]=0.0f;
						// The first idle lasts 65 calls of action 0 before the first attack is
						// drawn.
						ena[2]=65.0f; //[1]は行動パターン
				}
				// The step is rebuilt from encvx/encvy on every call, so setting encvx/encvy to 0
				// is enough to stop the boss.
				envx=0.0f;
				envy=0.0f;
		
				//スプライト及び向き
				if(!endie) {
						// anic picks the sprite column: 0 is the normal pose, 1 is used while
						// travelling away from the player (the sign of encvx differs from the sign
						// of the player's x offset), 2 is used for the off-screen and sweeping
						// phases, and 3 is the death pose.
						switch((int)ena[1]) {
								case 0:
								case 2:
								case 3:
								case 4:
								case 5:
								case 6:
								case 8:
								case 12:
										anic=0;
										break;
								case 1:
										if(Mathf.Sign(encvx)==Mathf.Sign(Game_MyCtrl.myx-enx)) {
												anic=0;
										} else {
												anic=1;
										}
										break;
								case 7:
								case 9:
										if(ena[2]==1) {
												if(Mathf.Sign(encvx)==Mathf.Sign(Game_MyCtrl.myx-enx)) {
														anic=0;
												} else {
														anic=1;
												}
										} else {
												anic=2;
										}
										break;
								case 10:
								case 11:
										anic=2;
										break;
						}
						// Sprite index is (enn-57)*4+anic; for example enn 58 with anic 2 gives
						// index 6.
						enSR.sprite=Boss13_Chr[(enn-57)*4+anic];
						// While dashing or sweeping the boss faces its direction of travel; in
						// every other action it faces the player.
						if(ena[1]==1 || ena[1]==7 || ena[1]==9) {
								if(0.0f<=encvx) {
										enSR.flipX=false;
										enSR.flipY=false;
								} else {
										enSR.flipX=true;
										enSR.flipY=false;
								}
						} else {
								if(enx<=Game_MyCtrl.myx) {
										enSR.flipX=false;
										enSR.flipY=false;
								} else {
										enSR.flipX=true;
										enSR.flipY=false;
								}
						}
				} else {
						anic=3;
						enSR.sprite=Boss13_Chr[(enn-57)*4+anic];
						// In the death pose the flip is the reverse of the live rule: the sprite
						// is flipped when moving right or standing still.
						if(0.0f<=encvx) {
								enSR.flipX=true;
								enSR.flipY=false;
						} else {
								enSR.flipX=false;
								enSR.flipY=false;
						}
				}

				//移動処理
				if(!endie) {
				
						switch((int)ena[1]) {
								case 0: //待機中の処理、±0.375でyランダム移動
										// Bobbing comes from the countdown: at ena[2]%8==0 the
										// vertical speed becomes +1.5, and at %8==4 it becomes
										// -1.5. The boss therefore rises for four calls and sinks
										// for four, ending where it started.
										ena[2]--;
										if(ena[2]%8==0) {
												encvy=1.5f;
										} else if(ena[2]%8==4) {
												encvy=-1.5f;
										}
										if(ena[2]==0) { //こっちで次の行動を選定、四則は切り上げ
												int temp;
												if(enn==57) {
														// Random.Range on ints excludes the upper bound, so
														// temp is -5..34 or -5..55.
														temp=UnityEngine.Random.Range(-5,35);
												} else {
														temp=UnityEngine.Random.Range(-5,56);
												}
												// temp/5 never lands on .5, so rounding is
												// unambiguous. temp -5..2 rounds to -1 or 0 and maps
												// to action 1, giving the dash 8 chances. Each later
												// action takes 5 values, e.g. temp 3..7 gives action
												// 2. The top action gets fewer: for enn 57, temp 33
												// and 34 both give 8.
												ena[1]=Mathf.Max(Mathf.RoundToInt((float)temp/5)+1,1);
												if(ena[1]==1) {
														ena[2]=49; //突進4秒
														// The target x is Random.Range(5,86)*8, i.e. 40..680
														// in steps of 8. Dividing the distance by 48 spreads
														// it over the 48 moving calls of the dash, and the
														// clamp caps the speed at 6. Example: enx 100 with
														// target 400 gives 6.25, clamped to 6.
														encvx=Mathf.Clamp((UnityEngine.Random.Range(5,86)*8-enx)/48,-6.0f,6.0f);
														encvy=0.0f;
												} else if(ena[1]==2) {
														// Action 2 lasts 45..150 calls, always a multiple of
														// 15.
														ena[2]=(UnityEngine.Random.Range(0,8)+3)*15;
														encvx=0.0f;
														encvy=0.0f;
												} else if(ena[1]==3) {
														// Action 3 lasts 30, 60 or 90 calls, one 30-call
														// burst each.
														ena[2]=(UnityEngine.Random.Range(0,3)+1)*30;
														encvx=0.0f;
														encvy=0.0f;
												} else if(ena[1]==4) {
														// 112 is a waiting marker: the boss keeps sinking
														// until the position test in actions 4/10/11 stops
														// it and starts counting down from 111.
														ena[2]=112; //SE終わって0.5秒花が出るまで間を置く。
														encvx=0.0f;
														encvy=-4.0f;
												} else if(ena[1]==5 || ena[1]==6) {
														soundM.sePlay(12,0.75f); //SE投下
														ena[2]=45; //行動終了まで4秒
														encvx=0.0f;
														encvy=0.0f;
												} else if(ena[1]==7 || ena[1]==9) {
														// ena[2]=2 marks the first phase of actions 7/9:
														// rise at 6 per call until the boss is above
														// fldh*16+20.
														ena[2]=2;
														encvx=0.0f;
														encvy=6;
												} else if(ena[1]==8 || ena[1]==12) {
														ena[2]=15;
														encvx=0.0f;
														encvy=0.0f;
												} else if(ena[1]==10 || ena[1]==11) {
														ena[2]=112; //SE終わって0.5秒花が出るまで間を置く。
														encvx=0.0f;
														encvy=-2;
												}
										}
										break;
								case 1: //1.5秒かけて停止し、その後0.5秒記憶中。これだけワープして停止
										ena[2]--;
										if(ena[2]%8==0) {
												encvy=1.5f;
										} else if(ena[2]%8==4) {
												encvy=-1.5f;
										}
										if(ena[2]==0) {
												ena[1]=0;
												ena[2]=33;
												encvx=0.0f;
												encvy=0.0f;
										}
										break;
								case 2: //(3+n)秒の間0.5cy変化ごとにレインを放つ、一体一回。
										ena[2]--;
										// A countdown starting at 15n fires n shots, at 15n-1,
										// 15n-16 and so on; e.g. 45 fires at 44, 29 and 14.
										if(ena[2]%15==14) {
												soundM.sePlay(34,0.75f); //レーザー系
												enpEB.EnemyBorn(-1,92,enx,eny,false,722.0f,0.0f,null);
										} else if(ena[2]==0.0f) {
												ena[1]=1;
												ena[2]=49; //突進4秒
												encvx=Mathf.Clamp((UnityEngine.Random.Range(5,86)*8-enx)/48,-6.0f,6.0f);
												encvy=0.0f;
										}
										break;
								case 3: //(1+n)秒の間0.125秒ごとにパーが5°ずれている状態で60度間隔で6回放つ、一体一回。
										ena[2]--;
										// Re-aims once per 30-call block. Atan2 in degrees lies in
										// (-180,180]; adding 360, rounding and taking %360 stores
										// a whole angle in 0..359, e.g. -90 becomes 270.
										if(ena[2]%30==29) { //発射前に照準合わせ
												float deg=Mathf.Atan2(Game_MyCtrl.myy-eny,Game_MyCtrl.myx-enx)*180/Mathf.PI;
												deg=Mathf.RoundToInt(deg+360)%360;
												ena[3]=deg;
										}
										// Within each block the shots go out at remainders 29, 24,
										// 19 and 14, four volleys along the angle stored in
										// ena[3]. The aiming at 29 happens first, on the same
										// call.
										if(ena[2]%5==4 && ena[2]%30>9) {
												soundM.sePlay(34,0.75f); //レーザー系
												enpEB.EnemyBorn(-1,92,enx,eny,false,362.0f+ena[3],0.0f,null);
										} else if(ena[2]==0.0f) {
												ena[1]=1;
												ena[2]=49; //突進4秒
												encvx=Mathf.Clamp((UnityEngine.Random.Range(5,86)*8-enx)/48,-6.0f,6.0f);
												encvy=0.0f;
										}
										break;
								case 4: //画面外に消えて射線に入る→ピンポイント射線を右左の流れで2秒間,0.0625秒ごとに放つ
								case 10: //画面外に消えて射線に入る→花を2秒間,0.25秒ごとに左右対称に放つ
								case 11: //画面外に消えて射線に入る→花を2秒間,0.25秒ごとに右周りに放つ
										// Only countdown values 111..1 enter this branch; 112
										// (still sinking) and 0 (leaving) go to the else branch.
										if(111>=ena[2] && ena[2]>0) {
												ena[2]--;
												// After the decrement, volleys fire at ena[2] = 108,
												// 104, …, 64: twelve volleys, one every four calls.
												if(ena[2]>60 && (ena[2]-60)%4==0) {
														if(ena[1]==4) {
																soundM.sePlay(34,0.75f); //レーザー系
																// Action 4 always fires horizontally, choosing one
																// of two fixed values by which side the player is
																// on.
																if(enx<=Game_MyCtrl.myx) {
																		enpEB.EnemyBorn(-1,92,enx,eny,false,362.0f,0.0f,null);
																} else {
																		enpEB.EnemyBorn(-1,92,enx,eny,false,542.0f,0.0f,null);
																}
														} else if(ena[1]==10) {
																soundM.sePlay(34,0.75f); //レーザー系
																for(int i=0; i<4; i++) {
																		// The four shots use ena[3] plus 315, 345, 15 and 45
																		// taken mod 360, a fan from 45° below to 45° above
																		// the angle stored when the descent stopped.
																		// Example: ena[3]=90 gives 45, 75, 105 and 135.
																		enpEB.EnemyBorn(-1,92,enx,eny,false,362.0f+((i)*30+ena[3]+315)%360,0.0f,null);
																}
														} else {
																soundM.sePlay(34,0.75f); //レーザー系
																// k = floor((ena[2]-60)/4) runs from 12 down to 1.
																// The two angles are (315+12k) and (225-12k) mod
																// 360, which always sum to 540 mod 360, so they
																// sweep as a mirrored pair; k=12 gives 99 and 81.
																enpEB.EnemyBorn(-1,92,enx,eny,false,362+(675+Mathf.FloorToInt((ena[2]-60)/4)*12)%360,0.0f,null);
																enpEB.EnemyBorn(-1,92,enx,eny,false,362+(585-Mathf.FloorToInt((ena[2]-60)/4)*12)%360,0.0f,null);
														}
												}
												// When the countdown finishes, the boss rises at 4
												// per call and the else branch waits for it to
												// leave.
												if(ena[2]==0) {
														encvx=0.0f;
														encvy=4.0f;
												}
										} else { //より自機に近づいて消えて初期形態
												if(ena[2]==112) {
														// Action 4 stops just below the player's height
														// (myy-4); actions 10/11 stop once eny is at or
														// below 120.
														if((ena[1]==4 && eny<=Game_MyCtrl.myy-4) || (ena[1]!=4 && eny<=120)) {
																encvx=0.0f;
																encvy=0.0f;
																ena[2]--;
																if(ena[1]==10) {
																		float deg=Mathf.Atan2(Game_MyCtrl.myy-eny,Game_MyCtrl.myx-enx)*180/Mathf.PI;
																		deg=Mathf.RoundToInt(deg+360)%360;
																		ena[3]=deg;
																}
														}
												}
												if(ena[2]==0) {
														// Once the boss has risen to 212 or higher, it is
														// put back at 208 and the dash begins.
														if(eny>=212) {
																ena[1]=1;
																ena[2]=49; //突進4秒
																eny=208;
																encvx=Mathf.Clamp((UnityEngine.Random.Range(5,86)*8-enx)/48,-6.0f,6.0f);
																encvy=0.0f;
														}
												}
										}
										break;
								case 5: //一番上からプチデビによるガード+バウンド弾を0.25秒間隔で横切りだが正面は右方向のみ。
								case 6: //一番上からプチデビによるガード+ウェーブバウンド弾を0.25秒間隔で横切りだが正面は右方向に9°のみ。
								case 8: //一番上から花が囲いレーザー検知の棒により正面から左に9個バウンド弾を0.25秒間隔で発射。左側は消える。
								case 12: //一番上から花が囲いレーザー検知の棒により正面から右に9個バウンド弾を0.25秒間隔で発射。左側は消える。
										ena[2]--;
										// Each of these actions fires exactly once, when the
										// countdown reaches 14. With 15 (actions 8/12) that is the
										// first call; with 45 (actions 5/6) it comes after 31
										// calls.
										if(ena[2]==14) {
												if(ena[1]==5) {
														soundM.sePlay(8,0.75f); //かわいいボール系
														enpEB.EnemyBorn(-1,90,enx,eny,false,721.0f,0.0f,null);
												} else if(ena[1]==6) {
														soundM.sePlay(8,0.75f); //かわいいボール系
														enpEB.EnemyBorn(-1,93,enx,eny,false,360.0f,0.0f,null);
												} else if(ena[1]==8) {
														soundM.sePlay(34,0.75f); //レーザー系
														enpEB.EnemyBorn(-1,92,enx,eny,false,723.0f,0.0f,null);
												} else {
														soundM.sePlay(33,0.75f); //扇系
														soundM.sePlay(34,0.75f); //レーザー系
														enpEB.EnemyBorn(-1,92,enx,eny,false,1446.0f, 0.0f,null);
												}
										} else if(ena[2]==0) {
												// Only action 8 goes straight back to idle with a
												// fresh 65-call countdown; the others dash.
												if(ena[1]==8) { //花からの攻撃。元の位置に戻る。
														ena[1]=0;
														ena[2]=65;
														encvx=0.0f;
														encvy=0.0f;
												} else {
														ena[1]=1;
														ena[2]=49; //突進4秒
														encvx=Mathf.Clamp((UnityEngine.Random.Range(5,86)*8-enx)/48,-6.0f,6.0f);
														encvy=0.0f;
												}
										}
										break;
								case 7: //一番下から画面端までうねうね移動して10.25×n cy移動後0.5秒花弾を3^n個放つ。撃破必須。
								case 9: //一番下から画面端まで移動して10.25×n cy移動後0.5秒最大150°扇型弾3^n個放つ。撃破必須。
										if(ena[2]==2) { //最初の移動へ
												// Above the field the boss is moved just past the
												// edge nearer to it: x ≤ fldw*8 goes to the left at
												// -24 and moves right, otherwise it goes to the
												// right at fldw*16+24 and moves left. Action 7
												// sweeps at 7.5 along myy-4; action 9 sweeps at 3
												// along y 152.
												if(eny>=Game_StageInit.fldh*16+20) {
														if(ena[1]==7) {
																soundM.sePlay(28,0.75f); //ボイス系
														}
														ena[2]=1;
														encvy=0.0f;
														if(ena[1]==7) {
																eny=Game_MyCtrl.myy-4; //すれすれで動く
																if(Game_StageInit.fldw*8 >=enx) {
																		enx=-24;
																		encvx=7.5f;
																} else {
																		enx=Game_StageInit.fldw*16+24;
																		encvx=-7.5f;
																}
														} else {
																eny=152;
																if(Game_StageInit.fldw*8 >=enx) {
																		enx=-24;
																		encvx=3.0f;
																} else {
																		enx=Game_StageInit.fldw*16+24;
																		encvx=-3.0f;
																}
														}
												}
										} else if(ena[2]==1) { //30cyごとにうねり
												// Leaving past the far edge ends the sweep: the boss
												// reappears above the field at a random x and falls
												// at 6 per call.
												if((encvx>0 && enx>=Game_StageInit.fldw*16+24) || (encvx<0 && enx<=-24)) {
														ena[2]=0; //移動終了へ
														enx=UnityEngine.Random.Range(5,86)*8;
														eny=Game_StageInit.fldh*16+20;
														encvx=0.0f;
														encvy=-6.0f;
												}
												if(ena[1]==9) { //扇型弾だけ別に撒く
														// The modulo measures distance from the starting
														// edge. At speed 3 from -24 the distance grows in
														// steps of 3, so the three shots 30 apart go out
														// every tenth call (first at enx 6). Action 7 drops
														// nothing here.
														if((encvx>0 && (-24+enx)%30==0) || (encvx<0 && (Game_StageInit.fldw*16+24-enx)%30==0)) {
																soundM.sePlay(34,0.75f); //レーザー系
																enpEB.EnemyBorn(-1,92,enx-30,eny,false,270.0f,0.0f,null);
																enpEB.EnemyBorn(-1,92,enx   ,eny,false,270.0f,0.0f,null);
																enpEB.EnemyBorn(-1,92,enx+30,eny,false,270.0f,0.0f,null);
														}
												}
										} else if(ena[2]==0) { //移動終了後
												// After falling to 212 or lower the boss is reset to
												// 208 and dashes.
												if(eny<=212) {
														ena[1]=1;
														ena[2]=49; //突進4秒
														eny=208;
														encvx=Mathf.Clamp((UnityEngine.Random.Range(5,86)*8-enx)/48,-6.0f,6.0f);
														encvy=0.0f;
												}
										}
										break;
						}
				
						envx+=encvx;
						envy+=encvy;
						enx+=envx;
						eny+=envy;
				
				} else {
						// While dying, vertical speed loses 0.125 each call, so the body arcs and
						// falls; its horizontal speed is kept.
						encvy+=-0.125f;
						envx+=encvx;
						envy+=encvy;
						enx+=envx;
						eny+=envy;
				}
		}
		
		/// <summary>
		/// Horizontal shot; its speed depends on enn: 59 moves at 4.5, 60 at 5.0, and each step
		/// adds 0.5. enn-59 also indexes the sprite; ena[0]==0 sends it right, any other value left
		/// and flipped.
		/// </summary>
		private void Shot0() {
				//初期化
				if(ent==0) {
						if(ena[0]==0) {
								encvx=(enn-59)*0.5f+4.5f;
								encvy=0;
								enSR.sprite=Shot0_Chr[enn-59];
								enSR.flipX=false;
								enSR.flipY=false;
						} else {
								encvx=-((enn-59)*0.5f+4.5f);
								encvy=0;
								enSR.sprite=Shot0_Chr[enn-59];
								enSR.flipX=true;
								enSR.flipY=false;
						}
				}
				envx=0.0f;
				envy=0.0f;

				if(!endie) {
						envx+=encvx;
						envy+=encvy;
						// SpHitBG takes the type, position and both velocity pairs and hands back
						// the new position in shb.x/shb.y and the carried velocity in shb.z/shb.w.
						// A zero horizontal velocity in the result is what removes this shot.
						shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
						enx=shb.x;
						eny=shb.y;
						encvx=shb.z;
						encvy=shb.w;
						if(encvx==0.0f) {
								DestroyEnemy();
								return;
						}
				}
		}
		
		/// <summary>
		/// Same movement and removal rule as Shot0, at a fixed speed of 6 and one sprite.
		/// </summary>
		private void CopyRay() {
				//初期化
				if(ent==0) {
						if(ena[0]==0) {
								encvx=6.0f;
								encvy=0;
						} else {
								encvx=-6.0f;
								encvy=0;
						}
						enSR.sprite=CopyRay_Chr[0];
						enSR.flipX=false;
						enSR.flipY=false;
				}
				envx=0.0f;
				envy=0.0f;

				if(!endie) {
						envx+=encvx;
						envy+=encvy;
						shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
						enx=shb.x;
						eny=shb.y;
						encvx=shb.z;
						encvy=shb.w;
						if(encvx==0.0f) {
								DestroyEnemy();
								return;
						}
				}
		}
		
		private void Yoyo() {
				//初期化
				if(ent==0) {
						// ena[0] 0..14 picks one of fifteen launch directions stepping around the
						// circle. The components are 0, ±0.5 or ±1 and are not normalised, so
						// diagonals start faster than the axes.
						switch((int)ena[0]) {
								case 0:
										encvx=0.5f;
										encvy=-1.0f;
										break;
								case 1:
										encvx=1.0f;
										encvy=-1.0f;
										break;
								case 2:
										encvx=1.0f;
										encvy=-0.5f;
										break;
								case 3:
										encvx=1.0f;
										encvy=0.0f;
										break;
								case 4:
										encvx=1.0f;
										encvy=0.5f;
										break;
								case 5:
										encvx=1.0f;
										encvy=1.0f;
										break;
								case 6:
										encvx=0.5f;
										encvy=1.0f;
										break;
								case 7:
										encvx=0.0f;
										encvy=1.0f;
										break;
								case 8:
										encvx=-0.5f;
										encvy=1.0f;
										break;
								case 9:
										encvx=-1.0f;
										encvy=1.0f;
										break;
								case 10:
										encvx=-1.0f;
										encvy=0.5f;
										break;
								case 11:
										encvx=-1.0f;
										encvy=0.0f;
										break;
								case 12:
										encvx=-1.0f;
										encvy=-0.5f;
										break;
								case 13:
										encvx=-1.0f;
										encvy=-1.0f;
										break;
								case 14:
										encvx=-0.5f;
										encvy=-1.0f;
										break;
						}
						// enn 63 uses scale 6 and the small sprite; any other enn uses 9 and the
						// large sprite.
						if(enn==63) {
								encvx*=6.0f;
								encvy*=6.0f;
								enSR.sprite=YoyoS_Chr[0];
								enSR.flipX=false;
								enSR.flipY=false;
						} else {
								encvx*=9.0f;
								encvy*=9.0f;
								enSR.sprite=YoyoL_Chr[0];
								enSR.flipX=false;
								enSR.flipY=false;
						}
				}
				envx=0.0f;
				envy=0.0f;

				if(!endie) {
				
						// Homing begins at ent 10 for enn 63 and at ent 15 for enn 64, or at once
						// when ena[0] is 16. The aim point is 3 below myy, and the speed is then
						// exactly 6 or 9 toward it.
						if(ent>=(enn-63)*5+10 || ena[0]==16.0f) {
								float rad=Mathf.Atan2(Game_MyCtrl.myy-3-eny,Game_MyCtrl.myx-enx);
								if(enn==63) {
										encvx=Mathf.Cos(rad)*6.0f;
										encvy=Mathf.Sin(rad)*6.0f;
								} else {
										encvx=Mathf.Cos(rad)*9.0f;
										encvy=Mathf.Sin(rad)*9.0f;
								}
						}
						envx+=encvx;
						envy+=encvy;
						enx+=envx;
						eny+=envy;
				
				}
		}
		
		/// <summary>
		/// Stationary slash that fades: alpha is 1-ent/10, e.g. 0.5 at ent 5, and it is removed
		/// once ent reaches 10.
		/// </summary>
		private void SwordS() {
				//初期化
				if(ent==0) {
						enSR.color=new Color(1.0f,1.0f,1.0f,1.0f);
						
						if(ena[0]==0) {
								enSR.sprite=SwordS_Chr[0];
								enSR.flipX=false;
								enSR.flipY=false;
						} else {
								enSR.sprite=SwordS_Chr[0];
								enSR.flipX=true;
								enSR.flipY=false;
						}
				}
				envx=0;
				envy=0;

				if(!endie) {
						if(ent>=10) {
								DestroyEnemy();
								return;
						}
						enSR.color=new Color(1.0f,1.0f,1.0f,1.0f-ent/10.0f);
				}
		}
		
		/// <summary>
		/// Travels at 6 with wall handling by SpHitBG and is removed at ent 15 or when its
		/// horizontal velocity comes back as 0.
		/// </summary>
		private void SwordW() {
				//初期化
				if(ent==0) {
						if(ena[0]==0) {
								encvx=6.0f;
								encvy=0;
								enSR.sprite=SwordS_Chr[0];
								enSR.flipX=false;
								enSR.flipY=false;
						} else {
								encvx=-6.0f;
								encvy=0;
								enSR.sprite=SwordS_Chr[0];
								enSR.flipX=true;
								enSR.flipY=false;
						}
				}
				envx=0.0f;
				envy=0.0f;

				if(!endie) {
						envx+=encvx;
						envy+=encvy;
						shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
						enx=shb.x;
						eny=shb.y;
						encvx=shb.z;
						encvy=shb.w;
						if(ent>=15 || encvx==0.0f) {
								DestroyEnemy();
								return;
						}
				}
		}
		
		/// <summary>
		/// Falls at 8 per call at 75% opacity and is removed as soon as Game_MyCtrl.myj reads 0.
		/// </summary>
		private void SwordF() {
				//初期化
				if(ent==0) {
						encvx=0;
						encvy=-8;
						enSR.color=new Color(1.0f,1.0f,1.0f,0.75f);
						
						if(ena[0]==0) {
								enSR.sprite=SwordF_Chr[0];
								enSR.flipX=false;
								enSR.flipY=false;
						} else {
								enSR.sprite=SwordF_Chr[0];
								enSR.flipX=true;
								enSR.flipY=false;
						}
				}
				envx=0;
				envy=0;

				if(!endie) {
						envx+=encvx;
						envy+=encvy;
						enx+=envx;
						eny+=envy;
						if(Game_MyCtrl.myj==0) {
								DestroyEnemy();
								return;
						}
				}
		}
		
		private void Grenade0() {
				//初期化
				if(ent==0) {
						// Lobbed arc: ±1.25 sideways and 3.625 upward.
						if(ena[0]==0) {
								encvx=1.25f;
								encvy=3.625f;
						} else {
								encvx=-1.25f;
								encvy=3.625f;
						}
						enSR.sprite=Grenade_Chr[0];
						enSR.flipX=false;
						enSR.flipY=false;
				}
				envx=0.0f;
				envy=0.0f;

				if(!endie) {
						// Gravity of 0.25 per call, capped at -6.5. The climb ends after 14 calls
						// (3.625-14*0.25 = 0.125), and the cap is reached on the 41st call.
						encvy-=0.25f;
						if(encvy<-6.5f) {
								encvy=-6.5f;
						}
						envx+=encvx;
						envy+=encvy;
						shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
						enx=shb.x;
						eny=shb.y;
						encvx=shb.z;
						encvy=shb.w;
						// Explodes on a zero horizontal result from SpHitBG or at ent 120. It
						// marks itself dying before removal, so Game_MyCtrl.myatcn is decremented
						// once here, and it spawns a type 97 object at the adjusted position.
						if(encvx==0.0f || ent>=120) {
								soundM.sePlay(25,0.75f); //爆発
								if(!endie) {
										endie=true;
										Game_MyCtrl.myatcn--;
								}
								enpEB.EnemyBorn(-1,97,enx+px,eny+py,false,0,1.0f,null);
								DestroyEnemy();
								return;
						}
				}
		}
		
		private void SKick() {
				float[] temp=new float[2];
				
				//初期化
				if(ent==0) {
						encvx=0;
						encvy=0;
				}
				envx=0.0f;
				envy=0.0f;
				
				// anit cycles 0..3 and anic = floor(anit/2) gives 0,0,1,1, so each of the two
				// sprites shows for two calls.
				anit=(anit+1)%4; //8cycle
				anic=Mathf.FloorToInt(anit/2);
				enSR.sprite=SKick_Chr[anic];
				enSR.flipX=false;
				enSR.flipY=false;

				if(!endie) {
						// Stays glued to the player's position every call and never moves by
						// velocity. Its scale depends on Game_WarpJudge.wpnp[4].
						enx=Game_MyCtrl.myx;
						eny=Game_MyCtrl.myy;
						if(Game_WarpJudge.wpnp[4]) {
								transform.localScale=new Vector3(0.015625f,0.015625f,transform.localScale.z);
						} else {
								transform.localScale=new Vector3(0.0125f  ,0.0125f  ,transform.localScale.z);
						}
						// It exists for ent 0 to 3 only.
						if(ent>=4) { //蹴りの射程を広げないこと
								DestroyEnemy();
								return;
						}
				}
		}
		
		private void Teal() {
				//初期化
				envx=0.0f;
				envy=0.0f;
				// Needs its owner in enp; with none it removes itself on the first call.
				if(enp==null) {
						DestroyEnemy();
						return;
				}
				
				Vector3 temp=enp.GetComponent<Game_EnemyCtrl>().GetPos();
				
				enSR.sprite=Teal_Chr[0];
				// Sits 24 to the player's side of the owner's x and faces outward; its y is left
				// unchanged.
				if(temp.x<=Game_MyCtrl.myx) {
						enx=temp.x+24.0f;
						enSR.flipX=false;
						enSR.flipY=false;
				} else {
						enx=temp.x-24.0f;
						enSR.flipX=true;
						enSR.flipY=false;
				}
				// Survives only while the owner's GetAct(1) returns exactly 1.
				if(enp.GetComponent<Game_EnemyCtrl>().GetAct(1)!=1.0f) { //行動終了時に消滅
						DestroyEnemy();
						return;
				}
		}
		
		private void Boomerang() {
				//初期化
				if(ent==0) {
						// Thrown at 6.25; each call removes 0.125 of speed in the throw direction.
						// It stops after 50 calls, comes back, and after 100 calls has net moved
						// -6.25 along the throw (625 - 0.125*5050).
						if(ena[0]==0) {
								encvx=6.25f;
								encvy=0;
						} else {
								encvx=-6.25f;
								encvy=0;
						}
				}
				envx=0.0f;
				envy=0.0f;

				// Four sprites, five calls each, over a 20-call cycle.
				anit=(anit+1)%20;
				if(anit<5) {
						anic=0;
				} else if(anit<10) {
						anic=1;
				} else if(anit<15) {
						anic=2;
				} else {
						anic=3;
				}
				enSR.sprite=Boomerang_Chr[anic];
				if(ena[0]==0) {
						enSR.flipX=false;
						enSR.flipY=false;
				} else {
						enSR.flipX=true;
						enSR.flipY=false;
				}

				if(!endie) {
						if(ena[0]==0) {
								encvx-=0.125f;
						} else {
								encvx+=0.125f;
						}
						envx+=encvx;
						envy+=encvy;
						enx+=envx;
						eny+=envy;
						if(ent>=100) {
								DestroyEnemy();
								return;
						}
				}
		}
		
		private void Grenade1() {
				//初期化
				if(ent==0) {
						// Horizontal speed is the gap to the player divided by 32, so it would
						// cover that gap in 32 calls; e.g. a gap of 64 gives 2 per call.
						encvx=(Game_MyCtrl.myx-enx)/32.0f;
						encvy=4.125f;
						enSR.sprite=Grenade_Chr[1];
						enSR.flipX=false;
						enSR.flipY=false;
				}
				envx=0.0f;
				envy=0.0f;

				if(!endie) {
						encvy-=0.25f;
						if(encvy<-6.5f) {
								encvy=-6.5f;
						}
						envx+=encvx;
						envy+=encvy;
						shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
						enx=shb.x;
						eny=shb.y;
						encvx=shb.z;
						encvy=shb.w;
						// SpHitBG signals a wall by returning ±100 in one component; each wall
						// case plays the same sound, spawns type 97 with the same arguments, and
						// removes the shot.
						if(encvy==-100.0f) { //下の壁にぶつかって消滅する
								soundM.sePlay(13,0.75f); //跳ね返り音
								enpEB.EnemyBorn(-1,97,enx+px,eny+py,false, 1.0f, 0.0f,null);
								DestroyEnemy();
								return;
						} else if(encvy==100.0f) { //上の壁にぶつかって消滅する
								soundM.sePlay(13,0.75f); //跳ね返り音
								enpEB.EnemyBorn(-1,97,enx+px,eny+py,false, 1.0f, 0.0f,null);
								DestroyEnemy();
								return;
						} else if(encvx==100.0f) { //右の壁にぶつかって消滅する
								soundM.sePlay(13,0.75f); //跳ね返り音
								enpEB.EnemyBorn(-1,97,enx+px,eny+py,false, 1.0f, 0.0f,null);
								DestroyEnemy();
								return;
						} else if(encvx==-100.0f) { //左の壁にぶつかって消滅する
								soundM.sePlay(13,0.75f); //跳ね返り音
								enpEB.EnemyBorn(-1,97,enx+px,eny+py,false, 1.0f, 0.0f,null);
								DestroyEnemy();
								return;
						}
				}
		}
		
		/// <summary>
		/// Fires at 3.5 straight at the player's position at launch.
		/// </summary>
		private void Missile0() { //壁に当たらなければ消えず永久に直進する
				//初期化
				if(ent==0) {
						enlife=0.5f; //すべての物の射程を半分にする。
						float rad=Mathf.Atan2(Game_MyCtrl.myy-eny,Game_MyCtrl.myx-enx);
						encvx=Mathf.Cos(rad)*3.5f;
						encvy=Mathf.Sin(rad)*3.5f;
				}
				envx=0.0f;
				envy=0.0f;

				anit=(anit+1)%4;
				enSR.sprite=Missile_Chr[0];
				// The vertical flip toggles every two calls while the rotation follows the
				// velocity's angle in degrees.
				if(anit<2) {
						enSR.flipX=false;
						enSR.flipY=false;
				} else {
						enSR.flipX=false;
						enSR.flipY=true;
				}
				transform.rotation=Quaternion.Euler(0.0f,0.0f,Mathf.Atan2(encvy,encvx)*180/Mathf.PI);
				
				if(!endie) {
						envx+=encvx;
						envy+=encvy;
						shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
						enx=shb.x;
						eny=shb.y;
						encvx=shb.z;
						encvy=shb.w;
						// Only a horizontal result of exactly 100 removes it; nothing here ends it
						// by time.
						if(encvx==100.0f) {
								DestroyEnemy();
								return;
						}
				}
		}
		
		private void Missile1() {
				float[] temp=new float[3]; //緯度，x方向，y方向
				
				//初期化
				if(ent==0) {
						enlife=0.5f; //すべての物の射程を半分にする。
						// Starts slow, 0.25 toward the player.
						temp[0]=Mathf.Atan2(Game_MyCtrl.myy-eny,Game_MyCtrl.myx-enx);
						encvx=Mathf.Cos(temp[0])*0.25f;
						encvy=Mathf.Sin(temp[0])*0.25f;
				}
				envx=0.0f;
				envy=0.0f;

				anit=(anit+1)%4;
				enSR.sprite=Missile_Chr[1];
				if(anit<2) {
						enSR.flipX=false;
						enSR.flipY=false;
				} else {
						enSR.flipX=false;
						enSR.flipY=true;
				}
				// The angle comes from the velocity before this call's steering, so the sprite
				// lags one call behind.
				transform.rotation=Quaternion.Euler(0.0f,0.0f,Mathf.Atan2(encvy,encvx)*180/Mathf.PI);
				
				if(!endie) {
						// Steers each call: it adds 0.0625 along the current direction to the
						// player, then caps each component at twice that direction's component on
						// the player's side only. Example: player directly right, so x speed rises
						// from 0.25 to its cap of 2 in 28 calls.
						temp[0]=Mathf.Atan2(Game_MyCtrl.myy-eny,Game_MyCtrl.myx-enx);
						temp[1]=Mathf.Cos(temp[0]);
						temp[2]=Mathf.Sin(temp[0]);
						encvx+=temp[1]*0.0625f;
						encvy+=temp[2]*0.0625f;
						if(temp[1]>=0) {
								encvx=Mathf.Min(encvx,temp[1]*2.0f);
						} else {
								encvx=Mathf.Max(temp[1]*2.0f,encvx);
						}
						if(temp[2]>=0) {
								encvy=Mathf.Min(encvy,temp[2]*2.0f);
						} else {
								encvy=Mathf.Max(temp[2]*2.0f,encvy);
						}
						envx+=encvx;
						envy+=encvy;
						shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
						enx=shb.x;
						eny=shb.y;
						encvx=shb.z;
						encvy=shb.w;
						// Removed on a wall result of 100, or at ent 300; only the timeout spawns
						// type 96.
						if(encvx==100.0f || ent>=300) {
								if(ent>=300) {
										enpEB.EnemyBorn(-1,96,enx+px,eny+py,false,0.0f,0.0f,null); //爆発消滅
								}
								DestroyEnemy();
								return;
						}
				}
		}
		
		private void Spark0() {
				float[] temp=new float[1];
				
				//初期化
				if(ent==0) {
						enlife=0.5f; //すべての物の射程を半分にする。
						// ena[0] packs two values: ena[0]%361 is the direction in degrees, with
						// 360 meaning aim at the player, and (int)(ena[0]/361) picks the sprite. 0
						// picks Burner, 1 picks Spark, 2 or more picks Ice. Example: 451 goes at
						// 90° with the Spark sprite; 721 aims at the player, also with Spark.
						if(ena[0]%361==360) {
								temp[0]=Mathf.Atan2(Game_MyCtrl.myy-eny,Game_MyCtrl.myx-enx);
						} else {
								temp[0]=ena[0]%361 * Mathf.Deg2Rad;
						}
						encvx=Mathf.Cos(temp[0])*3.5f;
						encvy=Mathf.Sin(temp[0])*3.5f;
						if((int)(ena[0]/361)==0) {
								enSR.sprite=Burner_Chr[2];
						} else if((int)(ena[0]/361)==1) {
								enSR.sprite=Spark_Chr[0];
						} else {
								enSR.sprite=Ice_Chr[1];
						}
				}
				envx=0.0f;
				envy=0.0f;
				
				// Only groups 1 and 2 spin, 12° per call.
				if((int)(ena[0]/361)==1 || (int)(ena[0]/361)==2) {
						transform.Rotate(new Vector3(0,0,12));
				}

				if(!endie) {
						envx+=encvx;
						envy+=encvy;
						enx+=envx;
						eny+=envy;
						// Flies straight at 3.5 and is removed at ent 15, with no wall check.
						if(ent>=15) {
								DestroyEnemy();
								return;
						}
				}
		}
		
		private void ShockW() {
				//初期化
				if(ent==0) {
						// ena[0] 0..5 gives speeds 5, 3.5 and 2, with even values going right and
						// odd values going left and flipped.
						switch((int)ena[0]) {
								case 0:
										encvx=5.0f;
										encvy=0.0f;
										enSR.flipX=false;
										enSR.flipY=false;
										break;
								case 1:
										encvx=-5.0f;
										encvy=0.0f;
										enSR.flipX=true;
										enSR.flipY=false;
										break;
								case 2:
										encvx=3.5f;
										encvy=0.0f;
										enSR.flipX=false;
										enSR.flipY=false;
										break;
								case 3:
										encvx=-3.5f;
										encvy=0.0f;
										enSR.flipX=true;
										enSR.flipY=false;
										break;
								case 4:
										encvx=2f;
										encvy=0;
										enSR.flipX=false;
										enSR.flipY=false;
										break;
								case 5:
										encvx=-2f;
										encvy=0;
										enSR.flipX=true;
										enSR.flipY=false;
										break;
						}
						enSR.sprite=ShockW_Chr[0];
				}
				envx=0.0f;
				envy=0.0f;

				if(!endie) {
						// Same gravity and cap as the grenades, so the wave drops onto the floor
						// and runs along it until SpHitBG returns a zero horizontal velocity.
						encvy-=0.25f;
						if(encvy<-6.5f) {
								encvy=-6.5f;
						}
						envx+=encvx;
						envy+=encvy;
						shb=new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
						enx=shb.x;
						eny=shb.y;
						encvx=shb.z;
						encvy=shb.w;
						if(encvx==0.0f) {
								DestroyEnemy();
								return;
						}
				}
		}
		
		private void Shot1() {
				//初期化
				if(ent==0) {
						// ena[0] 0..3 throws left at -0.75 to -3, 4..7 throws right at 0.75 to 3,
						// and 8 throws straight up; every case starts at 4.5 upward.
						switch((int)ena[0]) {
								case 0:
										encvx=-0.75f;
										encvy=4.5f;
										break;
								case 1:
										encvx=-1.5f;
										encvy=4.5f;
										break;
								case 2:
										encvx=-2.25f;
										encvy=4.5f;
										break;
								case 3:
										encvx=-3.0f;
										encvy=4.5f;
										break;
								case 4:
										encvx=0.75f;
										encvy=4.5f;
										break;
								case 5:
										encvx=1.5f;
										encvy=4.5f;
										break;
								case 6:
										encvx=2.25f;
										encvy=4.5f;
										break;
								case 7:
										encvx=3.0f;
										encvy=4.5f;
										break;
								case 8:
										encvx=0.0f;
										encvy=4.5f;
									break;
						}
						enSR.sprite=Grenade_Chr[0];
						enSR.flipX=false;
						enSR.flipY=false;
				}
				envx=0.0f;
				envy=0.0f;

				if(!endie) {
						// Falls under gravity with no wall check, and nothing in this method ever
						// removes it.
						encvy-=0.25f;
						if(encvy<-6.5f) {
								encvy=-6.5f;
						}
						envx+=encvx;
						envy+=encvy;
						enx+=envx;
						eny+=envy;
				}
		}
}
