using UnityEngine;
using Xunit;

public class GameTests
{
	internal static void Start(int stage, int area, int chr = 0)
	{
		Game_WarpJudge.stage = stage;
		Game_WarpJudge.area = area;
		Game_WarpJudge.zanki = 5;
		Game_WarpJudge.fallg = 0;
		Game_WarpJudge.lifeup = 0;
		Game_MyCtrl.mychr = chr;
		Host.Load("game");
		Host.Run("wait 40");
	}

	static void Place(float x, float y)
	{
		Game_MyCtrl.myx = x;
		Game_MyCtrl.myy = y;
		Game_MyCtrl.mycvx = Game_MyCtrl.mycvy = 0;
	}

	[Fact]
	public void BossBeatenOpensShutterAndExitClearsStage()
	{
		Game_WarpJudge.cstage = 0;
		Game_WarpJudge.atkup = 5;
		Start(0, 1);
		Assert.Equal(1, Game_WarpJudge.gamef);
		Place(30 * 16, 47);
		Host.Run("axis Arrow_X 1");
		for (int i = 0; i < 10; i++)
		{
			Game_MyCtrl.mylife = 8;
			Host.Run("hold Jump", "wait 20", "release Jump", "wait 10");
			Assert.True(Game_MyCtrl.myx < 37 * 16);
		}
		Host.Run("axis Arrow_X 0");
		Assert.Equal("game", Host.Scene());
		for (int i = 0; i < 400 && (Game_WarpJudge.bossob == null || Game_WarpJudge.bossob.GetComponent<Game_EnemyCtrl>().GetLife() > 0); i++)
		{
			Game_MyCtrl.mylife = 8;
			Vector3 boss = Game_WarpJudge.bossob == null ? new Vector3(400, 47, 0) : Game_WarpJudge.bossob.GetComponent<Game_EnemyCtrl>().GetPos();
			Place(boss.x - 20, 47);
			Game_MyCtrl.myh = 1;
			Host.Run("hold Attack", "wait 1", "release Attack", "wait 20");
		}
		Assert.Contains("BGM play bgm_17", Host.Run("wait 5"));
		Assert.Equal(0, Game_StageInit.fldhit[3 * Game_StageInit.fldw + 37]);
		Place(41 * 16 + 8, 47);
		Host.Run("axis Arrow_X 1", "wait 30", "axis Arrow_X 0", "wait 40");
		Assert.Equal("ssel", Host.Scene());
		Assert.Equal(1, Game_WarpJudge.cstage);
	}

	[Fact]
	public void PitCostsALifeAndTheLastLifeEndsInGameOver()
	{
		Start(0, 0);
		Place(21 * 16 + 8, 47);
		Host.Run("wait 30");
		Assert.True(Game_WarpJudge.missf);
		Host.Run("wait 230");
		Assert.Equal("game", Host.Scene());
		Assert.Equal(4, Game_WarpJudge.zanki);
		Assert.Equal(Game_WarpJudge.lifeup + 8, Game_MyCtrl.mylife);
		Game_WarpJudge.zanki = 1;
		Host.Run("wait 40");
		Place(21 * 16 + 8, 47);
		Host.Run("wait 240");
		Assert.Equal("over", Host.Scene());
	}

	[Fact]
	public void FallGuardThrowsThePlayerBackUp()
	{
		Start(0, 0);
		Game_WarpJudge.fallg = 1;
		Place(21 * 16 + 8, 47);
		Host.Run("axis Arrow_X 1");
		float low = 999;
		for (int i = 0; i < 40; i++) { Host.Run("wait 1"); low = Mathf.Min(low, Game_MyCtrl.myy); }
		Host.Run("axis Arrow_X 0");
		Assert.False(Game_WarpJudge.missf);
		Assert.Equal(0, Game_WarpJudge.fallg);
		Assert.True(Game_MyCtrl.myy > low + 40);
	}

	[Fact]
	public void DeadlyLakeIsAMiss()
	{
		Start(5, 0);
		Place(21 * 16 + 8, 47);
		string text = Host.Run("wait 30");
		Assert.True(Game_WarpJudge.missf);
		Assert.Contains("SE se_15", text);
	}

