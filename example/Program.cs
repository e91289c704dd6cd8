// The start: does the engine's part. It builds in code the scene the editor would hold, wakes and
// starts the scripts, then runs one frame after each input line and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Scene
{
	/// <summary>
	/// Every object made by Add, in creation order. Broadcast visits objects in this order, and
	/// Find returns the first match, so a repeated name reaches only its earliest object.
	/// </summary>
	public List<GameObject> objects = new List<GameObject>();
	/// <summary>
	/// Objects that Screen may name, printed in the order added and only while active in the
	/// hierarchy. The pointer and the letters are left out here and printed by other parts of the
	/// line.
	/// </summary>
	public List<GameObject> screen = new List<GameObject>();
	public List<GameObject> letters = new List<GameObject>();
	public GameScript game;
	/// <summary>
	/// Non-public methods are included so that private Awake, Start and Update are found; static
	/// methods are not searched.
	/// </summary>
	const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	
	public Scene()
	{
		GameObject select = Add("select", null, true, true);
		GameObject container = Add("game", null, true, true);
		SelectLevel levels = Add("levels", null, true, false).AddComponent<SelectLevel>();
		levels.selectContainer = select;
		levels.gameContainer = container;
		levels.listLevels = new GameObject[3];
		levels.listLoadLevels = new GameObject[3];
		for(int i = 0; i < levels.listLevels.Length; i++)
		{
			levels.listLevels[i] = Add("preview" + (i + 1), select, false, true);
			levels.listLoadLevels[i] = Add("board" + (i + 1), container, false, true);
		}
		
		game = container.AddComponent<GameScript>();
		// The question list is shown but inactive, so it appears on screen only once something
		// activates it.
		game.questionContainer = Add("list", container, false, true);
		Add("q1", game.questionContainer, true, false).AddComponent<Question>().answer = "AT 9";
		Add("q2", game.questionContainer, true, false).AddComponent<Question>().answer = "LATER";
		game.openQuestions = Add("questions", container, true, true);
		game.askQuestion = Add("ask", container, true, true);
		game.recordLetter = Add("record", container, false, true);
		// The pointer is active but not in the screen list, and its position ends every screen
		// line instead. Its disabled drag component makes Run ignore drag lines until a script
		// enables it.
		game.pointer = Add("pointer", container, true, false);
		game.pointer.AddComponent<UIWidget>();
		game.pointer.AddComponent<UIDragObject>().enabled = false;
		game.pointerResizer = Add("resizer", container, true, false);
		game.pointerResizer.AddComponent<UIWidget>().width = 48;
		game.pointerResizer.GetComponent<UIWidget>().height = 64;
		game.currentPhraseLabel = Add("phrase", container, true, false).AddComponent<UILabel>();
		game.answers = new string[] { "YES", "NO", "MAYBE", "SOON" };
		game.listLatters = letters;
		string board = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
		for(int i = 0; i < board.Length; i++)
		{
			// Lays the 36 characters six to a row, left to right and top down, 0.2 apart. For
			// example, H (i = 7) lands in column 1, row 1, at (-0.3, 1.4), and 9 (i = 35) lands at
			// (0.5, 0.6).
			GameObject letter = Add(board[i].ToString(), container, true, false);
			letter.transform.position = new Vector2(-0.5f + 0.2f * (i % 6), 1.6f - 0.2f * (i / 6));
			letter.AddComponent<Char>().letter = letter.name;
			letter.AddComponent<UILabel>().text = letter.name;
			// Starting each letter at the game's defaultColor keeps Screen from listing it until a
			// script changes its colour.
			letter.GetComponent<UILabel>().color = game.defaultColor;
			letters.Add(letter);
		}
		
		SoundPlayer sound = Add("sound", null, true, false).AddComponent<SoundPlayer>();
		sound.oneShotSoundsSource = Add("oneshot", sound.gameObject, true, false).AddComponent<AudioSource>();
		sound.loopSoundSource = Add("loop", sound.gameObject, true, false).AddComponent<AudioSource>();
		sound.sources = new AudioSource[] { sound.oneShotSoundsSource, sound.loopSoundSource };
		Add("ads", null, true, false).AddComponent<AdMob>().interstitialUnitId = "example-interstitial-unit";
		Add("store", null, true, true).AddComponent<OpenUrl>().andoidURL = "market://details?id=example.board";
	}
	
	GameObject Add(string name, GameObject parent, bool active, bool shown)
	{
		GameObject obj = new GameObject();
		obj.name = name;
		if(parent != null)
		{
			obj.transform.parent = parent.transform;
		}
		obj.SetActive(active);
		objects.Add(obj);
		if(shown)
		{
			screen.Add(obj);
		}
		return obj;
	}
	
	public GameObject Find(string name)
	{
		return objects.Find(obj => obj.name == name);
	}
	
	// Like the engine: Awake on all, then Start on all.
	public void Load()
	{
		// Passing false means inactive objects and disabled components are woken and started too.
		// Every Awake runs before any Start, so Start can use fields such as AdMob.Instance that
		// Awake sets.
		Broadcast("Awake", false);
		Broadcast("Start", false);
	}
	
	/// <summary>
	/// Calls the named method, with no parameters, on each MonoBehaviour that has it and skips the
	/// rest. An exception thrown inside comes out wrapped in TargetInvocationException.
	/// </summary>
	void Broadcast(string method, bool activeOnly)
	{
		foreach(GameObject obj in objects)
		{
			foreach(MonoBehaviour behaviour in obj.GetComponents<MonoBehaviour>())
			{
				if(!activeOnly || (obj.activeInHierarchy && behaviour.enabled))
				{
					MethodInfo m = behaviour.GetType().GetMethod(method, AnyMethod, Type.EmptyTypes);
					m?.Invoke(behaviour, null);
				}
			}
		}
	}
	
	/// <summary>
	/// Runs one frame per input line: the command, then Update on active, enabled scripts, then the
	/// screen line. deltaTime is reset to 0.02 each line, so "wait 0.5" lets only that frame's
	/// Update see 0.5 seconds pass. A failing command is printed and the frame still runs, but an
	/// exception thrown in Update is not caught here.
	/// </summary>
	public string Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Time.deltaTime = 0.02f;
		try
		{
			if(words[0] == "drag")
			{
				if(game.pointer.GetComponent<UIDragObject>().enabled)
				{
					game.pointer.transform.position = new Vector2(Number(words[1]), Number(words[2]));
				}
			}
			else if(words[0] == "wait")
			{
				Time.deltaTime = Number(words[1]);
			}
			else
			{
				Call(words[0], words[1], words.Skip(2).ToArray());
			}
		}
		catch(Exception e)
		{
			// Invoke wraps a script's exception, so the inner message is printed when there is
			// one.
			Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
		}
		Broadcast("Update", true);
		string shown = Screen();
		Console.WriteLine(shown);
		return shown;
	}
	
	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
	
	/// <summary>
	/// Invokes the first component on the named object that has a method of that name, converting
	/// each text argument to its parameter's type. A missing trailing argument takes the
	/// parameter's default, or null, which Invoke turns into a zero value for a value type. An
	/// unknown object or method throws MissingMethodException.
	/// </summary>
	void Call(string name, string method, string[] args)
	{
		GameObject obj = Find(name);
		foreach(MonoBehaviour behaviour in obj != null ? obj.GetComponents<MonoBehaviour>() : new MonoBehaviour[0])
		{
			MethodInfo m = behaviour.GetType().GetMethod(method, AnyMethod);
			if(m != null)
			{
				ParameterInfo[] parameters = m.GetParameters();
				object[] values = new object[parameters.Length];
				for(int i = 0; i < parameters.Length; i++)
				{
					Type type = parameters[i].ParameterType;
					if(i >= args.Length)
					{
						values[i] = parameters[i].HasDefaultValue ? parameters[i].DefaultValue : null;
					}
					else
					{
						// A clip cannot be converted from text, so it is made with only the given
						// name and is not looked up in Resources; "sound PlaySound Click" passes a
						// clip named Click.
						values[i] = type == typeof(AudioClip) ? new AudioClip { name = args[i] } : Convert.ChangeType(args[i], type, CultureInfo.InvariantCulture);
					}
				}
				m.Invoke(behaviour, values);
				return;
			}
		}
		throw new MissingMethodException(name + " has no " + method);
	}
	
	public string Screen()
	{
		// The line holds the active shown names, the phrase label in quotes, each letter whose
		// colour differs from defaultColor as name=red, and then the pointer. For example, in
		// "game board1 questions ask store | phrase "AT 9" | | pointer 0.00 0.00", nothing sits
		// between the middle bars because no letter is coloured.
		string line = string.Join(" ", screen.Where(obj => obj.activeInHierarchy).Select(obj => obj.name));
		line += " | phrase \"" + game.currentPhraseLabel.text + "\" |";
		foreach(GameObject letter in letters)
		{
			Color color = letter.GetComponent<UILabel>().color;
			// Only r, g and b are compared, and only r is printed, so two highlighted colours with
			// the same red print alike.
			if(color.r != game.defaultColor.r || color.g != game.defaultColor.g || color.b != game.defaultColor.b)
			{
				line += " " + letter.name + "=" + color.r.ToString("0.00", CultureInfo.InvariantCulture);
			}
		}
		Vector3 p = game.pointer.transform.position;
		return line + " | pointer " + p.x.ToString("0.00", CultureInfo.InvariantCulture) + " " + p.y.ToString("0.00", CultureInfo.InvariantCulture);
	}
	
	static void Main()
	{
		Scene scene = new Scene();
		scene.Load();
		Console.WriteLine(scene.Screen());
		string line;
		while((line = Console.ReadLine()) != null)
		{
			if(line.Trim() != string.Empty)
			{
				scene.Run(line);
			}
		}
	}
}
