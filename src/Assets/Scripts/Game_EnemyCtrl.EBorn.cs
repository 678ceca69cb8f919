/*
 * Sets up a freshly spawned enemy and lets other code read and change its state. EBorn looks up
 * scene objects by name and branches on the type number to set the collider box, nudge the spawn
 * point, fill the two hit values in enhitt, and for some types set a scale or tint. It then turns
 * the field coordinate into a world position using the scroll offset and stores the id, type,
 * position and act values while zeroing velocities, the timer and the other act slots. The short
 * accessors expose that state, and DestroyEnemy releases the boss and spawn-table references
 * before destroying the object.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour {

	/// <summary>
	/// x and y are field pixels, 16 per tile, as the tile lookups below show. The switch may shift
	/// them and may replace act0 before they are stored, so the stored values can differ from the
	/// ones passed in.
	/// </summary>
	public void EBorn	(int id, int num, float x, float y, bool die,
				float act0, float act1, GameObject parent)
	{
		// These Find lookups run on every spawn. The scene must contain objects named My,
		// EnemyParent, BGParent_Main and SoundManager, or the chained GetComponent calls fail on a
		// null result.
		myOB = GameObject.Find("My");
		enSR = this.GetComponent<SpriteRenderer>();
		enBC = this.GetComponent<BoxCollider2D>();
		enpEB	   = GameObject.Find ("EnemyParent").GetComponent<Game_EnemyBorn>();
		mainBGP    = GameObject.Find ("BGParent_Main").GetComponent<BGParent>();
		bgWJ	   = GameObject.Find ("BGParent_Main").GetComponent<Game_WarpJudge>();
		soundM    = GameObject.Find ("SoundManager").GetComponent<SoundManager>();

		// Every listed case sets the collider offset and size and both enhitt entries. A num with
		// no case leaves the collider, enhitt and coordinates as they were.
		switch (num)
		{
		case	0:
		case	7:
		case	17:
			enBC.offset = new Vector2 (0 , -2);
			enBC.size   = new Vector2 (14, 18);
			// Shifts the stored spawn y, not the collider. The shift is applied before the world
			// conversion at the end.
			y			+= 4;
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;

		case	1:
			enBC.offset = new Vector2 (  0,  0);
			enBC.size   = new Vector2 (14,  6);
			y			-= 4;
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;

		case	2:
		case	5:
		case	6:
		case	8:
		case	11:
		case	12:
		case	45:
		case	46:
		case	50:
		case	52:
		case	53:
		case	55:
			enBC.offset = new Vector2 (0 , -4);
			enBC.size   = new Vector2 (14, 22);
			y			+= 8;
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;

		case	3:
		case	4:
		case	16:
		case	21:
		case	22:
		case	23:
			enBC.offset = new Vector2 (  0,  0);
			enBC.size   = new Vector2 ( 14, 14);
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;

		case	9:
		case	10:
		case	19:
		case	56:
			enBC.offset = new Vector2 (0 ,  0);
			enBC.size   = new Vector2 (14, 22);
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;

		case	13:
		case	14:
			enBC.offset = new Vector2 ( 0,  0);
			enBC.size   = new Vector2 (22, 22);
			x			+= 8;
			y			-= 8;
			enhitt[0]	= 3;
			enhitt[1]	= 2;
			break;

		case	15:
			enBC.offset = new Vector2 ( 0,  0);
			enBC.size   = new Vector2 (14, 22);
			y			+= 4;
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;

		case	18:
			enBC.offset = new Vector2 ( 0,  0);
			enBC.size   = new Vector2 (14, 22);
			y			+= 4;
			enhitt[0]	= 1;
			enhitt[1]	= 2;
			break;

		case	20:
			enBC.offset = new Vector2 ( 0,  -4);
			enBC.size   = new Vector2 (14, 14);
			y			+= 4;
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;

		case	24:
			// The tile index is row-major: floor(y/16) * fldw + floor(x/16). For example, x=40,
			// y=20 and fldw=100 give 1*100+2 = 102. Tiles 12, 10 and 13 each pick an orientation,
			// and any other tile falls to the last branch. In every branch act0 is overwritten, so
			// the caller's act0 is ignored for this type.
			if	(Game_StageInit.fld[Mathf.FloorToInt(y/16)*Game_StageInit.fldw+Mathf.FloorToInt(x/16)] == 12) {
				enBC.offset = new Vector2 ( 0, -24);
				enBC.size   = new Vector2 (10, 46);
				y			-= 4;
				act0		= 1;
			}
			else if	(Game_StageInit.fld[Mathf.FloorToInt(y/16)*Game_StageInit.fldw+Mathf.FloorToInt(x/16)] == 10) {
				enBC.offset = new Vector2 (0 ,  24);
				enBC.size   = new Vector2 (10, 46);
				y			+= 4;
				act0		= 0;
			}
			else if	(Game_StageInit.fld[Mathf.FloorToInt(y/16)*Game_StageInit.fldw+Mathf.FloorToInt(x/16)] == 13) {
				enBC.offset = new Vector2 ( -24,  0);
				enBC.size   = new Vector2 (46, 10);
				x			-= 4;
				act0		= 3;
			}
			else {
				enBC.offset = new Vector2 ( 24,  0);
				enBC.size   = new Vector2 (46, 10);
				x			+= 4;
				act0		= 2;
			}
			// Starts with a y scale of 0, while the x scale keeps the same 0.01 factor used to
			// convert positions.
			transform.localScale = new Vector3 (0.01f, 0, this.transform.localScale.z);
			enhitt[0]	= 2;
			enhitt[1]	= 0;
			break;

		case	25:
			// Only the tile value 13 gives act0 1; anything else gives 0. The zero-size box and
			// zero hit values apply in both cases.
			if	(Game_StageInit.fld[Mathf.FloorToInt(y/16)*Game_StageInit.fldw+Mathf.FloorToInt(x/16)] == 13) {
				act0		= 1;
			}
			else {
				act0		= 0;
			}
			enBC.offset = new Vector2 ( 0,  0);
			enBC.size   = new Vector2 ( 0,  0);
			enhitt[0]	= 0;
			enhitt[1]	= 0;
			break;

		case	26:
		case	27:
		case	28:
		case	29:
		case	30:
		case	31:
		case	32:
		case	33:
		case	34:
		case	35:
		case	36:
		case	37:
		case	38:
			enBC.offset = new Vector2 (  0,  0);
			enBC.size   = new Vector2 ( 48,  8);
			// All thirteen types share one 48x8 box, and each spawn point moves 16 right and 4 up.
			x			+= 16;
			y			+= 4;
			enhitt[0]	= 7;
			enhitt[1]	= 0;
			break;

		case	39:
			enBC.offset = new Vector2 ( 0,  0);
			enBC.size   = new Vector2 ( 6,  6);
			enhitt[0]	= 1;
			enhitt[1]	= 0;
			break;

		case	40:
		case	43:
			enBC.offset = new Vector2 ( 0,  0);
			enBC.size   = new Vector2 ( 14,  14);
			enhitt[0]	= 1;
			enhitt[1]	= 0;
			break;

		case	41:
		case	42:
			enBC.offset = new Vector2 (  0,  0);
			enBC.size   = new Vector2 (  6, 14);
			enhitt[0]	= 1;
			enhitt[1]	= 0;
			break;

		case	44:
			enBC.offset = new Vector2 ( 0,  -4);
			enBC.size   = new Vector2 ( 64,  40);
			// Tints the sprite by Game_WarpJudge.stage. Stages 0 to 12 each have a colour, and any
			// other stage leaves the sprite colour unchanged.
			if		(Game_WarpJudge.stage == 0)
				enSR.color = new Color(1.0f,  0.4f,  0.4f);
			else if	(Game_WarpJudge.stage == 1)
				enSR.color = new Color(0.85f, 0.55f, 0.4f);
			else if	(Game_WarpJudge.stage == 2)
				enSR.color = new Color(0.7f,  0.7f,  0.4f);
			else if	(Game_WarpJudge.stage == 3)
				enSR.color = new Color(0.55f, 0.85f, 0.4f);
			else if	(Game_WarpJudge.stage == 4)
				enSR.color = new Color(0.4f,  1.0f,  0.4f);
			else if	(Game_WarpJudge.stage == 5)
				enSR.color = new Color(0.4f,  0.85f, 0.55f);
			else if	(Game_WarpJudge.stage == 6)
				enSR.color = new Color(0.4f,  0.7f,  0.7f);
			else if	(Game_WarpJudge.stage == 7)
				enSR.color = new Color(0.4f,  0.55f, 0.85f);
			else if	(Game_WarpJudge.stage == 8)
				enSR.color = new Color(0.4f,  0.4f,  1.0f);
			else if	(Game_WarpJudge.stage == 9)
				enSR.color = new Color(0.55f, 0.4f,  0.85f);
			else if	(Game_WarpJudge.stage == 10)
				enSR.color = new Color(0.7f,  0.4f,  0.7f);
			else if	(Game_WarpJudge.stage == 11)
				enSR.color = new Color(0.85f, 0.4f,  0.55f);
			else if	(Game_WarpJudge.stage == 12)
				enSR.color = new Color(0.6f,  0.6f,  0.6f);
			enhitt[0]	= 1;
			enhitt[1]	= 0;
			break;

		case	47:
			enBC.offset = new Vector2 (  0,  -10);
			enBC.size   = new Vector2 ( 22,   42);
			y			+= 24;
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;

		case	48:
			enBC.offset = new Vector2 (  0,  -14);
			enBC.size   = new Vector2 ( 46,   40);
			y			+= 32;
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;

		case	49:
			enBC.offset = new Vector2 (  0,  0);
			enBC.size   = new Vector2 ( 94,   158);
			x			+= 40;
			y			-= 72;
			enhitt[0]	= 0;
			enhitt[1]	= 1;
			break;

		case	54:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 (  46,  54);
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;

		case	57:
		case	58:
			enBC.offset = new Vector2 ( 0,  0);
			enBC.size   = new Vector2 (38, 30);
			y			-= 4;
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;

		case	59:
		case	60:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 (  10,  6);
			// For types 59 to 69, act1 of 0 gives nonzero hit values and any other act1 gives both
			// zero. Type 97 below follows the same rule.
			if		(act1 == 0) {
				enhitt[0]	= 1;
				enhitt[1]	= 0;
			}
			else {
				enhitt[0]	= 0;
				enhitt[1]	= 0;
			}
			break;

		case	61:
		case	62:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 (22,  10);
			if		(act1 == 0) {
				enhitt[0]	= 1;
				enhitt[1]	= 0;
			}
			else {
				enhitt[0]	= 0;
				enhitt[1]	= 0;
			}
			break;

		case	63:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 ( 6, 6);
			if		(act1 == 0) {
				enhitt[0]	= 1;
				enhitt[1]	= 0;
			}
			else {
				enhitt[0]	= 0;
				enhitt[1]	= 0;
			}
			break;

		case	64:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 (22, 22);
			if		(act1 == 0) {
				enhitt[0]	= 1;
				enhitt[1]	= 2;
			}
			else {
				enhitt[0]	= 0;
				enhitt[1]	= 0;
			}
			break;

		case	65:
			enBC.offset = new Vector2 (  0,  0);
			enBC.size   = new Vector2 ( 30, 22);
			if		(act1 == 0) {
				enhitt[0]	= 4;
				enhitt[1]	= 0;
			}
			else {
				enhitt[0]	= 0;
				enhitt[1]	= 0;
			}
			break;
		
		case	66:
			enBC.offset = new Vector2 (  0,  0);
			enBC.size   = new Vector2 ( 30, 22);
			// Type 66 starts at half the 0.01 scale in both axes.
			transform.localScale = new Vector3 (0.005f, 0.005f, this.transform.localScale.z);
			if		(act1 == 0) {
				enhitt[0]	= 4;
				enhitt[1]	= 0;
			}
			else {
				enhitt[0]	= 0;
				enhitt[1]	= 0;
			}
			break;
		
		case	67:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 ( 30, 46);
			if		(act1 == 0) {
				enhitt[0]	= 4;
				enhitt[1]	= 2;
			}
			else {
				enhitt[0]	= 0;
				enhitt[1]	= 0;
			}
			break;

		case	68:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 ( 6,  6);
			if		(act1 == 0) {
				enhitt[0]	= 1;
				enhitt[1]	= 1;
			}
			else {
				enhitt[0]	= 0;
				enhitt[1]	= 0;
			}
			break;

		case	69:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 ( 48,  48);
			transform.localScale = new Vector3 (0.01f, 0.01f, this.transform.localScale.z);
			if		(act1 == 0) {
				enhitt[0]	= 1;
				enhitt[1]	= 2;
			}
			else {
				enhitt[0]	= 0;
				enhitt[1]	= 0;
			}
			break;

		case	70:
		case	80:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 ( 30, 12);
			enhitt[0]	= 1;
			enhitt[1]	= 0;
			break;

		case	71:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 ( 14,  6);
			enhitt[0]	= 4;
			enhitt[1]	= 0;
			break;

		case	72:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 ( 14,  14);
			enhitt[0]	= 0;
			enhitt[1]	= 0;
			break;

		case	73:
		case	74:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 ( 6, 6);
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;
		
		case	75:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 ( 14, 14);
			// (int) truncates toward zero, so act0 from 0 to 360 gives tier 0 and hit value 2, 361
			// to 721 gives tier 1 and 3, and anything higher gives 5. For example, act0 = 400
			// gives 1.108, so tier 1 and enhitt[0] = 3. act0 = -400 truncates to -1, which lands
			// in the last branch.
			if		((int)(act0/361f) == 0)
				enhitt[0]	= 2;
			else if	((int)(act0/361f) == 1)
				enhitt[0]	= 3;
			else
				enhitt[0]	= 5;
			enhitt[1]	= 0;
			break;

		case	76:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 (  22, 14);
			enhitt[0]	= 1;
			enhitt[1]	= 0;
			break;

		case	77:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 ( 6, 6);
			enhitt[0]	= 1;
			enhitt[1]	= 2;
			break;

		case	78:
			enBC.offset = new Vector2 (  0, 0);
			// Uses the same act0/361 tiers as type 75, but here the tier picks the box size: 6, 10
			// or 26 square.
			if		((int)(act0/361f) == 0)
				enBC.size   = new Vector2 (6, 6);
			else if	((int)(act0/361f) == 1)
				enBC.size   = new Vector2 (10, 10);
			else
				enBC.size   = new Vector2 (26, 26);
			enhitt[0]	= 5;
			enhitt[1]	= 0;
			break;

		case	79:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 ( 14, 6);
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;

		case	81:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 ( 10, 10);
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;

		case	82:
			enBC.offset = new Vector2 (  0, 0);
			enBC.size   = new Vector2 ( 10, 10);
			enhitt[0]	= 2;
			enhitt[1]	= 1;
			break;

		case	83:
			enBC.offset = new Vector2 ( 0 ,  24);
			enBC.size   = new Vector2 (10, 46);
			transform.localScale = new Vector3 (0.01f, 0, this.transform.localScale.z);
			enhitt[0]	= 2;
			enhitt[1]	= 0;
			break;

		case	51:
		case	84:
		case	86:
		case	94:
			enBC.offset = new Vector2 (  0,  0);
			enBC.size   = new Vector2 (  1,  1);
			enhitt[0]	= 0;
			enhitt[1]	= 0;
			break;

		case	85:
			enBC.offset = new Vector2 (  0,  0);
			enBC.size   = new Vector2 ( 14, 14);
			enhitt[0]	= 1;
			enhitt[1]	= 2;
			break;

		case	87:
			enBC.offset = new Vector2 (  0,  0);
			enBC.size   = new Vector2 ( 62,  46);
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;

		case	88:
			enBC.offset = new Vector2 (  0,  0);
			enBC.size   = new Vector2 ( 10,  10);
			// Compares act0 directly, so only exactly 0 or 1 get the lower values; any other
			// value, fractions included, gives 5.
			if		(act0 == 0)
				enhitt[0]	= 2;
			else if	(act0 == 1)
				enhitt[0]	= 3;
			else
				enhitt[0]	= 5;
			enhitt[1]	= 1;
			break;

		case	89:
			enBC.offset = new Vector2 (  0,  0);
			enBC.size   = new Vector2 ( 14,  6);
			enhitt[0]	= 4;
			enhitt[1]	= 2;
			break;

		case	90:
			enBC.offset = new Vector2 (  0,  0);
			enBC.size   = new Vector2 ( 10, 10);
			enhitt[0]	= 1;
			enhitt[1]	= 0;
			break;

		case	91:
			enBC.offset = new Vector2 (  0,  -2);
			enBC.size   = new Vector2 (  2,  4);
			// The y scale grows with height. With the shifted y, y = 464 gives (464-64)/400 = 1.0,
			// y = 64 gives 0, and y below 64 gives a negative scale.
			transform.localScale = new Vector3 (0.01f , (y - 64) / 400,this.transform.localScale.z);
			if		(act0 == 0)
				enhitt[0]	= 2;
			else if	(act0 == 1)
				enhitt[0]	= 3;
			else
				enhitt[0]	= 5;
			enhitt[1]	= 0;
			break;

		case	92:
			enBC.offset = new Vector2 (  0,  0);
			enBC.size   = new Vector2 (   6,  6);
			enhitt[0]	= 1;
			enhitt[1]	= 0;
			break;

		case	93:
			enBC.offset = new Vector2 (  0,  0);
			enBC.size   = new Vector2 ( 14, 14);
			enhitt[0]	= 1;
			enhitt[1]	= 1;
			break;

		case	95:
			enBC.offset = new Vector2 (  0,  -8);
			enBC.size   = new Vector2 ( 6, 14);
			enhitt[0]	= 1;
			enhitt[1]	= 0;
			break;

		case	96:
		case	97:
			enBC.offset = new Vector2 (  0,  0);
			// Type 96 gets no box and no hit values. Type 97 gets a 30x30 box whose hit values
			// depend on act1.
			if		(num == 96) {
				enBC.size = new Vector2 ( 0,  0);
				enhitt[0]	= 0;
				enhitt[1]	= 0;
			}
			else {
				enBC.size = new Vector2 ( 30,  30);
				if		(act1 == 0) {
					enhitt[0]	= 1;
					enhitt[1]	= 0;
				}
				else {
					enhitt[0]	= 0;
					enhitt[1]	= 0;
				}
			}
			// Scale grows linearly with act0. For example, act0 = 0 gives 0.01 and act0 = 2 gives
			// 0.03.
			transform.localScale = new Vector3 ((act0+1) * 0.01f, (act0+1) * 0.01f, this.transform.localScale.z);
			break;
		}
		// Converts field pixels to world units at 0.01 per pixel, relative to the scroll offset.
		// For example, x = 300 with scrx = 100 gives a world x of 2.0. The x and y used here are
		// the values after the switch shifted them.
		transform.position = new Vector3 ( (x - Game_FieldScrl.scrx) * 0.01f , (y - Game_FieldScrl.scry) * 0.01f, 0);

		// The adjusted x and y are stored in enx and eny, so later code works from the shifted
		// spawn point. Velocities, the timer ent, ena[2] to ena[4], the guard flag and enmutd all
		// start at zero or false.
		enid		= id;
		enn		= num;
		enx		= x;
		eny		= y;
		envx		= 0;
		envy		= 0;
		encvx		= 0;
		encvy		= 0;
		ent		= 0;
		endie		= die;
		// For types 24 and 25 this stores the act0 chosen from the tile, not the caller's value.
		ena[0]		= act0;
		ena[1]		= act1;
		ena[2]		= 0;
		ena[3]		= 0;
		ena[4]		= 0;
		eng		= false;
		enmutd		= 0;

		enp		= parent;
	}

	/// <summary>
	/// Only x and y are copied from the argument; z is ignored.
	/// </summary>
	public void SetPos	(Vector3 pos)	{enx		= pos.x;	eny	 = pos.y;}
	public void SetVec	(Vector3 vec)	{envx		= vec.x;	envy = vec.y;}
	public void SetCVec	(Vector3 cvec)	{encvx		= cvec.x;	encvy= cvec.y;}

	/// <summary>
	/// The returned vectors always have z = 0.
	/// </summary>
	public Vector3 GetPos		()	{return new Vector3(enx,		eny,0);}
	public Vector3 GetVec		()	{return new Vector3(envx,		envy,0);}

	/// <summary>
	/// 0 returns px, 1 returns py and 2 returns w. Every other value, including negatives, returns
	/// h.
	/// </summary>
	public int GetCol (int bnum)
	{
		if		(bnum == 0) {
			return px;
		}
		else if	(bnum == 1) {
			return py;
		}
		else if	(bnum == 2) {
			return w;
		}
		else {
			return h;
		}
	}

	public float GetNum		()	{return enn;}
	public float GetLife		()	{return enlife;}
	public bool  GetDie		()	{return endie;}

	/// <summary>
	/// EBorn writes ena indices 0 to 4, so n must be a valid index into ena.
	/// </summary>
	public float GetAct (int n) {
		return ena[n];
	}

	public bool  GetGuard		() {
		return eng;
	}

	/// <summary>
	/// Both entries are set per type by EBorn, so n should be 0 or 1.
	/// </summary>
	public int GetHitT (int n) {
		return enhitt[n];
	}

	/// <summary>
	/// Clears Game_WarpJudge.bossob when this object is the boss, so it no longer points at the
	/// destroyed object.
	/// </summary>
	public void DestroyEnemy ()
	{
		if(Game_WarpJudge.bossob == this.gameObject) {
			Game_WarpJudge.bossob = null;
		}
		// An enid of -1 skips the fldenf table; any other id clears that entry before destruction.
		if(enid != -1) {
			Game_StageInit.fldenf[enid] = false;
		}
		Destroy (this.gameObject);
	}
}