	[Fact]
	public void PlayerClimbsLadderAndStandsOnItsTop()
	{
		Start(0, 0);
		Place(30 * 16 + 8, 47);
		Host.Run("wait 2", "axis Arrow_Y 1", "wait 2");
		Assert.Equal(2, Game_MyCtrl.myj);
		Host.Run("wait 120", "axis Arrow_Y 0", "wait 10");
		Assert.Equal(0, Game_MyCtrl.myj);
		Assert.Equal(7 * 16 + 15, Game_MyCtrl.myy);
	}

	[Fact]
	public void WallStopsTheWalk()
	{
		Start(0, 0);
		Host.Run("axis Arrow_X 1", "wait 80", "axis Arrow_X 0");
		Assert.Equal(12 * 16 - 7, Game_MyCtrl.myx);
	}

	static int Alive(int num)
	{
		int n = 0;
		Transform parent = GameObject.Find("EnemyParent").transform;
		for (int i = 0; i < parent.childCount; i++) if (parent.GetChild(i).GetComponent<Game_EnemyCtrl>().GetNum() == num && !parent.GetChild(i).GetComponent<Game_EnemyCtrl>().GetDie()) n++;
		return n;
	}

	[Theory]
	[InlineData(0, "Attack")]
	[InlineData(1, "Attack")]
	[InlineData(2, "Attack")]
	[InlineData(3, "Attack")]
	[InlineData(4, "Attack")]
	[InlineData(0, "Special")]
	[InlineData(1, "Special")]
	[InlineData(2, "Special")]
	[InlineData(3, "Special")]
	public void EachCharactersAttackKillsTheEnemy(int chr, string button)
	{
		Start(0, 0, chr);
		Game_WarpJudge.atkup = 0;
		Host.Run("wait 60");
		Assert.Equal(1, Alive(0));
		Place(chr == 3 || (button == "Special" && chr < 2) ? 270 : 240, 47);
		Game_MyCtrl.myh = -1;
		Game_MyCtrl.mypow = 10;
		Game_MyCtrl.mymutd = 200;
		Host.Run("hold " + button, "wait 2", "release " + button, "wait 60");
		Assert.Equal(0, Alive(0));
		Assert.True(Game_StageInit.fldenf[0] == false);
	}

	[Fact]
	public void CourseEnemiesStruckDownFillPowBeforeTheBurner()
	{
		Game_WarpJudge.atkup = 5;
		Start(0, 0);
		Place(28 * 16 + 8, 47);
		Transform parent = GameObject.Find("EnemyParent").transform;
		Host.Run("axis Arrow_Y -1");
		for (int i = 0; i < 400 && Game_MyCtrl.mypow < 10; i++)
		{
			float near = 999;
			for (int e = 0; e < parent.childCount; e++)
			{
				Game_EnemyCtrl ec = parent.GetChild(e).GetComponent<Game_EnemyCtrl>();
				if (ec.GetNum() < 2 && !ec.GetDie() && ec.GetPos().x > Game_MyCtrl.myx) near = Mathf.Min(near, ec.GetPos().x - Game_MyCtrl.myx);
			}
			Game_MyCtrl.myh = 1;
			if (near < 160) Host.Run("hold Attack", "wait 1", "release Attack", "wait 15");
			else Place(Game_MyCtrl.myx + 8, 47);
			Host.Run("wait 1");
		}
		Host.Run("axis Arrow_Y 0", "wait 20");
		Assert.Equal(10f, Game_MyCtrl.mypow);
		Assert.True(Game_MyCtrl.myx < 64 * 16);
		Host.Run("hold Special", "wait 2", "release Special");
		Assert.Equal(0f, Game_MyCtrl.mypow);
		Assert.Contains("SE se_08", Host.Run("wait 30"));
	}

	[Fact]
	public void MinusRisesToTheCeilingAndShootsFromIt()
	{
		Start(7, 0);
		Transform parent = GameObject.Find("EnemyParent").transform;
		Game_EnemyCtrl minus = null;
		for (int i = 0; i < parent.childCount; i++) if (parent.GetChild(i).GetComponent<Game_EnemyCtrl>().GetNum() == 15) minus = parent.GetChild(i).GetComponent<Game_EnemyCtrl>();
		for (int i = 0; i < 300 && minus.GetAct(1) != 2; i++)
		{
			Game_MyCtrl.mylife = 8;
			Host.Run("wait 5");
		}
		Assert.Equal(2f, minus.GetAct(1));
		Assert.Equal(13 * 16, minus.GetPos().y + minus.GetCol(1) + minus.GetCol(3) / 2f);
	}

