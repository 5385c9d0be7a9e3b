using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Centre of the escape game. The static members read and change the save data in any scene;
/// without a GameManager a kept SaveDataManager is made on first use. The GameManager of the
/// escape scene loads the save, opens the title and recovers stamina over time.
/// </summary>
public class GameManager : MonoBehaviour
{
	public SaveDataManager saveData;
	public TitleManager titleManager;
	public HeaderCtrl header;
	public AdfuriCtrl adfuri;
	// Indexed by help id.
	public GameObject[] helpPanels;

	private static GameManager s_Instance;
	private static SaveDataManager s_SaveData;

	void Awake ()
	{
		s_Instance = this;
		s_SaveData = saveData;
		s_SaveData.Load ();
	}

	void Start ()
	{
		UpdateStamina ();
		titleManager.TitleOpen ();
		titleManager.TitleStart ();
	}

	void Update ()
	{
		State ().Common.UpdateRecovery ();
	}

	private static SaveDataManager SaveData ()
	{
		if (s_SaveData == null) {
			GameObject obj = new GameObject ("SaveDataManager");
			DontDestroyOnLoad (obj);
			s_SaveData = obj.AddComponent<SaveDataManager> ();
			s_SaveData.Load ();
		}
		return s_SaveData;
	}

	// Read through SaveDataManager each time, since Reset replaces the GameState.
	private static GameState State ()
	{
		return SaveData ().savedata;
	}

	#region Save data

	public static StageData[] Stages ()
	{
		return State ().StageArray;
	}

	public static StageData Stage ()
	{
		return State ().CurrentStage ();
	}

	public static HumanData[] Humans ()
	{
		return State ().HumanArray;
	}

	public static SecretItemData SecretItem ()
	{
		return State ().SecretItem;
	}

	public static CommonData.PhaseState Phase ()
	{
		return State ().Common.Phase;
	}

	public static void Save ()
	{
		SaveData ().Save ();
	}

	public static void DataDelete ()
	{
		SaveData ().Reset ();
		UpdateStamina ();
	}

	/// <summary>
	/// Stage items by item ID (index 0 unused), as ItemAreaCtrl.SetAllItem reads them.
	/// </summary>
	public static bool[] ItemMenuFlgs ()
	{
		return Stage ().ItemArray;
	}

	#endregion

	#region Stamina

	// The stage's character; GetStageHuman 2 is the both-characters entry of HumanArray.
	private static HumanData StageHuman ()
	{
		return Humans () [CST.GetStageHuman (Stage ().ID)];
	}

	/// <summary>
	/// Spends point stamina of the stage's character; false, spending nothing, when it has less.
	/// </summary>
	public static bool UsePoint (int point)
	{
		HumanData human = StageHuman ();
		if (human.HP < point) {
			return false;
		}
		human.HP -= point;
		UpdateStamina ();
		Save ();
		return true;
	}

	public static void Recovery (long point)
	{
		foreach (HumanData human in Humans ()) {
			if (human.HP < human.HPMax) {
				human.HP = (int)System.Math.Min (human.HP + point, human.HPMax);
			}
		}
		UpdateStamina ();
	}

	/// <summary>
	/// Minutes until the stage's character is full: RecoveryInterval seconds a point, less the time
	/// since the last recovery.
	/// </summary>
	public static long GetStaminaMaxTime ()
	{
		HumanData human = StageHuman ();
		if (human.HP >= human.HPMax) {
			return 0;
		}
		long passed = (UnbiasedTime.Instance.Now ().Ticks - State ().Common.LastRecoveryTime) / 10000000;
		long secs = (human.HPMax - human.HP) * CST.RecoveryInterval - passed;
		if (secs < 0) {
			secs = 0;
		}
		return (secs + 59) / 60;
	}

	public static void UpdateStamina ()
	{
		if (s_Instance == null) {
			return;
		}
		HumanData human = StageHuman ();
		s_Instance.header.SetStamina (human.HP + "/" + human.HPMax);
	}

	#endregion

	#region Secret items

	/// <summary>
	/// A secret item of the cleared stage is found when the flag at its placement is set.
	/// </summary>
	public static void SecretUpdate (StageData stage)
	{
		SecretItemData si = SecretItem ();
		SecretFound (CSVKeyData.Load (), stage, si.KeyItemArray);
		SecretFound (CSVLevelUpData.Load (), stage, si.LevelUpItemArray);
	}

