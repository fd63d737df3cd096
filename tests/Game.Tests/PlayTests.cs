/*
 * Plays stages through drags and result-screen buttons to check clear payouts, misses, retry,
 * stage navigation and the wall unlock offered after repeated misses. Miss drags sideways, which
 * these tests treat as a shot off the board.
 */
using UnityEngine;
using Xunit;

public class PlayTests : GameFixture
{
	void Miss() { Run("drag 0 -2 -2 -2", "wait 2"); }

	[Fact]
	public void ClearPaysFirstClearOnceThenRepeatAndNextOpensFollowingStage()
	{
		OpenPlay(1);
		// The first clear pays 100 plus the target's 2, giving 10102; a repeat clear pays 10 plus
		// 2, giving 10114.
		Run("drag 0 -2 0 -4", "wait 5");
		Assert.Contains("初回", TextOf("TextResultBonus"));
		Assert.True(Db.getStageClear(1));
		Assert.Equal(10000 + 100 + 2, Db.getDB("Gold"));
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Star").Length);

		Run("tap ButtonRetry", "wait 1.5");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Star"));
		Run("drag 0 -2 0 -4", "wait 5");
		Assert.Equal("クリア！", TextOf("TextResultBonus"));
		Assert.Equal(10102 + 10 + 2, Db.getDB("Gold"));

		Run("tap ButtonNext", "wait 1.5");
		Assert.Equal("2", TextOf("TextStage"));
		Assert.Equal(2, Db.getDB("Stage"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Star"));
		GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemy");
		Assert.Single(targets);
		// Stage 2's lone target is not rare, shown by a flame tint other than the white of a rare
		// one.
		Assert.NotEqual(Color.white, targets[0].transform.FindChild("Flame").GetComponent<SpriteRenderer>().color);
		Run("tap ButtonStage", "wait 1");
		Assert.Equal("stage", Application.loadedLevelName);
	}

	[Fact]
	public void ShotOffTheBoardIsAMissAndRetryRebuildsTheStage()
	{
		OpenPlay(1);
		Miss();
		Assert.True(Active("ImageMiss"));
		Assert.False(Db.getStageClear(1));
		Run("tap ButtonRetry", "wait 1.5");
		Assert.False(Active("ImageMiss"));
		Assert.Equal("1", TextOf("TextStage"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
		Run("tap ButtonTitle", "wait 1");
		Assert.Equal("title", Application.loadedLevelName);
	}

	[Fact]
	public void SevenMissesOfferWallsFreeFirstThenForCoinsUntilCleared()
	{
		OpenPlay(3);
		// ButtonLock stays hidden before each of the seven retry-and-miss rounds; it is tapped
		// only after the seventh miss.
		for (int i = 0; i < 7; i++)
		{
			Assert.False(Active("ButtonLock"));
			Run("tap ButtonRetry", "wait 1");
			Miss();
		}
		Run("tap ButtonLock", "wait 1");
		Assert.Equal("コイン：初回無料！", TextOf("TextLockCoin"));
		// With LOCK still 0 the first unlock is free: gold stays 10000 and LOCK becomes 1.
		Run("tap ButtonLockOK", "wait 2");
		Assert.Equal(1, Db.getDB("LOCK"));
		Assert.Equal(10000, Db.getDB("Gold"));
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Wall").Length);

		Run("tap ButtonRetry", "wait 1.5");
		// Walls survive a retry until the stage is cleared; the retry after the clear has none.
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Wall").Length);
		Run("drag 0 0 1 -2", "wait 6");
		Assert.True(Db.getStageClear(3));
		Run("tap ButtonRetry", "wait 1.5");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Wall"));
	}

	[Fact]
	public void PaidUnlockIsRefusedWithoutTheCoinsAndElseTakesItsPrice()
	{
		Db.setDB("LOCK", 1);
		Db.setDB("Gold", 100);
		OpenPlay(5);
		// Six recorded misses plus one real one reach the seven that offer the unlock, now priced
		// 250; with 100 gold the OK button hides.
		for (int i = 0; i < 6; i++) Common.setMiss(5);
		Miss();
		Run("tap ButtonLock", "wait 1");
		Assert.Equal("コイン：250G", TextOf("TextLockCoin"));
		Assert.False(Active("ButtonLockOK"));

		Run("tap ButtonLockCancel", "wait 1");
		// After cancelling, a normal drag must log no shot line.
		int logged = Log.Length;
		Run("drag 0 -2 0 -4", "wait 2");
		Assert.DoesNotContain("shot", Log.Substring(logged));
		Db.setDB("Gold", 10000);
		Run("tap ButtonRetry", "wait 1.5");
		for (int i = 0; i < 6; i++) Common.setMiss(5);
		Miss();
		Run("tap ButtonLock", "wait 1", "tap ButtonLockOK", "wait 2");
		Assert.Equal(10000 - 250, Db.getDB("Gold"));
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Wall").Length);

		for (int i = 0; i < 7; i++) Common.setMiss(5);
		Run("tap ButtonStage", "wait 1", "tap ImageStage1", "wait 1.5", "drag 0 -2 0 -4", "wait 5");
		Run("tap ButtonLock", "wait 1", "tap ButtonLockCancel", "wait 1", "tap ButtonTwitter", "wait 1");
		Assert.Contains("「ステージ1」クリア！", Log);
	}
}
