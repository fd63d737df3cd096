// Example host's entry: dotnet run --project example [SAVE_FOLDER], then one command a line.
using System;
using System.IO;

public static class Program
{
	public static void Main(string[] args)
	{
		string path = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ohajiki");
		Host.Start(path);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!Host.Run(line)) break;
		}
	}
}
