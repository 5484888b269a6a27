using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene, input and time and the scripts' statics are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of JOBS.md, run as the example runs it, from the menu.</summary>
public class JobTests {
	StringWriter output = new StringWriter();

	public JobTests()
	{
		Console.SetOut(output);
		MouseEnter.Touch = false;
		typeof(ChatManager).GetField("butfirst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		Scenes.Register();
		Host.Start("Menu");
	}

	static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Do(line);
	}

	static T Get<T>(string name)
	{
		return Host.Find(name).GetComponent<T>();
	}

	static bool Active(string name)
	{
		return Host.Find(name).activeSelf;
	}

	// Leaves the menu through table n, as a player does.
	static void ToMain(int table)
	{
		Do("call Canvas HareketBilgileriSet", "click Masa" + table);
	}

	[Fact]
	public void Job05_CameraMovesWithKeysAtItsSpeed()
	{
		Do("call Canvas HareketBilgileriSet", "hold W 1", "hold D 0.5");
		Vector3 position = Get<Transform>("Main Camera").position;
		Assert.Equal(-37.5f + 1.5f, position.x, 3);
		Assert.Equal(15.3f, position.y, 3);
		Assert.Equal(-46.7f + 3f, position.z, 3);
		Do("hold S 1", "hold A 0.5");
		Assert.Equal(-46.7f, Get<Transform>("Main Camera").position.z, 3);
		Assert.Equal(-37.5f, Get<Transform>("Main Camera").position.x, 3);
	}
}
