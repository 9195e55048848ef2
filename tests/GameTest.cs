using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new world on the player's scenes and reads what the game prints.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Engine.Reset();
		Engine.SceneLoader = Scenes.Load;
		GlobalVariables.g_bIsAnimationAvailable = false;
		GlobalVariables.g_sSceneToBeLoaded = null;
		StoreController.storeBuyBtnPress = false;
		Console.SetOut(output);
	}

	public void Dispose() { Console.SetOut(console); }

	protected string Output { get { return output.ToString(); } }

	protected int Count(string text) { return Output.Split('\n').Count(line => line.Contains(text)); }

	protected static GameObject Find(string name) { return Engine.Objects.First(g => g.name == name); }

	protected static bool Active(string name) { return Find(name).activeSelf; }

	protected static Vector3 Position(string name) { return Find(name).transform.position; }

	protected static void Tap(string name) { Engine.Tap(Find(name)); }

	/// <summary>Loads the scene at the end of a frame, then runs the frame of its Start.</summary>
	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Step();
		Engine.Step();
	}

	/// <summary>Starts the game from Splash and waits until the menu has tweened in.</summary>
	protected static void Launch()
	{
		Load("Splash");
		Engine.Run(4);
	}

	/// <summary>Starts the game and enters a theme from the theme selection page.</summary>
	protected static void PlayVillage()
	{
		Launch();
		Tap("PlayBtn");
		Engine.Run(1);
		Tap("Village");
		Engine.Run(0.2f);
	}
}
