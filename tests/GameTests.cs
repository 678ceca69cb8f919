using UnityEngine;
using Xunit;

public class GameTests
{
	static void Start(int stage, int area, int chr = 0)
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
		float low = 999;
		for (int i = 0; i < 40; i++) { Host.Run("wait 1"); low = Mathf.Min(low, Game_MyCtrl.myy); }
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
}
