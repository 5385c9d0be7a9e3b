// Stands in for the Unity scene "EscapeScene", the start of the escape game: the "GameManager"
// object with the save, BGM and SE, the title and its episode panel, the stage screen
// (DisplayManager), the header with its hint and stamina windows, the SNS buttons, the debug panel,
// the ad and analytics objects, the overlay, the item window, the story screen, the dialog, the help
// panels and the tap effect. Animations that end in an event name it as "State>Function".
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class SceneStandIns
{
	static void EscapeScene()
	{
		GameObject gmo = Build.Obj("GameManager", null, typeof(GameManager), typeof(SaveDataManager));
		GameManager gm = gmo.GetComponent<GameManager>();
		gm.saveData = gmo.GetComponent<SaveDataManager>();
		Build.Obj("BGM", null, typeof(BGM));
		Build.Obj("SE", null, typeof(SE));
		gm.titleManager = Escape.Title();
		Escape.Stage();

		GameObject ad = Build.Obj("AdfuriCtrl", null, typeof(AdfuriCtrl), typeof(AdfurikunUtility), typeof(AdfurikunMovieRewardUtility));
		AdfuriCtrl adfuri = gm.adfuri = ad.GetComponent<AdfuriCtrl>();
		adfuri.utility = ad.GetComponent<AdfurikunUtility>();
		adfuri.movie = ad.GetComponent<AdfurikunMovieRewardUtility>();
		adfuri.headC = gm.header = Escape.Header(adfuri);
		Build.Obj("AdbrixCtrl", null, typeof(AdbrixCtrl));

		PostingSNS sns = Build.Ui<PostingSNS>("PostingSNS", null);
		Build.Button("LINE", sns.gameObject, () => sns.Post(0));
		Build.Button("Twitter", sns.gameObject, () => sns.Post(1));

		Escape.DebugScreen();
		Escape.Overlay();
		Escape.Story();

		LifeUpItemWindow life = Build.Ui("LifeUpItemWindow", null, typeof(LifeUpItemWindow), typeof(Animator)).GetComponent<LifeUpItemWindow>();
		life.Anm = life.GetComponent<Animator>();
		life.Window = Build.Button("Window", life.gameObject, life.OnTapClose).gameObject;
		life.ItemView = Build.Ui("ItemView", life.Window);

		DialogCtrl dialog = Build.Ui<DialogCtrl>("Dialog", null);
		dialog.dialogPanel = Build.Inactive(Build.Ui("DialogPanel", dialog.gameObject));
		dialog.message = Build.Text("Message", dialog.dialogPanel);
		Build.Button("OK", dialog.dialogPanel, dialog.OnTapOK);

		GameObject help = Build.Ui<RectTransform>("Help", null).gameObject;
		gm.helpPanels = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject panel = gm.helpPanels[i] = Build.Inactive(Build.Ui("Help" + i, help));
			Build.Button("Close", panel, () => panel.SetActive(false));
		}

		Camera cam = Build.Obj("EffectCamera", null, typeof(Camera), typeof(ScreenShot)).GetComponent<Camera>();
		Canvas canvas = Build.Ui<Canvas>("TapEffectCanvas", null);
		TapEffect tap = Build.Ui("TapEffect", canvas.gameObject, typeof(TapEffect)).GetComponent<TapEffect>();
		tap.Body = tap.GetComponent<Image>();
		tap.EffectCamera = cam;
		tap.EffectCanvas = canvas;
	}

	static class Escape
	{
		internal static Sprite[] Sprites(string name, int n)
		{
			return Enumerable.Range(0, n).Select(i => new Sprite { name = name + "_" + i }).ToArray();
		}

		/// An Animator whose states are these clips; "State>F>G" calls F and G as the clip ends.
		internal static Animator Anim(GameObject go, params string[] clips)
		{
			Animator a = go.GetComponent<Animator>() ?? go.AddComponent<Animator>();
			a.runtimeAnimatorController = new RuntimeAnimatorController
			{
				animationClips = clips.Select(c => c.Split('>')).Select(p => new AnimationClip
				{
					name = p[0],
					events = p.Skip(1).Select(f => new AnimationEvent { time = 0.25f, functionName = f }).ToArray(),
				}).ToArray(),
			};
			return a;
		}

		internal static CharacterCtrl Chara(GameObject parent, string name)
		{
			CharacterCtrl c = Build.Ui(name, parent, typeof(CharacterCtrl), typeof(Animator)).GetComponent<CharacterCtrl>();
			c.Body = Build.Ui("Body", c.gameObject).GetComponent<Image>();
			c.Face = Build.Ui("Face", c.gameObject).GetComponent<Image>();
			c.BodySp = Sprites(name + "Body", 2);
			c.FaceSp1 = Sprites(name + "Face1", 2);
			c.FaceSp2 = Sprites(name + "Face2", 2);
			return c;
		}

		internal static TitleManager Title()
		{
			TitleManager title = Build.Ui<TitleManager>("Title", null);
			title.TitlePanel = Build.Ui("TitlePanel", title.gameObject);
			GameObject root = Build.Ui("StartRoot", title.TitlePanel, typeof(Animator));
			title.StartRoot = root.GetComponent<Animator>();
			title.StartButton = new[]
			{
				Build.Ui("StartButton0", root),
				Build.Button("StartButton", root, title.OnTapStart).gameObject,
				Build.Button("PrivacyPolicyButton", root, title.OnTapPrivacyPolicy).gameObject,
			};

			GameObject ep = title.EPSelectPanel = Build.Ui("EPSelectPanel", title.gameObject, typeof(CallAnimation));
			Anim(ep, "Open", "Close>DeleteSelf");
			for (int i = 0; i < CST.StageNumMax; i++)
			{
				EPSelectBtn b = Build.Ui("EP" + i, ep, typeof(EPSelectBtn), typeof(Button)).GetComponent<EPSelectBtn>();
				b.ID = i;
				b.Dir = CST.GetSuffix(i);
			}
			Text key = Build.Text("SecretKeyNum", ep);
			key.gameObject.AddComponent<SecretKeyNum>().KeyNum = key;
			Build.Button("TitleButton", ep, title.OnTapTitle);
			return title;
		}

		internal static void Stage()
		{
			DisplayManager dm = Build.Ui<DisplayManager>("Stage", null);
			GameObject stage = dm.gameObject;
			dm.scroll = Build.Ui<ScrollRect>("Scroll", stage);
			ZoomViewCtrl zoom = dm.zoomView = Build.Ui<ZoomViewCtrl>("Rooms", dm.scroll.gameObject);
			GameObject room = Build.Ui("Room", zoom.gameObject);
			foreach (int id in new[] { 1, 3, 2001 })
				Build.Ui("Parts" + id, room, typeof(PartsDispCtrl)).GetComponent<PartsDispCtrl>().currentPartsID = id;
			zoom.zoomViews = new[] { room, Build.Inactive(Build.Ui("Zoom1", zoom.gameObject)), Build.Inactive(Build.Ui("Ending", zoom.gameObject)) };
			zoom.zoomIcon = Build.Inactive(Build.Ui("ZoomIcon", stage));

			ItemAreaCtrl area = dm.itemArea = Build.Ui<ItemAreaCtrl>("ItemArea", stage);
			area.ItemTab = new ItemTabCtrl[8];
			for (int i = 0; i < 8; i++)
			{
				GameObject slot = Build.Ui("Slot" + (i + 1), area.gameObject, typeof(SelectCtrl));
				Build.Ui("SelectImage", slot);
				Build.Ui("UnSelect", slot);
				ItemTabCtrl tab = area.ItemTab[i] = Build.Ui("Item" + (i + 1), slot, typeof(ItemTabCtrl), typeof(CallAnimation)).GetComponent<ItemTabCtrl>();
				Anim(tab.gameObject, "Open", "Close>DeleteSelf");
				tab.SelectEffect = Build.Ui("SelectEffect", tab.gameObject).GetComponent<Image>();
				tab.SelectFrame = Build.Ui("SelectFrame", tab.gameObject).GetComponent<Image>();
				tab.UnSelect = Build.Ui("UnSelect", tab.gameObject).GetComponent<Image>();
			}

			ItemViewCtrl view = dm.itemView = Build.Ui<ItemViewCtrl>("ItemView", stage);
			GameObject panel = view.itemViewPanel = Build.Ui("ItemViewPanel", view.gameObject, typeof(CallAnimation));
			panel.GetComponent<CallAnimation>().itemview = view;
			Anim(panel, "Open1>FinishOpen", "Close2>FinishClose>DeleteSelf");
			view.tapBtn = Enumerable.Range(1, 8).Select(i => Build.Ui("Tap" + i, panel, typeof(TapEventSender)).GetComponent<TapEventSender>()).ToArray();
			GameObject lv = view.LevelUpItemView = Build.Ui("LevelUpItemView", view.gameObject, typeof(CallAnimation));
			lv.GetComponent<CallAnimation>().itemview = view;
			Anim(lv, "Open>FinishOpen_Kirakira", "Close>FinishClose_Kirakira>DeleteSelf");

			MessageCtrl msg = dm.message = Build.Ui<MessageCtrl>("Message", stage);
			msg.MessageBG_SC = Build.Inactive(Build.Ui("MessageBG_SC", msg.gameObject));
			msg.MessageBG_ZM = Build.Inactive(Build.Ui("MessageBG_ZM", msg.gameObject));
			GameObject win = Build.Ui("Window", msg.gameObject, typeof(CallAnimation));
			Anim(win, "Open", "Close>DeleteSelf");
			Build.Ui("CharaIcon", win, typeof(CharaIconCtrl));
			Build.Ui("CharaOverlay", win);
			msg.MessageText = Build.Text("Text", win);
		}

		internal static HeaderCtrl Header(AdfuriCtrl adfuri)
		{
			HeaderCtrl header = Build.Ui<HeaderCtrl>("Header", null);
			GameObject btns = header.headerBtn = Build.Ui("Buttons", header.gameObject);
			header.Home = Build.Ui("Home", btns);
			header.Hint = Build.Button("Hint", btns, () => header.OpenWindow(1)).gameObject;
			header.Stamina = Build.Button("Stamina", btns, () => header.OpenWindow(2)).gameObject;
			header.Help = Build.Inactive(Build.Button("Help", btns, () => GameManager.ShowHelp(0, true)).gameObject);
			header.staminaText = Build.Text("StaminaText", btns);

			// Shown at the start so that HeaderCtrl.Start finds its text; its default state closes it.
			GameObject hw = Build.Ui("HintWindow", header.gameObject, typeof(HintCtrl));
			Anim(hw, "Close>DispOff", "Open");
			HintCtrl hint = header.hintPanel = hw.GetComponent<HintCtrl>();
			hint.BG = Build.Ui("BG", hw).GetComponent<Image>();
			hint.bgSpr = Sprites("HintBG", 1);
			hint.MsgBaloon = Build.Ui("Balloon", hw);
			hint.BaloonSpr = Sprites("HintBalloon", 1);
			Build.Text("Message", hint.MsgBaloon);
			hint.CharaArea = Enumerable.Range(0, 3).Select(i => Chara(hw, "Chara" + i)).ToArray();
			hint.HIntBtnSpr = Sprites("HintButton", 6);
			hint.hintBtn = Build.Button("HintButton", hw, hint.ShowHint).gameObject;
			hint.exitBtn = Build.Button("ExitButton", hw, () => hint.DispWindow(false)).gameObject;
			hint.OKBtn = Build.Button("OKButton", hw, () => hint.DispWindow_OK(false)).gameObject;

			header.staminaAttach = new[] { StaminaWindow(header, "StaminaWindow", false, adfuri), StaminaWindow(header, "StaminaClearWindow", true, adfuri) };
			header.stamina = header.staminaAttach[0];
			return header;
		}

		static StaminaCMPanel StaminaWindow(HeaderCtrl header, string name, bool clear, AdfuriCtrl adfuri)
		{
			StaminaCMPanel p = Build.Ui(name, header.gameObject, typeof(StaminaCMPanel)).GetComponent<StaminaCMPanel>();
			Build.Inactive(p.gameObject);
			GameObject w = Build.Ui(clear ? "WindowClear" : "Window", p.gameObject);
			if (clear) p.windowClear = w;
			else p.window = w;
			p.message = Build.Text("Message", w);
			Build.Text("Time", w).gameObject.AddComponent<GetStamina>().onClear = clear;
			p.cmBtn = Build.Button("CM", w, adfuri.ShowMovie).gameObject;
			UnityAction close = clear ? () => p.DispWindow_Clear(false) : () => p.DispWindow(false);
			Build.Button("Close", w, close);
			return p;
		}

		internal static void DebugScreen()
		{
			GameObject go = Build.Inactive(Build.Obj("DebugCanvas", null, typeof(RectTransform), typeof(Canvas), typeof(DebugPanel)));
			DebugPanel dbg = go.GetComponent<DebugPanel>();
			dbg.StageText = Build.Text("StageText", go);
			dbg.FlgText = Build.Text("FlgText", go);
			dbg.GimmickText = Build.Text("GimmickText", go);
			dbg.GetItemText = Build.Text("GetItemText", go);
			dbg.HumanText = Build.Text("HumanText", go);
			dbg.ProgressText = Build.Text("ProgressText", go);
			dbg.HintText = Build.Text("HintText", go);
			dbg.KeyItemText = Build.Text("KeyItemText", go);
			dbg.LvUpItemText = Build.Text("LvUpItemText", go);
			dbg.ctrlbtns = new Button[5];
			dbg.ctrltxsts = new Text[5];
			for (int i = 0; i < 5; i++)
			{
				int id = i;
				dbg.ctrlbtns[i] = Build.Button("Ctrl" + i, go, () => dbg.OnTapOnOff(id));
				dbg.ctrltxsts[i] = Build.Text("Text", dbg.ctrlbtns[i].gameObject);
			}
			Build.Button("Next", go, dbg.OnTapNext);
			dbg.TypeName = Build.Text("TypeName", Build.Button("Type", go, dbg.OnTapType).gameObject, "フラグ");
			Build.Button("HpUp", go, () => dbg.OnTapHpCtrl(1));
			Build.Button("HpDown", go, () => dbg.OnTapHpCtrl(-1));
			Build.Button("Recovery", go, dbg.Recorvary);
			Build.Button("AllOpen", go, dbg.AllOpen);
			Build.Button("DataDelete", go, dbg.DataDelete);
			Build.Button("DebugOnOff", null, dbg.OnTapOnOffBtn);
		}

		internal static void Overlay()
		{
			OverlayManager overlay = Build.Ui<OverlayManager>("Overlay", null);
			CoverCtrl cover = overlay.Cover = Build.Ui("Cover", overlay.gameObject, typeof(CoverCtrl)).GetComponent<CoverCtrl>();
			cover.FadeImage = cover.GetComponent<Image>();
			cover.FadeImage.color = new Color(0, 0, 0, 0);
			cover.LoadingObj = Build.Inactive(Build.Ui("Loading", cover.gameObject));
			overlay.EffectRect = Build.Ui<RectTransform>("Effect", overlay.gameObject);
			overlay.FlashPrefab = Resources.Load<GameObject>("Prefabs/FlashEffect");
		}

		internal static void Story()
		{
			EventEPCtrl ep = Build.Ui<EventEPCtrl>("EventEP", null);
			GameObject scene = ep.EventScene = Build.Ui("EventScene", ep.gameObject, typeof(Animator));
			ep.BG = Build.Ui("BG", scene).GetComponent<Image>();
			ep.bgSpr = Sprites("EventBG", 2);
			ep.CharaArea = Enumerable.Range(0, 3).Select(i => Chara(scene, "Chara" + i)).ToArray();
			ep.FadeBG = Build.Ui("FadeBG", scene, typeof(Animator));
			GameObject front = ep.EventScene_In = Build.Ui("EventScene_In", ep.gameObject, typeof(Animator));
			ep.MsgBaloon = Build.Ui("Balloon", front);
			ep.BaloonSpr = Sprites("EventBalloon", 3);
			ep.Message = Build.Text("Message", ep.MsgBaloon);
			ep.FadeBG_In = Build.Ui("FadeBG_In", front, typeof(Animator));
			ep.TitleImg = Build.Ui("Title", ep.gameObject).GetComponent<Image>();
			ep.TitleSpr = Sprites("EPTitle", CST.StageNumMax);
		}
	}
}
