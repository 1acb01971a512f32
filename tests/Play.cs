using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test plays the game from its start on a fresh install, by typed lines as the player types them.</summary>
public abstract class Play
{
	readonly Player player = new Player ();

	protected Play ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Host.Quit = false;
		HalScript.HalaGula = waterscript.HalaGula = waterparticlescript.destination = false;
		Scenes.Start ();
	}

	/// <summary>Plays the lines and gives back what was printed.</summary>
	protected string Lines (params string[] lines)
	{
		var printed = new StringWriter ();
		var console = Console.Out;
		Console.SetOut (printed);
		try
		{
			foreach (var line in lines)
				player.Do (line);
		}
		finally
		{
			Console.SetOut (console);
		}
		return printed.ToString ();
	}

	/// <summary>From the logo through the main menu's Drive into that level, and past its objective dialog.</summary>
	protected void ToLevel (int level = 1)
	{
		PlayerPrefs.SetInt ("totalLevels", level);
		Lines ("CountinueButtonClicked", "OkButtonClicked", "DrivebuttonClicked", "LevelButtonClicked " + (level - 1), "wait 2.1", "OkButtonClicked");
		Assert.Equal ("Level" + level, Application.loadedLevelName);
	}

	/// <summary>An object of the scene, shown or not.</summary>
	protected static GameObject Get (string name) => Host.scene.First (o => o.name == name);

	protected static bool Shown (string name) => Get (name).activeInHierarchy;

	protected static string TextOf (string name) => Get (name).GetComponent<Text> ().text;
}
