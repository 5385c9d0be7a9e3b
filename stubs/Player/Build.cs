// Helpers of the scene and prefab stand-ins: objects, UI objects (with a RectTransform, as Unity's
// UI objects have) and buttons wired to their handlers as a scene would wire them.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Build
{
	/// A plain object, under parent when one is given.
	public static GameObject Obj(string name, GameObject parent = null, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// A UI object with a RectTransform and an Image (what a panel of Unity's UI holds).
	public static GameObject Ui(string name, GameObject parent, params Type[] components)
	{
		GameObject go = Obj(name, parent, typeof(RectTransform), typeof(Image));
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// A UI object holding T, returned as T.
	public static T Ui<T>(string name, GameObject parent) where T : Component
	{
		GameObject go = Obj(name, parent, typeof(RectTransform));
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	public static Text Text(string name, GameObject parent, string text = "")
	{
		Text t = Ui<Text>(name, parent);
		t.text = text;
		return t;
	}

	/// A button whose onClick calls the handler.
	public static Button Button(string name, GameObject parent, UnityAction onClick)
	{
		Button b = Ui(name, parent, typeof(Button)).GetComponent<Button>();
		b.onClick.AddListener(onClick);
		return b;
	}

	public static GameObject Inactive(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// The point (CM) panel of the episode and game screens, its buttons sending these ids.
	public static PointCMPanel PointCMPanel(GameObject canvas, UnityAction<int> onButton, int play, int exit, int ok)
	{
		GameObject cmp = Ui("PointCMPanel", canvas, typeof(PointCMPanel));
		PointCMPanel cm = cmp.GetComponent<PointCMPanel>();
		cm.bgImg = cmp.GetComponent<Image>();
		cm.BG = new[] { new Sprite { name = "PointCMBG0" }, new Sprite { name = "PointCMBG1" } };
		cm.pointMessageText = Text("PointMessage", cmp);
		cm.wordMessageText = Text("WordMessage", cmp);
		cm.playCMBtn = Button("PlayCMBtn", cmp, () => onButton(play)).gameObject;
		cm.exitCMBtn = Button("ExitCMBtn", cmp, () => onButton(exit)).gameObject;
		cm.OKBtn = Button("OKBtn", cmp, () => onButton(ok)).gameObject;
		return cm;
	}
}
