using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// Keeps a value as JSON text in PlayerPrefs under a key.
/// </summary>
public class DataController
{
	/// <summary>
	/// Returns the default of T when the key is missing or its text cannot be read.
	/// </summary>
	public static T Load<T> (string key)
	{
		string json = PlayerPrefs.GetString (key, "");
		if (json.Length == 0) {
			return default(T);
		}
		try {
			return JsonConvert.DeserializeObject<T> (json);
		} catch (JsonException) {
			return default(T);
		}
	}

	public static void Save<T> (string key, T value)
	{
		PlayerPrefs.SetString (key, JsonConvert.SerializeObject (value));
		PlayerPrefs.Save ();
	}
}
