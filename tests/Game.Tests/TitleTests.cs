/*
 * Checks the title screen: saved character and sound choices, the options panel, scene changes
 * after the fade, share texts and links, the reset, and the back key. Alpha reads a button image's
 * alpha, where 1 marks the chosen setting and 0.5 the other.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests : GameFixture
{
	static float Alpha(string name) { return GameObject.Find(name).GetComponent<Image>().color.a; }
	static SoundManager Sound { get { return SingletonMonoBehaviour<SoundManager>.Instance; } }

	[Fact]
	public void StartShowsBothCharactersSavedSoundChoicesFreeDrawAndTitleMusic()
	{
		// NO 2 and SE 0 are written before restarting so the title reads them on start; BGM and
		// PLAYDATE keep the fresh save's values, so BGM on is highlighted and the free draw is
		// offered.
		Db.setDB("NO", 2);
		Db.setDB("SE", 0);
		Host.Start(SavePath);
		Run("wait 1");
		Assert.Equal("tohodot_1", GameObject.Find("ImagePlayer").GetComponent<Image>().sprite.name);
		Assert.Equal("tohodot_0", GameObject.Find("ImageEnemy").GetComponent<Image>().sprite.name);
		Assert.Equal(0.5f, Alpha("ButtonSeOn"));
		Assert.Equal(1f, Alpha("ButtonSeOff"));
		Assert.Equal(0.5f, Alpha("ButtonBgmOff"));
		Assert.True(Active("ButtonGachaBonus"));
		AudioSource music = GameObject.Find("Manager").GetComponent<AudioSource>();
		Assert.Equal("bgm_title", music.clip.name);
		Assert.True(music.isPlaying);
		// Title music plays at 0.8, the same volume that turning BGM on restores.
		Assert.Equal(0.8f, music.volume);
	}

	[Fact]
	public void OptionsSlideInSaveAndApplySoundChoicesAndSlideOut()
	{
		Run("tap ButtonOption", "wait 1");
		// Options slide the title group to x 1200 and dim the backdrop to alpha 0.5; closing
		// returns both to 0.
		Assert.Equal(1200, GameObject.Find("GroupTitle").transform.localPosition.x, 1);
		Assert.Equal(0.5f, Alpha("ImageAlpha"), 2);
		Run("tap ButtonSeOff", "tap ButtonBgmOff", "wait 0.5");
		Assert.Equal(0, Db.getDB("SE"));
		Assert.Equal(0, Db.getDB("BGM"));
		// Turning SE or BGM off saves 0 and zeroes the matching volume at once.
		Assert.Equal(0f, Sound.volume.SE);
		Assert.Equal(0f, GameObject.Find("Manager").GetComponent<AudioSource>().volume);
		Run("tap ButtonBgmOn", "wait 0.5");
		Assert.Equal(1, Db.getDB("BGM"));
		Assert.Equal(0.8f, Sound.volume.BGM);
		Assert.Equal(1f, Alpha("ButtonBgmOn"));
		Assert.Equal(0.5f, Alpha("ButtonBgmOff"));
		Run("tap ButtonTitle", "wait 1");
		Assert.Equal(0, GameObject.Find("GroupTitle").transform.localPosition.x, 1);
		Assert.Equal(0f, Alpha("ImageAlpha"), 2);
	}

	[Theory]
	[InlineData("ButtonStart", 0, "tutorial")]
	[InlineData("ButtonStart", 1, "play")]
	[InlineData("ButtonStage", 0, "stage")]
	[InlineData("ButtonChara", 0, "collect")]
	[InlineData("ButtonTutorial", 1, "tutorial")]
	public void TitleButtonsLoadTheirScreenAfterTheFade(string button, int tutorialSeen, string scene)
	{
		Db.setDB("Tutorial", tutorialSeen);
		// Half a second in, the fade still shows the title; by one second the target scene has
		// loaded. Start goes to the tutorial until it has been seen.
		Run("tap " + button, "wait 0.5");
		Assert.Equal("title", Application.loadedLevelName);
		Run("wait 0.5");
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void ShareTextsAndLinksReachTheShareSheetAndStore()
	{
		Run("tap ButtonTwitter", "wait 0.5", "tap ButtonOption", "wait 1", "tap ButtonFollow", "wait 0.5", "tap ButtonDeveloper", "wait 0.5", "tap ButtonReview", "wait 0.5");
		Assert.Contains("あなたの指で", Log);
		Assert.Contains("[OpenURL] https://twitter.com/intent/follow?screen_name=example_dev", Log);
		Assert.Contains("[OpenURL] https://dev-android.example/", Log);
		Assert.Contains("[OpenURL] https://play.google.com/store/apps/details?id=com.example.puzzle", Log);
		// Opening the store review from options also sets Review to 1.
		Assert.Equal(1, Db.getDB("Review"));

		Db.setStageClear(4);
		Run("tap ButtonTitle", "wait 1", "tap ButtonStage", "wait 1", "tap ButtonTwitter", "wait 1");
		// Stage select shares the cleared count, 1 after clearing stage 4, with a screenshot saved
		// as ss.png in the save folder.
		Assert.Contains("「1」ステージクリアしたよ！", Log);
		Assert.Contains("| image " + SavePath + "/ss.png", Log);
		Assert.Contains("[CaptureScreenshot]", Log);
		Run("tap ImageStage1", "wait 1.5", "drag 0 -2 -2 -2", "wait 2", "tap ButtonTwitter", "wait 1");
		// Play shares a different text after a miss than after a clear.
		Assert.Contains("「ステージ1」挑戦中！", Log);
		Run("tap ButtonRetry", "wait 1.5", "drag 0 -2 0 -4", "wait 5", "tap ButtonTwitter", "wait 1");
		Assert.Contains("「ステージ1」クリア！", Log);
		Run("tap ButtonTitle", "wait 1", "tap ButtonChara", "wait 1.5", "tap ButtonTwitter", "wait 1");
		Assert.Contains("「2」キャラ集まったよ！", Log);
	}

	[Fact]
	public void ResetClearsStagesKeepsFirstTwoCharactersAndRestoresGoldAndFlags()
	{
		Db.setStageClear(1);
		Db.insertChara(9);
		Db.updateChara(2);
		Db.setDB("Gold", 5);
		Db.setDB("GACHA", 2);
		Db.setDB("LOCK", 1);
		Db.setDB("PLAYDATE", 20990101);
		// Reset wipes clears, drops character 9, returns 2 to level 1, and restores gold to 10000
		// with GACHA, LOCK and PLAYDATE at 0.
		Run("tap ButtonOption", "wait 1", "tap ButtonGame", "wait 0.5");
		Assert.Equal(0, Db.getStageClearCount());
		Assert.Equal(2, Db.getCharaCount());
		Assert.Equal(1, Db.getCharaLevel(2));
		Assert.Equal(2, Common.getCharaCount());
		Assert.Equal(new[] { 10000, 0, 0, 0 }, new[] { Db.getDB("Gold"), Db.getDB("GACHA"), Db.getDB("LOCK"), Db.getDB("PLAYDATE") });
	}

	[Fact]
	public void BackKeyReturnsToTitleClosesOptionsLeavesADrawElseQuits()
	{
		// Escape backs out one layer at a time: stage select to title, options closed, draw
		// closed; only at the bare title does it log Quit and request exit.
		Run("tap ButtonStage", "wait 1", "key escape", "wait 1");
		Assert.Equal("title", Application.loadedLevelName);
		Run("tap ButtonOption", "wait 1", "key escape", "wait 1");
		Assert.Equal(0, GameObject.Find("GroupTitle").transform.localPosition.x, 1);
		Run("tap ButtonGacha", "wait 1", "key escape", "wait 1");
		Assert.False(Common.IsGacha());
		Assert.DoesNotContain("[Quit]", Log);
		Run("key escape");
		Assert.Contains("[Quit]", Log);
		Assert.True(Application.quitRequested);
	}
}
