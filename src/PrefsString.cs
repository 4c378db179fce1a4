/*
 * Cached string preference keyed by name plus the client uid, or plus "dev" when not authorized.
 * SetValue writes and saves only on change. ToString and the conversion both return the cache.
 */
using UnityEngine;

public class PrefsString {
	
	string key;
	string value;
	
	public PrefsString(string key, string defaultValue) {
		this.key = string.Format("{0}{1}", key, Auth.IsAuthorized()?Auth.GetClientUid():"dev");
		value = PlayerPrefs.GetString(this.key, defaultValue);
	}
	
	public void SetValue(string newValue)
	{
		if (value != newValue)
		{
			value = newValue;
			PlayerPrefs.SetString(key, value);
			PlayerPrefs.Save();
		}
	}
	
	public override string ToString()
	{
		return value;
	}
	
	public static implicit operator string(PrefsString x){
		return x.value;
	}
}
