// Unity's part: loads the first scene, runs the frame loop and reads the player's typed commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	/// <summary>
	/// Builds the start scene, then runs each input line as a command until Engine.quit is set or
	/// input ends.
	/// </summary>
	static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>A fresh world with LoadingScene loaded.</summary>
	public static void Start()
	{
		Engine.Reset();
		Engine.scenes["LoadingScene"] = Scenes.Loading;
		Engine.scenes["GameScene"] = Scenes.Game;
		Engine.Load("LoadingScene");
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
	}

	/// <summary>One typed command: wait, key, touch, drag, tap or look.</summary>
	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// Reads word i as an integer, or gives the fallback when the line is shorter; a word that
		// is not a number makes int.Parse throw.
		int Arg(int i, int fallback) => w.Length > i ? int.Parse(w[i]) : fallback;
		switch (w[0])
		{
			case "wait":
				Frames(Arg(1, 1));
				break;
			case "key":
				// The key is held for N frames (default 1), then released for one more frame.
				Input.keys.Add(Enum.Parse<KeyCode>(w[1]));
				Frames(Arg(2, 1));
				Input.keys.Clear();
				Frames(1);
				break;
			case "touch":
				Input.mousePosition = new Vector3(Arg(1, 0), Arg(2, 0), 0);
				Input.touch = true;
				Frames(Arg(3, 1));
				Input.touch = false;
				Frames(1);
				break;
			case "drag":
				// The finger moves from x0 to x1 at half screen height in n steps with integer
				// division: drag 0 10 3 gives x = 0, 3, 6, 10.
				int x0 = Arg(1, 0), x1 = Arg(2, 0), n = Arg(3, 10);
				Input.touch = true;
				for (int i = 0; i <= n; i++)
				{
					Input.mousePosition = new Vector3(x0 + (x1 - x0) * i / n, UnityEngine.Screen.height / 2, 0);
					Frames(1);
				}
				Input.touch = false;
				Frames(1);
				break;
			case "tap":
				Tap(w[1]);
				Frames(1);
				break;
			case "look":
				Look();
				break;
			default:
				Console.WriteLine("commands: wait N | key NAME [N] | touch X Y [N] | drag X0 X1 [N] | tap NAME | look");
				break;
		}
	}

	/// <summary>The inspector's button wiring: the screen's OnBtnClicked with the button, and the click sound.</summary>
	static void Tap(string name)
	{
		// Find sees only active scene objects, so a button on a hidden screen counts as missing.
		GameObject button = GameObject.Find(name);
		if (button == null || !button.GetComponent<Button>().interactable)
		{
			Console.WriteLine("no button to tap: " + name);
			return;
		}
		// The screen script sits on the button's parent canvas; Canvas and Button are not
		// MonoBehaviours, so GetComponent<MonoBehaviour> finds that script.
		MonoBehaviour screen = button.transform.parent.GetComponent<MonoBehaviour>();
		screen.GetType().GetMethod("OnBtnClicked").Invoke(screen, new object[] { button });
		SoundHandler.Instance.PlayBtnClick();
	}

	static void Look()
	{
		// Active objects print in scene order, so each screen's canvas line comes before its
		// buttons and texts.
		foreach (GameObject go in Engine.objects.Where(go => go.activeInHierarchy))
		{
			if (go.GetComponent<Canvas>() != null) Console.WriteLine("screen " + go.name);
			Text text = go.GetComponent<Text>();
			if (text != null) Console.WriteLine($"  {go.name}: {text.text}");
			Button button = go.GetComponent<Button>();
			if (button != null) Console.WriteLine($"  [{go.name}]" + (button.interactable ? "" : " (not interactable)"));
			TextMesh label = go.GetComponent<TextMesh>();
			if (label != null) Console.WriteLine($"label {label.text} at {go.transform.position}");
			if (go.tag == "Jet") Console.WriteLine($"jet {go.name} at {go.transform.position}");
		}
	}
}
