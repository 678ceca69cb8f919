using System;
using UnityEngine;
using Xunit;

public class ScreenTests
{
	[Fact]
	public void LogoFadesAndLoadsTitleAtFrame240()
	{
		Host.Load("rogo");
		// Waiting 239 frames and then one more pins the switch to title to exactly frame 240.
		Host.Run("wait 239");
		Assert.Equal("rogo", Host.Scene());
		Host.Run("wait 1");
		Assert.Equal("title", Host.Scene());
	}

	[Fact]
	public void TitleSoundTestStepsAndWrapsTracks()
	{
		Host.Load("title");
		string text = Host.Run("wait 40", "show", "click PrivacyLink", "click Button_STest", "wait 110");
		Assert.Contains("(C) Sample Maker 2019-" + DateTime.Now.Year, text);
		Assert.Contains("open URL https://maker.example/unity/privacy", text);
		Assert.Equal("stest", Host.Scene());
		// Stepping back from the first track wraps to the last. The counter reads 22 while bgm_21
		// plays.
		text = Host.Run("click Button_BPrev", "click Button_BPlay", "click Button_SPrev", "click Button_SPlay", "click Button_SNext", "show");
		Assert.Contains("BGM play bgm_21", text);
		Assert.Contains("SE se_37", text);
		Assert.Contains("CharParent_BGMTrack: 22", text);
		Assert.Contains("CharParent_SETrack: 00", text);
		Host.Run("click Button_OK", "wait 110");
		Assert.Equal("title", Host.Scene());
	}
}

public class MenuTests
{
	static void NewFile()
	{
		// Game_WarpJudge fields are static and outlive a test, so tests that rely on them reset
		// them here.
		Game_WarpJudge.cstage = 0; Game_WarpJudge.estagef = 0; Game_WarpJudge.stage = 0; Game_WarpJudge.coin = 0;
		Game_WarpJudge.zanki = 5; Game_WarpJudge.pdrink = 0; Game_WarpJudge.lifeup = 0; Game_WarpJudge.atkup = 0;
		Game_WarpJudge.wpnp = new bool[5]; Game_WarpJudge.exitp = false;
	}

	[Fact]
	public void StoryLineMovesOnOnlyWhenFullyShown()
	{
		Host.Load("storyd_0");
		Assert.DoesNotContain("sprite Nida", Host.Run("wait 2", "show"));
		CharaTalk talk = GameObject.Find("TalkBack").GetComponent<CharaTalk>();
		talk.StartCT("", "", true);
		Host.Run("wait 1");
		Assert.False(talk.talkf);
		Host.Load("storyd_1");
		Host.Run("wait 70");
		Assert.True(GameObject.Find("TalkBack").GetComponent<CharaTalk>().talkf);
		Assert.Contains("text TalkText: 翌日", Host.Run("click 0 0", "wait 30", "show"));
		Assert.Contains("text TalkName: モナー", Host.Run("click 0 0", "wait 30", "show"));
		// Each click is followed by 60 frames so the line is fully shown before the next click.
		for (int i = 0; i < 6; i++) Host.Run("click 0 0", "wait 60");
		Assert.Equal("ssel", Host.Scene());
		// Indexed by story number. Entry 1 is unused because storyd_1 was checked above.
		string[] next = { "storyd_1", "", "game", "staffr", "game" };
		foreach (int n in new[] { 0, 2, 3, 4 })
		{
			Host.Load("storyd_" + n);
			// At most 8 rounds, stopping as soon as the scene changes.
			for (int i = 0; i < 8 && Host.Scene() == "storyd_" + n; i++) Host.Run("wait 120", "click 0 0");
			Host.Run("wait 60");
			Assert.Equal(next[n], Host.Scene());
		}
	}

