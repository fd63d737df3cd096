/*
 * Drives the draw screen through scripted taps and queued random values, then checks saved gold,
 * character levels, the guidance counter GACHA and what the panels show. Draw fixes the outcome by
 * queueing a character number. Each test then gets a new, an evolving or a duplicate result from
 * what the save already holds.
 */
using System;
using UnityEngine;
using Xunit;

public class GachaTests : GameFixture
{
	void Draw(int no)
	{
		// The number is queued twice so the next two integer draws both return it; clearing
		// afterwards keeps an unused value from steering a later draw.
		Rolls.Queued.Enqueue(no);
		Rolls.Queued.Enqueue(no);
		Run("tap ButtonGacha", "wait 1", "tap ButtonGachaOK", "wait 3");
		Rolls.Queued.Clear();
	}

	[Fact]
	public void FirstDrawSavesANewCharacterAndWalksThePlayerThrough()
	{
		Draw(7);
		Assert.Equal("NEW！", TextOf("TextNew"));
		Assert.Equal(Common.GetName(7), TextOf("TextName"));
		// A paid draw costs 300: the fresh save's 10000 drops to 9700.
		Assert.Equal("コイン：9700G", TextOf("TextGachaCoin"));
		Assert.Equal(9700, Db.getDB("Gold"));
		Assert.Equal(1, Db.getCharaLevel(7));
		Assert.True(Common.IsChara(7));
		Assert.Contains("おめでとう", TextOf("TextGacha"));
		Assert.False(Active("ButtonCharaOK"));
		Run("click", "wait 1");
		Assert.Contains("キャラ選択", TextOf("TextGacha"));
		// Two more clicks finish the guidance, which is when GACHA moves from 0 to 1 before the
		// character confirm button is tapped.
		Run("click", "wait 1", "click", "wait 1");
		Assert.Equal(1, Db.getDB("GACHA"));
		Run("tap ButtonCharaOK", "wait 1");
		Assert.True(Active("ButtonGachaOK"));
		Run("tap ButtonGachaCancel", "wait 1");
		Assert.False(Common.IsGacha());
	}

	[Fact]
	public void OwnedOnceEvolvesWithItsGuidance()
	{
		Db.setDB("GACHA", 1);
		Draw(2);
		Assert.Equal("進化！", TextOf("TextNew"));
		Assert.Equal(2, Db.getCharaLevel(2));
		Assert.Contains("進化おめでとう", TextOf("TextGacha"));
		Run("click", "wait 1", "click", "wait 1", "click", "wait 1", "click", "wait 1");
		Assert.Equal(2, Db.getDB("GACHA"));
		Assert.True(Active("ButtonCharaOK"));
	}

	[Fact]
	public void DuplicateSellsForFiftyAndTooFewCoinsHideDrawingAgain()
	{
		// Character 2 is already evolved, so drawing it again is a duplicate: 500 - 300 = 200, and
		// selling for 50 gives 250. That is below another draw's 300, so the draw button hides,
		// and the character count stays 2.
		Db.setDB("GACHA", 2);
		Db.setDB("Gold", 500);
		Db.updateChara(2);
		Draw(2);
		Assert.True(Active("ButtonCharaSale"));
		Assert.False(Active("TextNew"));
		Run("tap ButtonCharaSale", "wait 2");
		Assert.Equal(250, Db.getDB("Gold"));
		Assert.False(Active("ButtonGachaOK"));
		Assert.Equal(2, Db.getCharaCount());
	}

	[Fact]
	public void FreeDailyDrawSkipsTheConfirmAndHidesTheBonusUntilTomorrow()
	{
		Db.setDB("GACHA", 2);
		// The bonus draw takes one roll and costs nothing, so gold stays 10000; it stamps today as
		// yyyyMMdd in PLAYDATE.
		Rolls.Queued.Enqueue(9);
		Run("tap ButtonGachaBonus", "wait 3");
		Assert.Equal(int.Parse(DateTime.Now.ToString("yyyyMMdd")), Db.getDB("PLAYDATE"));
		Assert.Equal(10000, Db.getDB("Gold"));
		Assert.Equal(1, Db.getCharaLevel(9));
		Run("tap ButtonCharaOK", "wait 1");
		Assert.False(Common.IsGacha());

		Run("tap ButtonStage", "wait 1", "tap ButtonTitle", "wait 1.5");
		Assert.Equal("title", Application.loadedLevelName);
		Assert.False(Active("ButtonGachaBonus"));
	}

	[Fact]
	public void DrawFromPlayUpdatesTheGoldShownThereOnClose()
	{
		Db.setDB("GACHA", 2);
		OpenPlay(1);
		Draw(9);
		Assert.True(Common.IsGacha());
		Run("tap ButtonCharaOK", "wait 1", "tap ButtonGachaCancel", "wait 1");
		Assert.False(Common.IsGacha());
		Assert.Equal("9700G", TextOf("TextGold"));
	}
}
