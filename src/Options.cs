/*
 * Holds the current game settings as static properties over one lazily created instance. Reset
 * discards that instance, so the next access rebuilds it with the field defaults. Setting
 * Difficulty also loads that level's time, hit target, error limit, error delay and hint flag from
 * a text resource.
 */
using UnityEngine;

public class Options {
	private Options () {}
		
	private static Options _instance = null;
	private static Options instance {
		get {
			if(_instance == null) {
				_instance = new Options();
			}
			return _instance;
		}
	}
	
	public static void Reset() {
		_instance = null;
	}
	
	private GameModes mode;
	public static GameModes Mode {
		get { return instance.mode; }
		set { instance.mode = value; }
	}
	
	private Clefs clef;
	public static Clefs Clef {
		get { return instance.clef; }
		set { instance.clef = value; }
	}
	
	/// <summary>
	/// The values 6 and 16 equal the bottom and top space indices in Staff.
	/// </summary>
	private Range range = new Range(new int[] {6, 16});
	public static Range Range {
		get { return instance.range; }
		set { instance.range = value; }
	}
	
	private int difficulty;
	public static int Difficulty {
		get { return instance.difficulty; }
		set {
			instance.difficulty = value;
			// Load overwrites five fields, so any of them set before this are replaced.
			Load(instance.difficulty);
		}
	}
	
	private int level;
	public static int Level {
		get { return instance.level; }
		set { instance.level = value; }
	}
	
	private float time = 60F;
	public static float Time {
		get { return instance.time; }
		set { instance.time = value; }
	}
	
	/// <summary>
	/// The fields are declared in a different order from the properties: ErrorTime maps to
	/// errorTime and RightTime to rightTime.
	/// </summary>
	private float rightTime = 0.5f;
	public static float ErrorTime {
		get { return instance.errorTime; }
		set { instance.errorTime = value; }
	}
	
	private float errorTime = 2f;
	public static float RightTime {
		get { return instance.rightTime; }
		set { instance.rightTime = value; }
	}
	
	private int maxSequencedErrors = 3;
	public static int MaxSequencedErrors {
		get { return instance.maxSequencedErrors; }
		set { instance.maxSequencedErrors = value; }
	}
	
	private int minHits = 15;
	public static int MinHits {
		get { return instance.minHits; }
		set { instance.minHits = value; }
	}
	
	private bool showHints = false;
	public static bool ShowHints {
		get { return instance.showHints; }
		set { instance.showHints = value; }
	}
	
	private string theoryFile = string.Empty;
	public static string TheoryFile {
		get { return instance.theoryFile; }
		set { instance.theoryFile = value; }
	}
	
	public static void Load (int level) {
		// Reads Resources/Difficulty/<level> as text, with one value per line in the order below.
		// A missing asset or an unparsable line throws, and fields parsed before the failure stay
		// set.
		TextAsset asset = Resources.Load("Difficulty/" + level, typeof(TextAsset)) as TextAsset;
		string[] lines = asset.text.Split('\n');
		
		instance.time = float.Parse(lines[0]);
		instance.minHits = int.Parse(lines[1]);
		instance.maxSequencedErrors = int.Parse(lines[2]);
		instance.errorTime = float.Parse(lines[3]);
		instance.showHints = bool.Parse(lines[4]);
		
		Debug.Log("Level loaded: " + ToString());
	}
	
	/// <summary>
	/// Declared as new and static, so it hides object.ToString only when called through the class
	/// name.
	/// </summary>
	public static new string ToString () {
		string text = string.Empty;
		text += "Time: " + instance.time + "\n";
		text += "Min Hits: " + instance.minHits + "\n";
		text += "Max Sequenced Errors: " + instance.maxSequencedErrors + "\n";
		text += "Error Time: " + instance.errorTime + "\n";
		text += "Show Hints: " + instance.showHints + "\n";
		return text;
	}
}
