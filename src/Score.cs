/*
 * Tracks one round's elapsed time, hits and misses in a static, lazily created instance that Reset
 * clears.
 */
using UnityEngine;

public class Score {
	
	private Score () {}
	
	private static Score _instance = null;
	private static Score instance {
		get {
			if(_instance == null) {
				_instance = new Score();
			}
			return _instance;
		}
	}
	
	public static void Reset() {
		_instance = null;
	}
	
	private float timer;
	/// <summary>
	/// Adds the frame delta; GameController calls this on each running frame.
	/// </summary>
	public static void UpdateTimer (float delta) {
		instance.timer += delta; 
	}
	public static float Timer {
		get { return instance.timer; }
	}
	
	private int hits;
	public static void AddHit () {
		instance.hits++; 
		// A hit ends a miss streak: miss, miss, hit, miss leaves Misses at 3 and SequencedMisses
		// at 1.
		instance.sequencedMisses = 0;
	}
	public static int Hits {
		get { return instance.hits; }
	}
	
	private int misses;
	private int sequencedMisses;
	public static void AddMiss () {
		instance.misses++; 
		instance.sequencedMisses++; 
	}
	public static int Misses {
		get { return instance.misses; }
	}
	
	public static int SequencedMisses {
		get { return instance.sequencedMisses; }
	}
}
