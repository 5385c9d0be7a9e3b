/*
 * Turns a tap on an event spot into a queue of CCallEventData entries. SetEventTapParam reads the
 * room and event numbers from the pack, clears it, and chooses entries by room and then by event,
 * checking item states in save data and numbered story flags on the game canvas controller. Most
 * outcomes are only queued here (messages, background moves, item gain or use, map item display,
 * flag edits, game clear), though room 6 also plays sounds directly. Puzzle progress passes
 * between taps only through save data and story flags, so the copier, TV and cord steps gate the
 * room 10 dial lock, whose flag 99 changes what the room 6 events queue. Every call ends with one
 * PLAY_SE entry.
 */
using UnityEngine;

public class StoryParam000
{
	public void Awake()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	//リストにパラメータを入れる関数
	public static void SetEventTapParam(CStoryParamaDataPac m_StoryParamaDataPac)
	{
		//部屋に入る前の値
		int bef_roomNo = m_StoryParamaDataPac.m_RoomNo;
		// Both numbers are copied into locals before Clear() runs, so the dispatch below uses the
		// tapped room and event whatever Clear() leaves in those fields.
		int bef_eventNo = m_StoryParamaDataPac.m_EventNo;

		//初期化
		m_StoryParamaDataPac.Clear();

		//SE種類
		GameSEType play_se = GameSEType.TAP;

		// story_id is read after Clear() and keys every GetItemData lookup below. play_se starts
		// as TAP, any branch may replace it, and it is queued as the last entry, so a room or
		// event with no case gets only that TAP entry.
		GameData game_data = SingletonMonoBehaviour<GameData>.Instance;
		int story_id = m_StoryParamaDataPac.m_StoryID;

		//部屋番号ごとに振り分け
		switch (bef_roomNo)
		{
		case 0:
			switch (bef_eventNo)
			{
			// Room 0 events 1 to 6 pass their own number to BG_MOVE; for example, event 4 queues
			// BG_MOVE 4.
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
				//背景移動
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.BG_MOVE, bef_eventNo, -1));
				break;
			}
			break;

