using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game afresh, as the example does, and drives it with the example's commands; Run
// returns what the game printed meanwhile.
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		Program.Boot();
	}

	protected string Run(params string[] lines)
	{
		output.GetStringBuilder().Clear();
		foreach (string line in lines)
			Program.Run(line);
		return output.ToString();
	}

	protected static GameObject Find(string name) => Host.objects.Find(o => o.name == name);
	protected static T Get<T>(string name) => Find(name).GetComponent<T>();
}
