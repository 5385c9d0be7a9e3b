/*
 * Loads every GameObject under Resources once in Awake and returns them by name. The name comes
 * either directly or from a PREFABTYPE's prefab path. A lookup with no match logs a warning and
 * returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class AssetSceneLoader : SingletonMonoBehaviour<AssetSceneLoader>
{
	public List<GameObject> m_AssetsPrefabs = new List<GameObject>();

	void Awake()
	{
		//最初に全てロードしておく
		var prefabs = Resources.LoadAll<GameObject>("");
		m_AssetsPrefabs = new List<GameObject>(prefabs);
		GameData.DebugLog("AssetSceneLoader Prefab Count : " + m_AssetsPrefabs.Count, GameData.DebugTag.Tag0);
	}

	//オブジェクト（プレハブ）を返却
	public GameObject GetGameObjectPrefab(PREFABTYPE type)
	{
		string prefab_name = GameParameter.GetUnitPrefabPath(type, false);

		return GetGameObjectPrefab(prefab_name);
	}

	public GameObject GetGameObjectPrefab(string PrefabName)
	{
		// Unity's == treats destroyed objects as null, so they are dropped before the search. Find
		// returns the first entry when names repeat.
		m_AssetsPrefabs.RemoveAll(obj => obj == null);
		GameObject prefab = m_AssetsPrefabs.Find(obj => obj.name == PrefabName);

		if (prefab == null)
		{
			Debug.Log("Getting GameObject Prefab " + PrefabName + "Count : " + m_AssetsPrefabs.Count);
			Debug.LogWarning("Cannot Find Gameobject Prefab");
		}
		else
		{
			return prefab;
		}

		return null;
	}
}
