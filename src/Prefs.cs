/*
 * Typed PlayerPrefs wrappers that store each value under its PrefsKind member's name string, so
 * renaming a member loses access to its stored value. The setters do not call Save; Save must be
 * called to flush.
 */
using UnityEngine;

public static class Prefs {
	public static int GetInt(PrefsKind key, int _default = 0){
		return PlayerPrefs.GetInt(key.ToString(), _default);
	}
	public static void SetInt(PrefsKind key, int value){
		PlayerPrefs.SetInt(key.ToString(), value);
	}
	public static string GetString(PrefsKind key, string _default = ""){
		return PlayerPrefs.GetString(key.ToString(), _default);
	}
	public static float GetFloat(PrefsKind key, float _default = 0){
		return PlayerPrefs.GetFloat(key.ToString(), _default);
	}
	public static void SetFloat(PrefsKind key, float value){
		PlayerPrefs.SetFloat(key.ToString(), value);
	}
	public static void Save(){
		PlayerPrefs.Save();
	}
	public static void SetString(PrefsKind key, string value){
		PlayerPrefs.SetString(key.ToString(), value);
	}
	public static void DeleteKey(PrefsKind key){
		PlayerPrefs.DeleteKey(key.ToString());
	}
}