	[Fact]
	public void StageSelectStepsWithinClearedStagesAndSavesOnOK()
	{
		NewFile();
		PlayerPrefs.path = null;
		Game_WarpJudge.cstage = 12; Game_WarpJudge.estagef = 1; Game_WarpJudge.stage = 11; Game_WarpJudge.savedn = 1;
		Host.Load("ssel");
		Assert.Contains("CharParent_Stage: STAGE12", Host.Run("wait 2", "show"));
		Assert.Contains("CharParent_Stage: STAGE13", Host.Run("click Button_SNext", "show"));
		Assert.Contains("CharParent_Stage:  EXTRA ", Host.Run("click Button_SNext", "show"));
		Host.Run("click Button_OK", "wait 110");
		Assert.Equal("title", Host.Scene());
		// savedn 1 saves under the File_B keys. savedn 2 later maps to file C.
		Assert.Equal(12, PlayerPrefs.GetInt("File_B_CStage"));
		Assert.Equal(1, PlayerPrefs.GetInt("File_B_EStageF"));
	}

	[Fact]
	public void ShopSellsWithinCoinsAndHoldingLimits()
	{
		NewFile();
		Game_WarpJudge.coin = 150; Game_WarpJudge.zanki = 10;
		Host.Load("ishop");
		// With zanki at 10 the first item is refused. The next costs 50, taking 150 coins to 100.
		Assert.Contains("そのアイテムはこれ以上持てないなぁ。", Host.Run("wait 2", "click Button_BPlay", "show"));
		string text = Host.Run("click Button_BNext", "click Button_BPlay", "show");
		Assert.Equal(100, Game_WarpJudge.coin);
		Assert.Equal(1, Game_WarpJudge.pdrink);
		Assert.Contains("CharParent_MyWarall: 100", text);
		Assert.Contains("お金が足りないぞ！", Host.Run("click Button_BNext", "click Button_BNext", "click Button_BNext", "click Button_BNext", "click Button_BPlay", "show"));
		Assert.Equal(0, Game_WarpJudge.lifeup);
		Host.Run("click Button_OK", "wait 110");
		Assert.Equal("ssel", Host.Scene());
	}

	[Fact]
	public void GameOverContinueGivesFiveLives()
	{
		Game_WarpJudge.zanki = 0;
		Host.Load("over");
		Assert.Contains("GAME OVER", Host.Run("wait 2", "show"));
		Host.Run("click Button_Continue", "wait 110");
		Assert.Equal("ssel", Host.Scene());
		Assert.Equal(5, Game_WarpJudge.zanki);
	}

	[Fact]
	public void StaffRollEndsWithThanksAndClickGoesToStageSelect()
	{
		Host.Load("staffr");
		Assert.Contains("MONA'S ADVENTURE V", Host.Run("wait 200", "show"));
		Assert.Contains("THANKS FOR PLAYING!!", Host.Run("wait 8061", "show"));
		Host.Run("click 0 0", "wait 50");
		Assert.Equal("ssel", Host.Scene());
	}

	[Fact]
	public void NewFileGoesToStoryAndSavedFileLoadsBack()
	{
		PlayerPrefs.path = null;
		Host.Load("fsel");
		Host.Run("wait 2", "click 1.9 1.1", "wait 110");
		Assert.Equal("fsel", Host.Scene());
		Host.Run("click Button_FileC", "wait 110");
		Assert.Equal("storyd_0", Host.Scene());
		Assert.Equal(2, Game_WarpJudge.savedn);
		// These values are saved by OK on game over and then cleared, so the reload must restore
		// them from the save.
		Game_WarpJudge.cstage = 3; Game_WarpJudge.coin = 77; Game_WarpJudge.sclbtnf[1] = true; Game_WarpJudge.wpnp[2] = true;
		Host.Load("over");
		Host.Run("wait 2", "click Button_OK", "wait 110");
		NewFile();
		Game_WarpJudge.sclbtnf[1] = false;
		Host.Load("fsel");
		// Stage prints in two digits and coin in three, so 3 shows as 03 and 77 as 077.
		Assert.Contains("FILE C CLEAR 03 COIN 077", Host.Run("wait 2", "show"));
		Host.Run("click Button_FileC", "wait 110");
		Assert.Equal("ssel", Host.Scene());
		Assert.Equal(3, Game_WarpJudge.cstage);
		Assert.Equal(77, Game_WarpJudge.coin);
		Assert.True(Game_WarpJudge.wpnp[2]);
	}
}
