/*
 * Walks the stage select, collection and tutorial screens, checking markers, counts and what each
 * tap saves or loads. Child looks up a named child under an object found by name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : GameFixture
{
	static Transform Child(string parent, string name) { return GameObject.Find(parent).transform.FindChild(name); }

	[Fact]
	public void StageSelectMarksSavedAndClearedStagesAndOpensTheTappedOne()
	{
		Db.setStageClear(1);
		Db.setDB("Stage", 2);
		Run("tap ButtonStage", "wait 1");
		// One of 100 stages is cleared; the select marker follows the saved stage 2, and cleared
		// stage 1 uses its own sprite.
		Assert.Equal("1/100", TextOf("TextComp"));
		Assert.True(Child("ImageStage2", "ImageSelect").gameObject.activeSelf);
		Assert.False(Child("ImageStage1", "ImageSelect").gameObject.activeSelf);
		Assert.Equal("takakukei01_33", GameObject.Find("ImageStage1").GetComponent<Image>().sprite.name);

		// Tapping stage 12 keeps the select screen and the saved stage; tapping stage 3 opens play
		// and makes 3 the saved stage.
		Run("tap ImageStage12", "wait 1");
		Assert.Equal("stage", Application.loadedLevelName);
		Assert.Equal(2, Db.getDB("Stage"));
		Run("tap ImageStage3", "wait 1");
		Assert.Equal(3, Db.getDB("Stage"));
		Assert.Equal("play", Application.loadedLevelName);
		Assert.Equal("3", TextOf("TextStage"));
	}

	[Fact]
	public void CollectionShowsOwnedCardsAndTappingOneSelectsItsMarble()
	{
		Db.insertChara(7);
		Db.updateChara(7);
		Common.CharaReset();
		Run("tap ButtonChara", "wait 1.5");
		// Characters 1, 2 and 7 make 3 of 110; only the evolved 7 shows its flame, and an unowned
		// card shows ????.
		Assert.Equal("3/110", TextOf("TextComp"));
		Assert.Equal(Common.GetName(2), Child("2", "TextName").GetComponent<Text>().text);
		Assert.Equal("????", Child("3", "TextName").GetComponent<Text>().text);
		Assert.True(Child("7", "flame").gameObject.activeSelf);
		Assert.False(Child("2", "flame").gameObject.activeSelf);

		// The unowned card is not chosen, so NO stays 1; tapping card 2 saves it and moves the
		// marker.
		Run("tap 3", "wait 1");
		Assert.Equal(1, Db.getDB("NO"));
		Run("tap 2", "wait 1");
		Assert.Equal(2, Db.getDB("NO"));
		Assert.Equal(2, Common.getNo());
		Assert.True(Child("2", "ImageSelect").gameObject.activeSelf);
		Assert.False(Child("1", "ImageSelect").gameObject.activeSelf);

		Run("tap ButtonTitle", "wait 1");
		OpenPlay(1);
		Assert.Equal("tohodot_1", GameObject.Find("Player(Clone)").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void TutorialRunsOneTapAStepMarksItSeenAndPlayOpensPlay()
	{
		Run("tap ButtonTutorial", "wait 1.5");
		// Entering the tutorial marks it seen at once; each click advances one step, the targets
		// are gone after four clicks and the result panel appears after eight.
		Assert.Equal(1, Db.getDB("Tutorial"));
		Assert.Contains("游戏方法", TextOf("TextTutorial"));
		Run("click", "wait 3");
		Assert.Equal("指引玩家", TextOf("TextTutorial"));
		for (int i = 0; i < 3; i++) Run("click", "wait 3");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		for (int i = 0; i < 4; i++) Run("click", "wait 3");
		Assert.NotNull(GameObject.Find("ImageResult"));
		Run("tap ButtonPlay", "wait 1.5");
		Assert.Equal("play", Application.loadedLevelName);
	}
}