		case 1:
			switch (bef_eventNo)
			{
			case 1:
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.BG_MOVE, 7, -1));
				break;
			case 2:
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("絵が飾ってあるな。", string.Empty, string.Empty, true));
				break;
			case 3:
				{
					//コピー機
					int money_item_id = 5;
					// While item 7 is still map-visible the copier only shows its no-power
					// message, and the item logic runs only once that flag is false. Room 7 queues
					// DISP_MAPITEM on item 7.
					int number_item_id = 6;
					int cord_item_id = 7;

					if (!game_data.GetSaveLoadData().GetItemData(story_id, cord_item_id).m_MapViewFg)
					{
						int select_item_id = game_data.GetGameGameCanvasCtrl().GetSelectItemID();

						// Branches are tested from the latest step back. Holding item 6 gives only
						// the ready message. Item 5 reporting m_UseFg grants item 6 with SE_06.
						// Otherwise, having item 5 selected queues USE_ITEM then DELETE_ITEM on it
						// with SE_05. If that use leaves item 5 marked used, the next tap grants
						// item 6.
						if (game_data.GetSaveLoadData().GetItemData(story_id, number_item_id).m_GetFg)
						{
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("コピー機が使えるようになったぞ。", string.Empty, string.Empty, true));
						}
						else if (game_data.GetSaveLoadData().GetItemData(story_id, money_item_id).m_UseFg)
						{
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("え〜と、数字の０？", "う〜ん、何の数字だ？", string.Empty, true));
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.GET_ITEM, number_item_id, -1));
							play_se = GameSEType.SE_06;
						}
						else if (select_item_id == money_item_id)
						{
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("このおもちゃの一万円札、", "コピーできるかな。", string.Empty, true));
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.USE_ITEM, money_item_id, -1));
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.DELETE_ITEM, money_item_id, -1));
							play_se = GameSEType.SE_05;
						}
						else
						{
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("コピー機が使えるようになったぞ。", string.Empty, string.Empty, true));
						}
					}
					else
					{
						m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("コピー機があるぞ。", "でも電源が入らない。。。", string.Empty, true));
					}
				}
				break;
			}
			break;

		case 2:
			switch (bef_eventNo)
			{
			case 1:
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.BG_MOVE, 8, -1));
				break;
			case 2:
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("綺麗な花だ。", string.Empty, string.Empty, true));
				break;
			case 3:
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("座り心地のよさそうなソファだ。", string.Empty, string.Empty, true));
				break;
			case 4:
				{
					//揺れる絵
					int picture_flag_no = 1;

					// Flag 1 is read before this tap's FLAG_ADD is processed. Item 0 is revealed
					// with DISP_MAPITEM and 1 only when the flag already equals 5 and item 0 is
					// not held. Every other tap queues FLAG_ADD on flag 1, so the reveal takes
					// repeated taps.
					if (game_data.GetGameGameCanvasCtrl().GetStoryFlag(picture_flag_no) == 5 && !game_data.GetSaveLoadData().GetItemData(story_id, 0).m_GetFg)
					{
						m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.DISP_MAPITEM, 0, 1));
						m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("あっ、何か落ちたぞ。", string.Empty, string.Empty, true));
					}
					else
					{
						m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.FLAG_ADD, picture_flag_no, -1));
						m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("絵がグラグラしていてる。", string.Empty, string.Empty, true));
					}
				}
				break;
			case 5:
				// The pickup pattern here and in the other rooms is GET_ITEM, then DISP_MAPITEM on
				// the same ID with 0, then the message, with SE_06 replacing TAP.
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.GET_ITEM, 0, -1));
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.DISP_MAPITEM, 0, 0));
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("これ何のカードだろう？", "面白い動画でも入っているのかな。", string.Empty, true));
				play_se = GameSEType.SE_06;
				break;
			}
			break;

		case 3:
			switch (bef_eventNo)
			{
			case 1:
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("ただのテーブルだな。", string.Empty, string.Empty, true));
				break;
			case 2:
				// Item 1 gained here is one of the three unlock conditions checked by the room 10
				// dial lock, which requires its m_Fg to be 2.
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.GET_ITEM, 1, -1));
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.DISP_MAPITEM, 1, 0));
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("デジカメゲット！", "さーて、何か映ってるかな。", string.Empty, true));
				play_se = GameSEType.SE_06;
				break;
			}
			break;

		case 4:
			switch (bef_eventNo)
			{
			case 1:
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("絵が飾ってあるな。", string.Empty, string.Empty, true));
				break;
			case 2:
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("高そうな壺がある。", string.Empty, string.Empty, true));
				break;
			case 3:
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("特に面白そうな本は無いな。", string.Empty, string.Empty, true));
				break;
			case 4:
				// The m_GetFg guard makes item 4 a one-time pickup; later taps only show a
				// message.
				if (!game_data.GetSaveLoadData().GetItemData(story_id, 4).m_GetFg)
				{
					m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.GET_ITEM, 4, -1));
					m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.DISP_MAPITEM, 4, 0));
					m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("何の題名も書いてない本だ。", string.Empty, string.Empty, true));
					play_se = GameSEType.SE_06;
				}
				else
				{
					m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("難しそうな本ばかりだな。", "マンガとか無いのかな？", string.Empty, true));
				}
				break;
			}
			break;

		case 5:
			switch (bef_eventNo)
			{
			case 1:
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("引き出しは開かないや。", string.Empty, string.Empty, true));
				break;
			case 2:
				{
					//テレビ
					int dvd_item_id = 3;
					int number_mapitem_id = 8;

					// Map item 8 being visible is another dial lock condition. Once it is visible,
					// this spot just repeats the number message with SE_06. Before that, item 3
					// reporting m_UseFg queues DISP_MAPITEM 8 with 1. Otherwise, having item 3
					// selected queues USE_ITEM and DELETE_ITEM on it.
					if (!game_data.GetSaveLoadData().GetItemData(story_id, number_mapitem_id).m_MapViewFg)
					{
						int select_item_id = game_data.GetGameGameCanvasCtrl().GetSelectItemID();

						if (game_data.GetSaveLoadData().GetItemData(story_id, dvd_item_id).m_UseFg)
						{
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("え〜と、数字の３？", "何の数字だろう？", string.Empty, true));
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.DISP_MAPITEM, number_mapitem_id, 1));
							play_se = GameSEType.SE_06;
						}
						else if (select_item_id == dvd_item_id)
						{
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("このＤＶＤを入れて、電源ＯＮ！", string.Empty, string.Empty, true));
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.USE_ITEM, dvd_item_id, -1));
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.DELETE_ITEM, dvd_item_id, -1));
							play_se = GameSEType.SE_05;
						}
						else
						{
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("電源を入れても何も映らないな。", string.Empty, string.Empty, true));
						}
					}
					else
					{
						m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("え〜と、数字の３？", "何の数字だろう？", string.Empty, true));
						play_se = GameSEType.SE_06;
					}
				}
				break;
			}
			break;

		case 6:
			switch (bef_eventNo)
			{
			case 1:
				// Within this method only the room 10 dial lock sets flag 99, to 1. While it is 0,
				// SE_11 plays at once and only a message is queued. Once it is set, SE_08 plays at
				// once and BG_MOVE 11 is queued, and the trailing PLAY_SE still adds TAP.
				if (game_data.GetGameGameCanvasCtrl().GetStoryFlag(99) != 0)
				{
					m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("よし、脱出だ！", string.Empty, string.Empty, false));
					game_data.GetSoundCtrl().PlaySE(GameSEType.SE_08);
					m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.BG_MOVE, 11, -1));
				}
				else
				{
					game_data.GetSoundCtrl().PlaySE(GameSEType.SE_11);
					m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("鍵が掛かっていて開かない。", string.Empty, string.Empty, true));
				}
				break;
			case 2:
				if (game_data.GetGameGameCanvasCtrl().GetStoryFlag(99) != 0)
				{
					m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("よし、脱出だ！", string.Empty, string.Empty, false));
					game_data.GetSoundCtrl().PlaySE(GameSEType.SE_08);
					m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.BG_MOVE, 11, -1));
				}
				else
				{
					// While locked, event 2 moves to background 10, the same number as the room
					// whose events turn the dials.
					m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.BG_MOVE, 10, -1));
				}
				break;
			}
			break;

		case 7:
			{
				//電源コード
				int cord_mapitem_id = 7;
				int cord_flag_no = 3;
				int outlet_flag_no = 4;
				// All three values are read once before the event switch, so a flag edit queued by
				// this tap is not seen until a later tap.
				bool cord_view_fg = game_data.GetSaveLoadData().GetItemData(story_id, cord_mapitem_id).m_MapViewFg;
				int cord_flag = game_data.GetGameGameCanvasCtrl().GetStoryFlag(cord_flag_no);
				int outlet_flag = game_data.GetGameGameCanvasCtrl().GetStoryFlag(outlet_flag_no);

				switch (bef_eventNo)
				{
				case 1:
					if (cord_view_fg)
					{
						// Trace with item 7 map-visible and both flags at 0. Event 1 queues
						// FLAG_EDIT of flag 3 to 1. Event 2 queues FLAG_EDIT of flag 4 to 1. Event
						// 1 again, with both at 1, queues DISP_MAPITEM 7 with 0. While item 7 is
						// not visible, event 1 queues nothing but the SE.
						if (cord_flag == 1 && outlet_flag == 1)
						{
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.DISP_MAPITEM, cord_mapitem_id, 0));
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("よし、これでコピー機が使えるぞ。", string.Empty, string.Empty, true));
						}
						else if (cord_flag == 0)
						{
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.FLAG_EDIT, cord_flag_no, 1));
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("電源コードが抜けている。", string.Empty, string.Empty, true));
						}
						else
						{
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("電源コードが抜けている。", string.Empty, string.Empty, true));
						}
					}
					break;
				case 2:
					// Event 2 can be tapped before or after event 1; it sets flag 4 only while
					// item 7 is map-visible.
					if (!cord_view_fg)
					{
						m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("電源コードは挿している。", string.Empty, string.Empty, true));
					}
					else
					{
						m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.FLAG_EDIT, outlet_flag_no, 1));
						m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("コンセントがある。", string.Empty, string.Empty, true));
					}
					break;
				}
			}
			break;

		case 8:
			switch (bef_eventNo)
			{
			case 1:
				// Item 3 picked up here is the DVD item the room 5 TV checks for.
				if (!game_data.GetSaveLoadData().GetItemData(story_id, 3).m_GetFg)
				{
					m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.GET_ITEM, 3, -1));
					m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.DISP_MAPITEM, 3, 0));
					m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("ＤＶＤゲット！", "中には何が入ってるんだ？", string.Empty, true));
					play_se = GameSEType.SE_06;
				}
				else
				{
					m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("もう何も無いな。", string.Empty, string.Empty, true));
				}
				break;
			}
			break;

		case 9:
			// Room 9 has no events, so only the default TAP entry is queued.
			break;

		case 10:
			{
				//ダイヤル錠
				int answer_1 = 0;
				// The combination is 0, 3, 2 for the dials stored in story flags 11, 12 and 13.
				int answer_2 = 3;
				int answer_3 = 2;
				int dial_flag_1 = 11;
				int dial_flag_2 = 12;
				int dial_flag_3 = 13;
				int dial_1 = game_data.GetGameGameCanvasCtrl().GetStoryFlag(dial_flag_1);
				int dial_2 = game_data.GetGameGameCanvasCtrl().GetStoryFlag(dial_flag_2);
				int dial_3 = game_data.GetGameGameCanvasCtrl().GetStoryFlag(dial_flag_3);

				//解除条件が揃っているか
				bool unlock_ready = false;
				// All three must hold: item 1 has m_Fg 2, item 6 is held (from the copier) and map
				// item 8 is visible (from the TV). Without them, even the right digits leave the
				// lock closed.
				if (game_data.GetSaveLoadData().GetItemData(story_id, 1).m_Fg == 2
					&& game_data.GetSaveLoadData().GetItemData(story_id, 6).m_GetFg
					&& game_data.GetSaveLoadData().GetItemData(story_id, 8).m_MapViewFg)
				{
					unlock_ready = true;
				}

				switch (bef_eventNo)
				{
				case 1:
					if (game_data.GetGameGameCanvasCtrl().GetStoryFlag(99) == 0)
					{
						dial_1++;
						// Each tap advances only its own dial by one and wraps past 9, so 9
						// becomes 10 and then 0, and the new value is written back with FLAG_EDIT.
						if (dial_1 > 9)
						{
							dial_1 = 0;
						}
						m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.FLAG_EDIT, dial_flag_1, dial_1));

						// The match uses this dial's freshly advanced local value and the stored
						// values of the other two. For example, with dials at 0, 3, 1 and
						// unlock_ready, tapping dial 3 makes it 2, so flag 99 is set to 1 and
						// SE_07 replaces SE_05.
						if (unlock_ready && dial_1 == answer_1 && dial_2 == answer_2 && dial_3 == answer_3)
						{
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.FLAG_EDIT, 99, 1));
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("よし、鍵が開いたぞ！", string.Empty, string.Empty, true));
							play_se = GameSEType.SE_07;
						}
						else
						{
							play_se = GameSEType.SE_05;
						}
					}
					else
					{
						// Once flag 99 is set the dials stop moving, and each tap only repeats the
						// unlocked message with TAP.
						m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("よし、鍵が開いたぞ！", string.Empty, string.Empty, true));
					}
					break;
				// Events 2 and 3 mirror event 1 for the second and third dials.
				case 2:
					if (game_data.GetGameGameCanvasCtrl().GetStoryFlag(99) == 0)
					{
						dial_2++;
						if (dial_2 > 9)
						{
							dial_2 = 0;
						}
						m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.FLAG_EDIT, dial_flag_2, dial_2));

						if (unlock_ready && dial_1 == answer_1 && dial_2 == answer_2 && dial_3 == answer_3)
						{
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.FLAG_EDIT, 99, 1));
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("よし、鍵が開いたぞ！", string.Empty, string.Empty, true));
							play_se = GameSEType.SE_07;
						}
						else
						{
							play_se = GameSEType.SE_05;
						}
					}
					else
					{
						m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("よし、鍵が開いたぞ！", string.Empty, string.Empty, true));
					}
					break;
				case 3:
					if (game_data.GetGameGameCanvasCtrl().GetStoryFlag(99) == 0)
					{
						dial_3++;
						if (dial_3 > 9)
						{
							dial_3 = 0;
						}
						m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.FLAG_EDIT, dial_flag_3, dial_3));

						if (unlock_ready && dial_1 == answer_1 && dial_2 == answer_2 && dial_3 == answer_3)
						{
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.FLAG_EDIT, 99, 1));
							m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("よし、鍵が開いたぞ！", string.Empty, string.Empty, true));
							play_se = GameSEType.SE_07;
						}
						else
						{
							play_se = GameSEType.SE_05;
						}
					}
					else
					{
						m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("よし、鍵が開いたぞ！", string.Empty, string.Empty, true));
					}
					break;
				}
			}
			break;

		case 11:
			switch (bef_eventNo)
			{
			case 1:
				// GAME_CLEAR is queued before the final message, and JIN_02 replaces the default
				// TAP.
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.GAME_CLEAR, 0, -1));
				m_StoryParamaDataPac.CallEventList.Add(new CCallEventData("やったー！脱出成功！", string.Empty, string.Empty, false));
				play_se = GameSEType.JIN_02;
				break;
			}
			break;
		}

		//SE再生
		m_StoryParamaDataPac.CallEventList.Add(new CCallEventData(CCallEventData.EventType.PLAY_SE, (int)play_se, -1));
	}
}
