using System;
using UnityEngine;
using Xunit;

public class ScreenTests
{
	[Fact]
	public void LogoFadesAndLoadsTitleAtFrame240()
	{
		Host.Load("rogo");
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
		text = Host.Run("click Button_BPrev", "click Button_BPlay", "click Button_SPrev", "click Button_SPlay", "click Button_SNext", "show");
		Assert.Contains("BGM play bgm_21", text);
		Assert.Contains("SE se_37", text);
		Assert.Contains("CharParent_BGMTrack: 22", text);
		Assert.Contains("CharParent_SETrack: 00", text);
		Host.Run("click Button_OK", "wait 110");
		Assert.Equal("title", Host.Scene());
	}
}
