using UnityEngine;
using System;
using System.IO;
using Newtonsoft.Json;

/// <summary>
/// File helpers of the save manager: JSON text files through Newtonsoft.Json. A missing or
/// unreadable file loads as default (null for classes).
/// </summary>
public class SaveLoadManagerCore : MonoBehaviour
{
	// コンストラクタの初期値を使わず、ファイルの値で置き換える
	private static readonly JsonSerializerSettings m_JsonSettings = new JsonSerializerSettings
	{
		ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
		ObjectCreationHandling = ObjectCreationHandling.Replace,
	};

	protected static T LoadFileSR<T>(string path)
	{
		if (!File.Exists(path))
		{
			return default(T);
		}
		try
		{
			return JsonConvert.DeserializeObject<T>(File.ReadAllText(path), m_JsonSettings);
		}
		catch (Exception e)
		{
			Debug.LogWarning("LoadFileSR " + path + " : " + e.Message);
			return default(T);
		}
	}

	protected static void SaveFileSR(string path, object data)
	{
		File.WriteAllText(path, JsonConvert.SerializeObject(data, m_JsonSettings));
	}

	protected void CreateDirectory(string path)
	{
		Directory.CreateDirectory(path);
	}

	protected void DeleteFile(string path)
	{
		if (File.Exists(path))
		{
			File.Delete(path);
		}
	}
}
