/*
 * Cached per-account int preference: the key has the client uid appended at construction. SetValue
 * writes and saves only when the value changes.
 */
using UnityEngine;

public class PrefsInt {
	
	string key;
	int value;
	
	public PrefsInt(string key, int defaultValue) {
		this.key = string.Format("{0}{1}", key, Auth.GetClientUid());
		value = PlayerPrefs.GetInt(this.key, defaultValue);
	}
	
	public void SetValue(int newValue)
	{
		if (value != newValue)
		{
			value = newValue;
			PlayerPrefs.SetInt(key, value);
			PlayerPrefs.Save();
		}
	}
	
	public static implicit operator int(PrefsInt x)
	{
		return x.value;
	}
}