	[Fact]
	public void CoinsDrinksAndOneUpArePickedUp()
	{
		Start(0, 0);
		Game_WarpJudge.coin = 0;
		Game_WarpJudge.pdrink = 0;
		Place(7 * 16 + 8, 3 * 16 + 8);
		Host.Run("wait 3");
		Assert.Equal(10, Game_WarpJudge.coin);
		Place(9 * 16 + 8, 47);
		Host.Run("wait 3");
		Assert.Equal(1, Game_WarpJudge.pdrink);
		Place(14 * 16 + 8, 4 * 16 + 8);
		Assert.Contains("CharParent_Zanki: x06", Host.Run("wait 3", "show"));
	}

	[Fact]
	public void PauseStopsThePlayAndItemBoxDrinksRestoreLife()
	{
		Start(0, 0);
		Host.Run("hold Pause", "wait 1", "release Pause", "axis Arrow_X 1", "wait 20");
		Assert.True(Game_WarpJudge.pausef);
		Assert.Equal(40f, Game_MyCtrl.myx);
		Host.Run("hold Pause", "wait 1", "release Pause", "axis Arrow_X 0", "wait 20");
		Game_WarpJudge.pdrink = 1;
		Game_WarpJudge.cchange = true;
		Game_MyCtrl.mylife = 3;
		Host.Run("hold ItemBox", "wait 1", "release ItemBox", "wait 1");
		Assert.True(Game_WarpJudge.iboxf);
		Assert.Contains("LIFE ||||||.. ", Host.Run("click Button_FileA", "show"));
		Assert.Equal(6, Game_MyCtrl.mylife);
		Assert.Equal(0, Game_WarpJudge.pdrink);
		Assert.Contains("sprite My chr_27", Host.Run("click Button_FileD", "show"));
		Host.Run("hold ItemBox", "wait 1", "release ItemBox", "wait 1");
		Assert.Null(GameObject.Find("Button_FileA"));
	}

	[Fact]
	public void ExitPartsLeaveAClearedStage()
	{
		Game_WarpJudge.cstage = 2;
		Game_WarpJudge.exitp = true;
		Start(1, 0);
		Host.Run("hold ItemBox", "wait 1", "release ItemBox", "click Button_FileC", "wait 40");
		Assert.Equal("ssel", Host.Scene());
	}

	[Fact]
	public void SecretRoomSwitchIsShownOnStageSelect()
	{
		Game_WarpJudge.cstage = 1;
		Game_WarpJudge.sclbtnf[0] = false;
		Start(0, 0);
		Host.Run("wait 60");
		Place(240, 47);
		Game_MyCtrl.myh = -1;
		Host.Run("hold Attack", "wait 2", "release Attack", "wait 30");
		Assert.Equal(1, Alive(95));
		Host.Run("wait 120");
		Place(215, 47);
		Host.Run("wait 40");
		Assert.Equal(-3, Game_WarpJudge.area);
		Assert.Equal(1, Alive(44));
		Host.Run("wait 40");
		Place(12 * 16 + 8, 47);
		Host.Run("wait 5");
		Assert.True(Game_WarpJudge.sclbtnsf);
		Place(23 * 16 + 8, 47);
		Host.Run("wait 40");
		Assert.Equal(1, Game_WarpJudge.area);
		Game_WarpJudge.area = -2;
		Game_WarpJudge.gamef = 2;
		Host.Run("wait 2");
		Assert.Equal("ssel", Host.Scene());
		Assert.True(Game_WarpJudge.sclbtnf[0]);
		Assert.Contains("Chip_415", string.Join(",", ChipNames()));
	}

	static System.Collections.Generic.List<string> ChipNames()
	{
		var names = new System.Collections.Generic.List<string>();
		Transform bg = GameObject.Find("BGParent_StageSel").transform;
		for (int i = 0; i < bg.childCount; i++) names.Add(bg.GetChild(i).GetComponent<SpriteRenderer>().sprite.name);
		return names;
	}

