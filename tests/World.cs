using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, drives it with typed commands and keeps what it prints.</summary>
public abstract class World : IDisposable
{
	readonly StringWriter mOut = new StringWriter();
	readonly TextWriter mConsole = Console.Out;

	protected World()
	{
		Console.SetOut(mOut);
		Player.Start();
	}

	public void Dispose() => Console.SetOut(mConsole);

	/// <summary>Runs the commands and returns all that was printed since the last call.</summary>
	protected string Run(params string[] commands)
	{
		foreach (string command in commands) Player.Run(command);
		string printed = mOut.ToString();
		mOut.GetStringBuilder().Clear();
		return printed;
	}

	/// <summary>From the main menu: PlayBtn, then the intro flown until the jet is in play.</summary>
	protected Jet Play()
	{
		Player.Run("tap PlayBtn");
		Player.Run("wait 110");
		return GameObject.FindGameObjectWithTag("Jet").GetComponent<Jet>();
	}

	protected static ObstacleManager Manager(Jet jet) => jet._goObstacleManager.GetComponent<ObstacleManager>();

	/// <summary>Stops the random spawns and clears the field, so a test places what it needs.</summary>
	protected static ObstacleManager Quiet(Jet jet)
	{
		ObstacleManager manager = Manager(jet);
		manager.Pause = true;
		manager.DestroyAllObstacles();
		return manager;
	}

	/// <summary>Places an obstacle, or the cube of that name, through ObstacleManager.CreateObstacle, which picks one at random.</summary>
	protected static GameObject Place(ObstacleManager manager, Vector3 pos, string cube = null)
	{
		while (true)
		{
			manager.CreateObstacle(pos);
			GameObject go = manager.ObstacleList.Last();
			if (cube == null ? go.tag == "Enemy" : go.name == cube) return go;
			go.GetComponent<Collider>().enabled = false;
			manager.RemoveObstacleFromList(go);
		}
	}

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
	protected static int Count(string output, string line) => output.Split('\n').Count(l => l.Trim() == line);
	protected const string Android = "Android: com.welnetra.unityandroid.Interactor.Send(com.unity3d.player.UnityPlayer.currentActivity, ";
}
