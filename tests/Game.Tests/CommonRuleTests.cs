/*
 * Six misses on stage 4 leave getMiss false; after seven on stage 5 it reports true once, then
 * false again.
 */
using Xunit;

public class CommonRuleTests : GameFixture
{
	[Fact]
	public void SevenMissesOnOneStageOfferTheUnlockOnce()
	{
		for (int i = 0; i < 6; i++) Common.setMiss(4);
		Assert.False(Common.getMiss());
		Common.setMiss(5);
		for (int i = 0; i < 6; i++) Common.setMiss(5);
		Assert.True(Common.getMiss());
		Assert.False(Common.getMiss());
	}
}