	[Fact]
	public void FinalStageGoesThroughStoryBeforeTheBossAndToTheEndingAfter()
	{
		Game_WarpJudge.estagef = 0;
		Start(12, 0);
		Place(85 * 16 + 8, 47);
		Host.Run("wait 40");
		Assert.Equal("storyd_2", Host.Scene());
		Assert.Equal(1, Game_WarpJudge.area);
		Host.Load("game");
		Host.Run("wait 40");
		Assert.Equal(57 - 45, Game_WarpJudge.stage);
		Game_WarpJudge.bossf = true;
		Game_WarpJudge.gamef = 2;
		Host.Run("wait 2");
		Assert.Equal("storyd_3", Host.Scene());
		Assert.Equal(1, Game_WarpJudge.estagef);
		Assert.Equal(13, Game_WarpJudge.cstage);
	}
}

public class StageTests
{
	[Theory]
	[InlineData(0)] [InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)] [InlineData(6)]
	[InlineData(7)] [InlineData(8)] [InlineData(9)] [InlineData(10)] [InlineData(11)] [InlineData(12)] [InlineData(13)]
	public void EveryStageAndBossRuns(int stage)
	{
		for (int area = 0; area < 2; area++)
		{
			Game_WarpJudge.stage = stage;
			Game_WarpJudge.area = area;
			Game_WarpJudge.zanki = 5;
			Host.Load("game");
			Host.Run("wait 40", "axis Arrow_X 1", "wait 400", "axis Arrow_X 0");
			if (area == 1) Assert.True(Game_WarpJudge.bossf);
		}
	}

	[Fact]
	public void ShotsGetTheWallSignalTheirCodeReads()
	{
		GameTests.Start(7, 1);
		Vector4 grenade = new Game_SpHitBG().SpHitBG(72, 580, 60, 0, 0, 14, 14, 8, 0, 8, 0);
		Assert.Equal(new Vector4(585, 60, 100, 0), grenade);
		Assert.Equal(-100f, new Game_SpHitBG().SpHitBG(72, 100, 40, 0, 0, 14, 14, 0, -4, 0, -4).w);
		Assert.Equal(200f, new Game_SpHitBG().SpHitBG(78, 100, 36, 0, 0, 6, 6, 0, -4, 3, -4).z);
		Assert.Equal(100f, new Game_SpHitBG().SpHitBG(73, 586, 60, 0, 0, 6, 6, 4, 0, 4, 0).z);
		Vector4 walker = new Game_SpHitBG().SpHitBG(0, 100, 40, 0, -2, 14, 18, 0, -4, 0, -4);
		Assert.Equal(new Vector4(100, 43, 0, 0), walker);
		Vector4 jumper = new Game_SpHitBG().SpHitBG(52, 300, 210, 0, 0, 14, 14, 0, 8, 0, 0.25f);
		Assert.Equal(new Vector4(300, 217, 0, -0.125f), jumper);
		Assert.Equal(0f, new Game_SpHitBG().SpHitBG(18, 300, 210, 0, 0, 14, 14, 0, 8, 0, 1.5f).w);
	}

	[Fact]
	public void MissileAimedAtTheFloorIsGoneOnceItMeetsIt()
	{
		GameTests.Start(0, 1);
		Game_MyCtrl.myx = 150;
		GameObject missile = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>().EnemyBorn(-1, 73, 200, 140);
		Host.Run("wait 1");
		Game_MyCtrl.myx = 400;
		Host.Run("wait 40");
		Assert.True(missile == null);
	}

	[Fact]
	public void PlayerRidesTheLiftOverThePit()
	{
		GameTests.Start(0, 0);
		Transform parent = GameObject.Find("EnemyParent").transform;
		Game_EnemyCtrl lift = null;
		for (int i = 0; i < parent.childCount; i++) if (parent.GetChild(i).GetComponent<Game_EnemyCtrl>().GetNum() == 28) lift = parent.GetChild(i).GetComponent<Game_EnemyCtrl>();
		Game_MyCtrl.myx = lift.GetPos().x;
		Game_MyCtrl.myy = lift.GetPos().y + 30;
		Host.Run("wait 30");
		Assert.Equal(lift.gameObject, Game_MyCtrl.mylift);
		Host.Run("wait 60");
		Assert.Equal(lift.GetPos().y + 18, Game_MyCtrl.myy);
		Assert.False(Game_WarpJudge.missf);
	}
}