	private static void SecretFound (CSVData table, StageData stage, bool[] found)
	{
		foreach (List<string> row in table.data) {
			global::SecretItem item = new global::SecretItem (row);
			// The header row has no ID and is skipped.
			if (item.ID >= 0 && item.StageID == stage.ID && stage.FlagArray [item.PlacementID]) {
				found [item.ID] = true;
			}
		}
	}

	/// <summary>
	/// HPMax is the initial HP plus HumanLevelUpHPVal for each level-up item held.
	/// </summary>
	public static void UpdateHumanLevel ()
	{
		int cnt = 0;
		foreach (bool held in SecretItem ().LevelUpItemArray) {
			if (held) {
				cnt++;
			}
		}
		HumanData[] humans = Humans ();
		for (int i = 0; i < humans.Length; i++) {
			humans [i].HPMax = CST.GetHumanInitHP (i) + cnt * CST.HumanLevelUpHPVal;
		}
		UpdateStamina ();
	}

	#endregion

	#region Windows

	/// <summary>
	/// The stage's character speaks: alone in the middle area, or both on the left and right.
	/// </summary>
	public static CutInData GetCutInData (CutInData.Types type)
	{
		CutInData data = new CutInData ();
		int human = CST.GetStageHuman (Stage ().ID);
		if (human == 2) {
			data.ImageIDs [0, 0] = 0;
			data.ImageIDs [0, 1] = 0;
			data.ImageIDs [2, 0] = 0;
			data.ImageIDs [2, 1] = 1;
		} else {
			data.ImageIDs [1, 0] = 0;
			data.ImageIDs [1, 1] = human;
		}

		switch (type) {
		case CutInData.Types.HintBefore:
			data.Message = CST.HintBeforeMessage;
			break;
		case CutInData.Types.HintAfter:
			data.Message = HintMessage (Stage ());
			break;
		case CutInData.Types.Stamina0:
			data.Message = CST.Stamina0Message;
			break;
		case CutInData.Types.ClearRecovery:
			data.Message = CST.ClearRecoveryMessage;
			break;
		}
		return data;
	}

	/// <summary>
	/// The hint of the last hint point reached in the stage, hint 0 before any is reached.
	/// </summary>
	private static string HintMessage (StageData stage)
	{
		int hintid = 0;
		for (int i = 0; i < stage.HintArray.Length; i++) {
			if (stage.HintArray [i]) {
				hintid = i;
			}
		}
		foreach (List<string> row in CSVHintData.Load (stage.ID).data) {
			if (CST.StringToInt (row [0]) == hintid) {
				return row [1];
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Undoes HeaderCtrl.SetHeaderHint: Home, Hint and Stamina shown, Help hidden.
	/// </summary>
	public static void HeaderReset ()
	{
		HeaderCtrl header = s_Instance.header;
		header.SetBtnDisp (true, 0);
		header.SetBtnDisp (true, 1);
		header.SetBtnDisp (true, 2);
		header.SetBtnDisp (false, 3);
	}

	public static void OpenCMWindow ()
	{
		s_Instance.header.OpenWindow (2);
	}

	/// <summary>
	/// Shows a help panel the first time only, or again when forced.
	/// </summary>
	public static void ShowHelp (int id, bool force)
	{
		bool[] shown = State ().Common.IsHelpShow;
		if (shown [id] && !force) {
			return;
		}
		shown [id] = true;
		s_Instance.helpPanels [id].SetActive (true);
		Save ();
	}

	/// <summary>
	/// Once each: the locked message while the extra stage is visible but locked, the unlocked
	/// message once it is open. Nothing while it is still hidden.
	/// </summary>
	public static void ShowExtraDialog ()
	{
		StageData.ProgressTypes progress = Stages () [CST.StageNumMax - 1].Progress;
		if (progress == StageData.ProgressTypes.Unknown) {
			return;
		}
		int id = (progress == StageData.ProgressTypes.Lock) ? 0 : 1;
		bool[] shown = State ().Common.IsExtraShow;
		if (shown [id]) {
			return;
		}
		shown [id] = true;
		DialogCtrl.ShowDialog (id == 0 ? CST.ExtraLockMessage : CST.ExtraUnLockMessage);
		Save ();
	}

	public static void ShowInterstitial ()
	{
		s_Instance.adfuri.ShowInterstitial ();
	}

	#endregion
}
