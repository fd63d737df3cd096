/*
 * Exercises play-field behaviour: which character becomes the target and what it scores, the tap
 * pulse on a flying marble, warp pairs, and the score pop-up animations.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MarbleTests : GameFixture
{
	[Fact]
	public void TargetsAreOtherOwnedCharactersAndEvolvedOnesAreRareForFiveTimesTheScore()
	{
		// Evolving character 2 while the player keeps character 1 makes 2 the rare target; it
		// scores 10, and clearing pays 100 for the first clear plus 10.
		Db.updateChara(2);
		Common.CharaReset();
		OpenPlay(1);
		GameObject target = GameObject.FindGameObjectsWithTag("Enemy")[0];
		Enemy enemy = target.GetComponent<Enemy>();
		Assert.Equal("tohodot_1", target.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(enemy.IsRare());
		Assert.Equal(10, enemy.getScore());
		Assert.Equal(Color.white, target.transform.FindChild("Flame").GetComponent<SpriteRenderer>().color);
		Run("drag 0 -2 0 -4", "wait 5");
		Assert.Equal(10000 + 100 + 10, Db.getDB("Gold"));
	}

	[Fact]
	public void TapDuringAShotPulsesTheMarbleOnlyInFlight()
	{
		OpenPlay(1);
		GameObject player = GameObject.Find("Player(Clone)");
		// After the short 0.2 drag the click leaves the scale at 1; after a full drag the click
		// swells it past 1.2, and it settles back within half a second.
		Run("drag 0 -2 0 -2.2", "click 0 0", "wait 0.1");
		Assert.Equal(1f, player.transform.localScale.x, 2);
		Run("drag 0 -2 0 -4", "click 0 0", "wait 0.1");
		Assert.True(player.transform.localScale.x > 1.2f);
		Run("wait 0.5");
		Assert.Equal(1f, player.transform.localScale.x, 2);
	}

	[Fact]
	public void WarpsCarryTheMarbleBetweenThePair()
	{
		OpenPlay(40);
		Run("drag 0 -3 0 -5", "wait 6");
		Assert.Contains("trriger_warp2", Log);
		Assert.True(Db.getStageClear(40));
	}

	[Fact]
	public void ScorePopUpsRiseOrScaleThenGo()
	{
		TextManager texts = SingletonMonoBehaviour<TextManager>.Instance;
		// A rising pop-up moves up and is destroyed by about 1.1 s, so Unity's destroyed-object
		// check makes the reference compare false.
		texts.setText(Vector2.zero, "+5G", 50, Color.yellow, 1f, false, TextManager.eTextType.TYPE_UP);
		GameObject up = GameObject.Find("Text(Clone)");
		Assert.Equal("TextCanvas", up.transform.parent.name);
		Assert.Equal("+5G", up.GetComponent<Text>().text);
		Assert.Equal(0.3f, up.GetComponent<Outline>().effectColor.r, 2);
		float start = up.transform.localPosition.y;
		Run("wait 0.5");
		Assert.True(up.transform.localPosition.y > start);
		Run("wait 0.6");
		Assert.False(up);

		// A scale-up pop-up starts at zero, grows past 0.9 by 0.3 s and shrinks below 0.1 by 0.8
		// s.
		texts.setText(Vector2.zero, "+2G", 50, Color.yellow, 1f, true, TextManager.eTextType.TYPE_SCALEUP);
		GameObject scale = GameObject.Find("Text(Clone)");
		Assert.Equal(0f, scale.transform.localScale.x, 2);
		Run("wait 0.3");
		Assert.True(scale.transform.localScale.x > 0.9f);
		Run("wait 0.5");
		Assert.True(scale.transform.localScale.x < 0.1f);
	}
}
