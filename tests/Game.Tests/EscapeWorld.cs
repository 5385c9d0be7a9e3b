using System;
using System.IO;
using UnityEngine;

/// Starts the escape game (EscapeScene), after writing a save when a test needs one.
public abstract class EscapeWorld : World
{
	protected void StartEscape(Action<GameState> save = null)
	{
		if (save != null)
		{
			GameState s = new GameState();
			s.Init();
			save(s);
			DataController.Save(SaveDataManager.SaveKey, s);
		}
		Player.Start("EscapeScene");
	}

	protected static void Episode(GameState s) { s.Common.Phase = CommonData.PhaseState.Epsode; }

	protected static T Get<T>(string path) { return Runner.Find(path).GetComponent<T>(); }

	protected static GameState Loaded { get { return Get<SaveDataManager>("GameManager").savedata; } }
	protected static GameState Saved { get { return DataController.Load<GameState>(SaveDataManager.SaveKey); } }

	/// What the game logged (Debug.Log goes to standard error) while a ran.
	protected static string Log(Action a)
	{
		TextWriter old = Console.Error;
		StringWriter w = new StringWriter();
		Console.SetError(w);
		try { a(); }
		finally { Console.SetError(old); }
		return w.ToString();
	}
}
