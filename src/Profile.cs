/*
 * Keeps several player profiles in PlayerPrefs by prefixing every value key with "Profile" and the
 * current profile id. The id list, newest first, and the current id are stored under their own
 * keys. Each profile also records which of its keys were written, so Delete can remove them.
 * Create and Switch change the current profile, Revert returns to the previous one, and the
 * Get*List methods read one key across every profile.
 */
using UnityEngine;

public class Profile {
  private const string CURRENT_PROFILE_KEY = "Profile.Current";
  private const string PROFILE_IDS_KEY = "Profile.Ids";
  private const string PROFILE_KEY_PREFIX = "Profile";
  private const string PROFILE_KEYS_ARRAY_KEY = "ProfileKeys";
  
  private const string NO_PROFILE = "";
  
  /// <summary>
  /// Restores the current id saved by Switch, or -1 when none was saved.
  /// </summary>
  private Profile () {
    current = PlayerPrefs.GetInt(CURRENT_PROFILE_KEY, -1);
  }
    
  private static Profile _instance = null;
  private static Profile instance {
    get {
      if(_instance == null) {
        _instance = new Profile();
      }
      return _instance;
    }
  }
  
  private int current = -1;
  /// <summary>
  /// Holds the previous current id in memory only; Switch sets it, and Revert and Delete use it.
  /// </summary>
  private int last = -1;
  
  private static string ProcessedKey (string key) {
    // For id 3 and key Name this gives Profile3Name; with no profile (id -1) it gives
    // Profile-1Name.
    return PROFILE_KEY_PREFIX + instance.current + key;
  }
  
  private static string ProcessedKeyForId (int id, string key) {
    return PROFILE_KEY_PREFIX + id + key;
  }
  
  public static void Create() {
    int lastId = 0;
    
    // New ids go at the front, so ids[0] is the highest: the list [2,1,0] gives id 3 and becomes
    // [3,2,1,0], while an empty list gives id 0.
    int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
    
    if(ids.Length > 0) {
      lastId = ids[0] + 1;
    }
    
    int[] newIds = new int[ids.Length + 1];
    
    ids.CopyTo(newIds, 1);
    
    newIds[0] = lastId;
	
    PlayerPrefsX.SetIntArray(PROFILE_IDS_KEY, newIds);
    
    Profile.Switch(lastId);
  }
  
  public static void Switch(int id) {
    PlayerPrefs.SetInt(CURRENT_PROFILE_KEY, id);
    instance.last = instance.current;
    instance.current = id;
  }
  
  private static string GetStringForId (int id, string key) {
    return GetStringForId(id, key, string.Empty);
  }
  
  private static string GetStringForId (int id, string key, string defaultValue) {
    return PlayerPrefs.GetString(ProcessedKeyForId(id, key), defaultValue);
  }
  
  public static void SetString (string key, string value) {
    // This must run before the write, because it skips keys that already exist in PlayerPrefs.
    AddKeyToProfileArray(key);
    PlayerPrefs.SetString(ProcessedKey(key), value);
  }
  
  public static string GetString (string key) {
    return GetString(key, string.Empty);
  }
  
  public static string GetString (string key, string defaultValue) {
    return PlayerPrefs.GetString(ProcessedKey(key), defaultValue);
  }
  
  public static string[] GetStringList(string key) {
    // Entries follow the order of the id list, newest profile first, with the default value for
    // any profile that lacks the key.
    int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
    
    string[] list = new string[ids.Length];
    
    for(int i = 0; i < ids.Length; i++) {
      int id = ids[i];
      
      list[i] = GetStringForId(id, key);
    }
    
    return list;
  }
  
  private static int GetIntForId (int id, string key) {
    return GetIntForId(id, key, 0);
  }
  
  private static int GetIntForId (int id, string key, int defaultValue) {
    return PlayerPrefs.GetInt(ProcessedKeyForId(id, key), defaultValue);
  }
  
  public static void SetInt (string key, int value) {
    AddKeyToProfileArray(key);
    PlayerPrefs.SetInt(ProcessedKey(key), value);
  }
  
  public static int GetInt (string key) {
    return GetInt(key, 0);
  }
  
  public static int GetInt (string key, int defaultValue) {
    return PlayerPrefs.GetInt(ProcessedKey(key), defaultValue);
  }
  
  public static int[] GetIntList(string key) {
    int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
    
    int[] list = new int[ids.Length];
    
    for(int i = 0; i < ids.Length; i++) {
      int id = ids[i];
      
      list[i] = GetIntForId(id, key);
    }
    
    return list;
  }
  
  private static float GetFloatForId (int id, string key) {
    return GetFloatForId(id, key, 0);
  }
  
