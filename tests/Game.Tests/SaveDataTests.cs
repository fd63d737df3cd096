/*
 * Checks the save database directly: starting values, persistence across a host restart,
 * stage-clear counting, character rows and query errors.
 */
using System.Collections.Generic;
using Xunit;

public class SaveDataTests : GameFixture
{
	[Fact]
	public void FreshSaveStartsFromStartingRowsAndKeepsWritesAcrossRuns()
	{
		Assert.Equal(10000, Db.getDB("Gold"));
		Assert.Equal(1, Db.getDB("NO"));
		Assert.Equal(1, Db.getDB("SE"));
		Assert.Equal(0, Db.getDB("Tutorial"));
		Assert.Equal(0, Db.getStageClearCount());
		Db.setDB("Gold", 1234);
		Db.setDB("BGM", 0);

		// Restarting on the same folder must read back the earlier writes.
		Host.Start(SavePath);
		Run("wait 1");
		Assert.Equal(1234, Db.getDB("Gold"));
		Assert.Equal(0, Db.getDB("BGM"));
	}

	[Fact]
	public void StageClearsCountEachStageOnce()
	{
		Db.setStageClear(3);
		Db.setStageClear(3);
		Db.setStageClear(5);
		Assert.True(Db.getStageClear(3));
		Assert.False(Db.getStageClear(4));
		Assert.Equal(2, Db.getStageClearCount());
	}

	[Fact]
	public void CharactersAreInsertedEvolvedAndListed()
	{
		Db.insertChara(7);
		// Evolving a character that has no row adds nothing, so 8 stays at level 0.
		Db.updateChara(7);
		Db.updateChara(8);
		Assert.Equal(2, Db.getCharaLevel(7));
		Assert.Equal(0, Db.getCharaLevel(8));
		// The preset entry checks that getCharaList replaces the list's contents; each pair is a
		// character number and its level.
		List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(99, 9) };
		Db.getCharaList(list);
		Assert.Equal(new[] { new KeyValuePair<int, int>(1, 1), new KeyValuePair<int, int>(2, 1), new KeyValuePair<int, int>(7, 2) }, list);
	}

	[Fact]
	public void BadQueryThrowsSqliteErrorWithItsMessage()
	{
		// An unknown column surfaces as SqliteException carrying SQLite's own message.
		SqliteException e = Assert.Throws<SqliteException>(() => Db.getDB("Missing"));
		Assert.Contains("no such column", e.Message);
	}
}
