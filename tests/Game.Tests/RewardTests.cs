/*
 * Checks the bonuses paid around results: the tenth-stage bonus, the share and video rewards, the
 * review prompt and ad calls. Queued rolls pick which optional reward each result offers.
 */
using UnityEngine;
using Xunit;

public class RewardTests : GameFixture
{
	void ClearStageOne() { Run("drag 0 -2 0 -4", "wait 5"); }

	[Fact]
	public void TenthFirstClearOffersTheStageBonus()
	{
		// With stages 2 to 10 already cleared, stage 1 becomes the tenth first clear and pays 300
		// on OK; a later repeat clear leaves the panel parked at y 1920.
		for (int stage = 2; stage <= 10; stage++) Db.setStageClear(stage);
		OpenPlay(1);
		ClearStageOne();
		Assert.Equal("☆10ステージ☆", TextOf("TextStageBonus"));
		Assert.Equal("+300G", TextOf("TextStageBonusGold"));
		int gold = Db.getDB("Gold");
		Run("tap ButtonStageBonusOK", "wait 1");
		Assert.Equal(gold + 300, Db.getDB("Gold"));

		Run("tap ButtonRetry", "wait 1.5");
		ClearStageOne();
		Assert.Equal(1920, GameObject.Find("ImageStageBonus").transform.localPosition.y, 1);
	}

	[Fact]
	public void ShareBonusPaysNinetyOrOneTwentyForAnEvolvedMarble()
	{
		OpenPlay(1);
		// Two zero rolls before the clear bring up the share reward: 90 with the default marble,
		// 120 once the selected marble is evolved.
		Rolls.Queued.Enqueue(0);
		Rolls.Queued.Enqueue(0);
		ClearStageOne();
		Assert.Equal("+90G", TextOf("TextTwitterPlus"));
		int gold = Db.getDB("Gold");
		Run("tap ButtonTwitterPlus", "wait 1");
		Assert.Equal(gold + 90, Db.getDB("Gold"));
		Assert.Contains("[Share]", Log);
		Assert.False(Active("ButtonTwitterPlus"));

		Db.updateChara(1);
		Common.setNo(1);
		Run("tap ButtonRetry", "wait 1.5");
		Rolls.Queued.Enqueue(0);
		Rolls.Queued.Enqueue(0);
		ClearStageOne();
		Assert.Equal("+120G", TextOf("TextTwitterPlus"));
	}

	[Fact]
	public void RewardVideoPaysWhenTheVideoCloses()
	{
		OpenPlay(1);
		// Rolls 0 then 2 before a miss offer the video reward; 200 is paid when the video closes,
		// giving 10200.
		Rolls.Queued.Enqueue(0);
		Rolls.Queued.Enqueue(2);
		Run("drag 0 -2 -2 -2", "wait 2");
		Assert.Equal("+200G", TextOf("TextMovie"));
		Run("tap ButtonMovie", "wait 1");
		Assert.Contains("[Adfurikun] reward video played", Log);
		Assert.Equal(10200, Db.getDB("Gold"));
		Assert.False(Active("ButtonMovie"));
	}

	/// <summary>Clears stage 40 with no reward roll and the review roll won.</summary>
	void ClearRollingForReview(float reviewPanelY = 0)
	{
		// The review panel sits at y 0 when shown and at 1920 when not.
		Rolls.Queued.Enqueue(2);
		Rolls.Queued.Enqueue(0);
		Run("drag 0 -3 0 -5", "wait 6");
		Assert.Equal(reviewPanelY, GameObject.Find("ImageReview").transform.localPosition.y, 1);
	}

	[Fact]
	public void ReviewPromptFromLevelTwentyWithOkNgAndLater()
	{
		OpenPlay(40);
		ClearRollingForReview();
		Run("tap ButtonReviewLater", "wait 1");
		// Later leaves Review at 0, so the prompt returns; OK pays 800, opens the store and sets
		// 1; NG also sets 1, after which the panel stays off.
		Assert.Equal(0, Db.getDB("Review"));

		Run("tap ButtonRetry", "wait 1.5");
		ClearRollingForReview();
		int gold = Db.getDB("Gold");
		Run("tap ButtonReviewOK", "wait 1");
		Assert.Equal(gold + 800, Db.getDB("Gold"));
		Assert.Contains("[OpenURL] https://play.google.com/store/apps/details?id=com.example.puzzle", Log);
		Assert.Equal(1, Db.getDB("Review"));

		Db.setDB("Review", 0);
		Run("tap ButtonRetry", "wait 1.5");
		ClearRollingForReview();
		Run("tap ButtonReviewNG", "wait 1");
		Assert.Equal(1, Db.getDB("Review"));
		Run("tap ButtonRetry", "wait 1.5");
		ClearRollingForReview(1920);
	}

	[Fact]
	public void BannersHideInPlayShowOnResultsAndInterstitialsKeepTheirSchedule()
	{
		OpenPlay(1);
		Assert.Contains("[AdMob] banner hidden", Log);
		// With the play counter at 22, the first miss shows no interstitial and the second does,
		// with the banner shown last; at 11 a clear produces the other interstitial log line.
		Common.play_count = 22;
		Run("drag 0 -2 -2 -2", "wait 2", "tap ButtonRetry", "wait 1.5");
		Assert.DoesNotContain("interstitial shown", Log);
		Run("drag 0 -2 -2 -2", "wait 2");
		Assert.Contains("[AdMob] interstitial shown", Log);
		Assert.EndsWith("[AdMob] banner shown" + System.Environment.NewLine, Log);
		Assert.DoesNotContain("[i-mobile] show YOUR_INTERSTITIAL_SPOT_ID", Log);
		Common.play_count = 11;
		Run("tap ButtonRetry", "wait 1.5", "drag 0 -2 0 -4", "wait 5");
		Assert.Contains("[i-mobile] show YOUR_INTERSTITIAL_SPOT_ID", Log);
	}
}
