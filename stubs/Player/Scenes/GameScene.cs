// Stands in for the Unity scene "GameScene": the game scene manager ("SceneManager") and the game
// canvas ("UIPac/MainCanvas"): the rooms 0-11 of story 000 with their tap spots, map items and dial
// numbers, the zoom back UI, the message panel (under a DisplayManager), the item detail, point CM
// and hint panels, the item boxes and the canvas buttons.
using UnityEngine;
using UnityEngine.UI;

public static partial class SceneStandIns
{
	static void GameScene()
	{
		UICtrl ui = Build.Obj(GameData.SCENE_OBJECT_NAME, null, typeof(GameSceneManager), typeof(UICtrl)).GetComponent<UICtrl>();
		ui.m_line_effect = new Texture2D(1, 1) { name = "line_effect" };
		ui.m_massage00 = new Texture2D(1, 1) { name = "massage00" };
		ui.m_massage01 = new Texture2D(1, 1) { name = "massage01" };
		// The game screen's camera, built before the canvas so that GameObject.Find("Camera") meets it
		// before the camera item of room 3.
		Build.Obj("Camera", null, typeof(Camera));

		GameObject pac = Build.Obj("UIPac");
		GameCanvasCtrl game = Build.Ui<GameCanvasCtrl>("MainCanvas", pac);
		GameObject canvas = game.gameObject;
		Build.Obj("ValueEffect", canvas);
		game.m_ActionPointTxt = Build.Text("Life", canvas);
		game.m_EffectLine = Build.Ui("EffectLine", canvas);

		// A tap spot: an invisible button that runs StoryParam000's event of its room.
		EventTapCtrl Spot(GameObject parent, string name, int room_no, int event_no)
		{
			EventTapCtrl t = null;
			t = Build.Button(name, parent, () => t.OnActionEvent(1)).gameObject.AddComponent<EventTapCtrl>();
			t.m_RoomNo = room_no;
			t.m_EventNo = event_no;
			return t;
		}
		GameObject MapItem(GameObject room, string name, int item_id)
		{
			GameObject go = Build.Ui(name, room, typeof(MapItemView));
			go.GetComponent<MapItemView>().m_ViewItemID = item_id;
			return go;
		}

		// The rooms, by m_BGID; the tap spots of each, by event number (1, 2, ...).
		GameObject bgp = Build.Ui("BGCtrlPanel", canvas, typeof(BGCtrlPanel));
		BGCtrlPanel bg = game.m_BGCtrlPanel = bgp.GetComponent<BGCtrlPanel>();
		bg.m_ScrollRect = Build.Ui<ScrollRect>("Scroll", bgp);
		string[][] spots = {
			new[] { "ToRoom01", "ToRoom02", "ToRoom03", "ToRoom04", "ToRoom05", "ToRoom06" },
			new[] { "ToRoom07", "Picture", "Copier" },
			new[] { "ToRoom08", "Flower", "Sofa", "Picture" },
			new[] { "Table" },
			new[] { "Picture", "Vase", "Books", "Bookshelf" },
			new[] { "Drawer", "TV" },
			new[] { "Door", "DialLock" },
			new[] { "Cord", "Outlet" },
			new[] { "Cabinet" },
			new string[0],
			new[] { "Dial1", "Dial2", "Dial3" },
			new[] { "Exit" },
		};
		int[] back = { -1, 0, 0, 0, 0, 0, 0, 1, 2, 0, 6, 6 };
		GameObject[] rooms = new GameObject[spots.Length];
		for (int r = 0; r < spots.Length; r++)
		{
			rooms[r] = Build.Ui("Room" + r.ToString("D2"), bg.m_ScrollRect.gameObject, typeof(EventBGCtrl));
			EventBGCtrl room = rooms[r].GetComponent<EventBGCtrl>();
			room.m_BGID = r;
			room.m_BackBGID = back[r];
			for (int e = 0; e < spots[r].Length; e++) Spot(rooms[r], spots[r][e], r, e + 1);
		}
		// The card and the camera are picked up by a tap on themselves, so only while they show.
		Spot(MapItem(rooms[2], "Card", 0), "Take", 2, 5);
		Spot(MapItem(rooms[3], "Camera", 1), "Take", 3, 2);
		MapItem(rooms[4], "Book", 4);
		MapItem(rooms[5], "TVNumber", 8);
		MapItem(rooms[7], "LooseCord", 7);
		MapItem(rooms[8], "DVD", 3);
		for (int i = 0; i < 3; i++)
		{
			NumBerPanel num = Build.Ui("Dial" + (i + 1) + "Number", rooms[10], typeof(NumBerPanel)).GetComponent<NumBerPanel>();
			num.m_FlagID = 11 + i;
			for (int d = 0; d < 10; d++) num.m_NumberObjects[d] = Build.Text(d.ToString(), num.gameObject, d.ToString()).gameObject;
		}

		GameObject zoom = Build.Ui("ZoomUIPanel", bgp, typeof(ZoomUIPanel));
		bg.m_ZoomBGUIPanel = zoom.GetComponent<ZoomUIPanel>();
		Build.Button("BackBt", zoom, () => bg.OnButtonEvent(1));
		bg.m_FadeCanvasObject = Build.Ui("Fade", bgp);
		bg.zoomIcon = Build.Ui("ZoomIcon", bgp);

		GameObject dm = Build.Ui("DisplayManager", canvas, typeof(DisplayManager));
		DisplayManager disp = dm.GetComponent<DisplayManager>();
		disp.zoomView = Build.Obj("ZoomView", dm, typeof(ZoomViewCtrl)).GetComponent<ZoomViewCtrl>();
		disp.zoomView.zoomIcon = bg.zoomIcon;
		GameObject mp = Build.Ui("MassagePanel", dm, typeof(MassagePanel));
		MassagePanel msg = game.m_MassagePanel = mp.GetComponent<MassagePanel>();
		msg.MessageBG_SC = Build.Ui("MessageBG_SC", mp);
		msg.MessageBG_ZM = Build.Ui("MessageBG_ZM", mp);
		msg.m_Txt = Build.Text("Txt", mp);
		Build.Button("CloseBt", mp, () => game.OnButtonEvent(100));

		// The items the story gives: detail (with one image a state), box, and whether the box opens
		// the detail (m_Active) or selects the item for use on a tap spot.
		var items = new[] {
			(id: 0, name: "Card", states: 1, detail: false),
			(id: 1, name: "Camera", states: 3, detail: true),
			(id: 3, name: "DVD", states: 1, detail: false),
			(id: 4, name: "Book", states: 4, detail: true),
			(id: 5, name: "Money", states: 1, detail: false),
			(id: 6, name: "Number", states: 1, detail: true),
		};
		GameObject iv = Build.Ui("ItemViewPanel", canvas, typeof(ItemViewPanel));
		game.m_ItemViewPanel = iv.GetComponent<ItemViewPanel>();
		foreach (var it in items)
		{
			ItemDeatilEventTapCtrl d = null;
			d = Build.Button(it.name, iv, () => d.OnActionEvent(1)).gameObject.AddComponent<ItemDeatilEventTapCtrl>();
			d.m_ItemID = it.id;
			d.m_ItemImageObjetc = new GameObject[it.states];
			for (int s = 0; s < it.states; s++) d.m_ItemImageObjetc[s] = Build.Ui("State" + s, d.gameObject);
		}
		Build.Button("CloseBt", iv, () => game.OnButtonEvent(104));

		GameObject bar = Build.Ui("ItemBar", canvas);
		for (int b = 0; b < items.Length; b++)
		{
			ItemEventTapCtrl box = null;
			box = Build.Button(items[b].name, bar, () => box.OnActionEvent(1)).gameObject.AddComponent<ItemEventTapCtrl>();
			box.m_BoxNo = b;
			box.m_ItemID = items[b].id;
			box.m_Active = items[b].detail;
		}
		Build.Button("UnselectBt", bar, () => game.OnButtonEvent(107));

		game.m_PointCMPanel = Build.PointCMPanel(canvas, game.OnButtonEvent, 105, 108, 110);

		GameObject hp = Build.Ui("HintPanel", canvas, typeof(HintPanel));
		HintPanel hint = game.m_HintPanel = hp.GetComponent<HintPanel>();
		hint.bgImg = hp.GetComponent<Image>();
		hint.BG = new[] { new Sprite { name = "HintBG0" }, new Sprite { name = "HintBG1" } };
		hint.hintBtn = Build.Button("HintBtn", hp, () => game.OnButtonEvent(109)).gameObject;
		hint.exitBtn = Build.Button("ExitBtn", hp, () => game.OnButtonEvent(106)).gameObject;
		hint.OKBtn = Build.Button("OKBtn", hp, () => game.OnButtonEvent(106)).gameObject;

		Build.Button("TitleBt", canvas, () => game.OnButtonEvent(101));
		Build.Button("HintBt", canvas, () => game.OnButtonEvent(102));
		Build.Button("ItemBt", canvas, () => game.OnButtonEvent(103));
		Build.Button("DummyBt", canvas, () => game.OnButtonEvent(0));
		for (int id = 9995; id <= 9999; id++)
		{
			int fg = id;
			Build.Button("DebugBt" + fg, canvas, () => game.OnButtonEvent(fg));
		}
	}
}