  private static float GetFloatForId (int id, string key, float defaultValue) {
    return PlayerPrefs.GetFloat(ProcessedKeyForId(id, key), defaultValue);
  }
  
  public static void SetFloat (string key, float value) {
    AddKeyToProfileArray(key);
    PlayerPrefs.SetFloat(ProcessedKey(key), value);
  }
  
  public static float GetFloat (string key) {
    return GetFloat(key, 0);
  }
  
  public static float GetFloat (string key, float defaultValue) {
    return PlayerPrefs.GetFloat(ProcessedKey(key), defaultValue);
  }  
  
  public static float[] GetFloatList(string key) {
    int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
    
    float[] list = new float[ids.Length];
    
    for(int i = 0; i < ids.Length; i++) {
      int id = ids[i];
      
      list[i] = GetFloatForId(id, key);
    }
    
    return list;
  }
  
  private static bool GetBoolForId (int id, string key) {
    return GetBoolForId(id, key, false);
  }
  
  private static bool GetBoolForId (int id, string key, bool defaultValue) {
    // Bools are stored as 1 or 0; any other stored int reads as false.
    return PlayerPrefs.GetInt(ProcessedKeyForId(id, key), defaultValue ? 1 : 0) == 1;
  }
  
  public static void SetBool (string key, bool value) {
    AddKeyToProfileArray(key);
    PlayerPrefs.SetInt(ProcessedKey(key), value ? 1 : 0);
  }
  
  public static bool GetBool (string key) {
    return GetBool(key, false);
  }
  
  public static bool GetBool (string key, bool defaultValue) {
    return PlayerPrefs.GetInt(ProcessedKey(key), defaultValue ? 1 : 0) == 1;
  }  
  
  public static bool[] GetBoolList(string key) {
    int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
    
    bool[] list = new bool[ids.Length];
    
    for(int i = 0; i < ids.Length; i++) {
      int id = ids[i];
      
      list[i] = GetBoolForId(id, key);
    }
    
    return list;
  }
  
  /// <summary>
  /// Returns -1 when no profile is current.
  /// </summary>
  public static int Id {
    get { return instance.current; }
  }
	
  public static int[] IdsList {
    get { return PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY); }
  }
  
  public static void Delete () {
    // With no current profile, nothing is removed.
    if(instance.current == -1) {
      return;
    }
    
    // Removes every key recorded for this profile, then the record of keys itself.
    string[] keys = PlayerPrefsX.GetStringArray(PROFILE_KEYS_ARRAY_KEY + instance.current);
    
    foreach(string key in keys) {
      PlayerPrefs.DeleteKey(ProcessedKey(key));
    }
    
    PlayerPrefs.DeleteKey(PROFILE_KEYS_ARRAY_KEY + instance.current);
    
    int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
    
    // Copies every other id, keeping their order.
    int[] newIds = new int[ids.Length - 1];
    int index = 0;
    
    foreach(int id in ids) {
      if(id != instance.current) {
		  newIds[index++] = id;
	  }
    }
    
	// Removing the last profile deletes the id list key instead of storing an empty array.
	if(newIds.Length == 0) {
		PlayerPrefs.DeleteKey(PROFILE_IDS_KEY);
	} else {
		PlayerPrefsX.SetIntArray(PROFILE_IDS_KEY, newIds);
	}
	
	// If the deleted profile was also the previous one, no profile stays current; otherwise Revert
	// makes the previous profile current again.
	if(instance.current == instance.last) {
		instance.last = -1;
    	instance.current = -1;
		PlayerPrefs.SetInt(CURRENT_PROFILE_KEY, -1);
		
	} else {
		Profile.Revert();
	}
  }
  
  public static void Clear () {
    // Deletes every PlayerPrefs key, not only the profile ones, and leaves no profile current.
    PlayerPrefs.DeleteAll();
    instance.current = -1;
    instance.last = -1;
  }
  
  private static void AddKeyToProfileArray(string key) {
    // A key already stored for this profile is recorded only once. New keys go at the front of the
    // list kept under ProfileKeys plus the id.
    if(PlayerPrefs.HasKey(ProcessedKey(key))) {
      return;
    }
    string[] keysArray = PlayerPrefsX.GetStringArray(PROFILE_KEYS_ARRAY_KEY + instance.current);
    
    string[] newArray = new string[keysArray.Length + 1];
    keysArray.CopyTo(newArray, 1);
    newArray[0] = key;
    
    PlayerPrefsX.SetStringArray(PROFILE_KEYS_ARRAY_KEY + instance.current, newArray);
  }
  
  public static void Revert() {
    // Leaves last unchanged, so calling Revert twice does not swap back.
    instance.current = instance.last;
    PlayerPrefs.SetInt(CURRENT_PROFILE_KEY, instance.current);
  }
}
