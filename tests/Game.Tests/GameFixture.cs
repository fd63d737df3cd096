using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example host on a fresh save folder and records what the game prints.</summary>
public abstract class GameFixture : IDisposable
{
	protected readonly string SavePath = Path.Combine(Path.GetTempPath(), "ohajiki-test-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	/// <summary>Random draws in order: queued values first, then each range's values in turn.</summary>
	protected class TestRandom : System.Random
	{
		public readonly Queue<int> Queued = new Queue<int>();
		int turn;
		public override int Next(int min, int max) { return Queued.Count > 0 ? Queued.Dequeue() : min + turn++ % Math.Max(1, max - min); }
	}

	protected readonly TestRandom Rolls = new TestRandom();

	protected GameFixture()
	{
		Console.SetOut(log);
		UnityEngine.Random.generator = Rolls;
		Host.Start(SavePath);
		Run("wait 1");
	}

	protected string Log { get { return log.ToString(); } }

	protected void Run(params string[] lines)
	{
		foreach (string line in lines) Host.Run(line);
	}

	protected static DataBaseManager Db { get { return SingletonMonoBehaviour<DataBaseManager>.Instance; } }
	protected static CommonManager Common { get { return SingletonMonoBehaviour<CommonManager>.Instance; } }
	protected static bool Active(string name) { return GameObject.Find(name) != null; }
	protected static string TextOf(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	/// <summary>Opens play on `level` through the title's Start button, past the tutorial.</summary>
	protected void OpenPlay(int level)
	{
		Db.setDB("Stage", level);
		Db.setDB("Tutorial", 1);
		Run("tap ButtonStart", "wait 1.5");
	}

	public void Dispose()
	{
		Console.SetOut(console);
		string[] errors = Engine.errors.ToArray();
		Engine.Reset();
		Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
		Directory.Delete(SavePath, true);
		Assert.Empty(errors);
	}
}
