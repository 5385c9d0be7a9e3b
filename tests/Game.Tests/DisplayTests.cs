/*
 * Starts the escape game and drives the Stage DisplayManager directly after Init. The tests cover
 * item tabs and slots, room moves and the zoom icon, message timing and character icons, and the
 * item and level-up views. They also cover the parts that follow stage and item flags in the
 * episode, and EventEPCtrl's story line display. Views open and close over time, so their states
 * are read after waits of about 0.3 s, while ids and held items are checked at once where they
 * change at once.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// DisplayManager's calls on the stage screen and the story lines (EventEPCtrl).
public class DisplayTests : EscapeWorld
{
	/// <summary>
	/// Applies the optional save edit through StartEscape and runs Init once before handing the
	/// manager to the test.
	/// </summary>
	DisplayManager Screen(Action<GameState> save = null)
	{
		StartEscape(save);
		DisplayManager dm = Get<DisplayManager>("Stage");
		dm.Init();
		return dm;
	}

	[Fact]
	public void StageScreenShowsItemsRoomsMessagesAndTheItemView()
	{
		// Item 2, set in the save, shows in GetHaveItem right after Init.
		DisplayManager dm = Screen(s => s.StageArray[0].ItemArray[2] = true);
		Assert.Equal(new[] { false, false, true, false }, dm.GetHaveItem().Take(4));
		dm.ItemGet(5);
		Assert.Equal("Open", dm.itemArea.ItemTab[4].GetComponent<Animator>().currentState);

		// Moving from room 0 to room 1 leaves only the second of the three zoom views active.
		dm.RoomMove(DisplayManager.MoveType.Move, 0, 1);
		Assert.Equal(new[] { false, true, false }, dm.zoomView.zoomViews.Select(v => v.activeSelf));
		dm.MessageDisp(true, 0);
		// "@" becomes a line break, and "$" is replaced by a count, shown here as a full-width 5.
		dm.MessageSet("鍵@$個");
		Assert.Contains("Stage/Message/Window/Text: 鍵\\n５個", Player.Screen());
		Assert.False(dm.zoomView.zoomIcon.activeSelf);

		// ItemViewSet changes the zoom item id at once, but the view reaches Disp only after its
		// opening time. Closing resets the id to -1 at once and reaches Closed 0.3 s later, with
		// the panel inactive.
		dm.ItemViewDisp(true);
		dm.ItemViewSet(3);
		Assert.Equal(3, dm.GetZoomItemID());
		Player.Wait(0.3f);
		Assert.Equal(ItemViewCtrl.ViewState.Disp, dm.getViewState());
		dm.ItemViewDisp(false);
		Assert.Equal(-1, dm.GetZoomItemID());
		Player.Wait(0.3f);
		Assert.Equal(ItemViewCtrl.ViewState.Closed, dm.getViewState());
		Assert.False(dm.itemView.itemViewPanel.activeSelf);
	}

	[Fact]
	public void ItemSlotsFoldHigherIdsAndLostItemsLeave()
	{
		DisplayManager dm = Screen();
		SelectCtrl[] slots = dm.itemArea.selectCtrl;
		// Item 11 marks slot 2 as selected while the other slots show UnSelect. Selecting -1
		// clears both marks on every slot.
		dm.ItemSelect(11);
		Assert.Equal(new[] { false, false, true, false }, slots.Take(4).Select(s => s.Select.enabled));
		Assert.Equal(new[] { true, true, false, true }, slots.Take(4).Select(s => s.UnSelect.enabled));
		dm.ItemSelect(-1);
		Assert.DoesNotContain(slots, s => s.Select.enabled || s.UnSelect.enabled);

		dm.ItemGet(2);
		// Loss is delayed: the item is still held right after ItemLost and gone 0.3 s later.
		dm.ItemLost(2);
		Assert.True(dm.GetHaveItem()[2]);
		Player.Wait(0.3f);
		Assert.False(dm.GetHaveItem()[2]);
	}

	[Fact]
	public void MessagesCloseAfterThreeSecondsAndGiftsHoldForHalfASecond()
	{
		DisplayManager dm = Screen();
		Assert.Equal("Chara2_0", dm.message.GetComponentInChildren<CharaIconCtrl>(true).CharaIconBase.sprite.name);
		dm.RoomMove(DisplayManager.MoveType.Move, 0, 2);
		// A message that gives an item cannot be closed for half a second. Trace: the close at 0 s
		// fails; a second gift at 0.3 s restarts the hold; the close at 0.6 s fails; the close at
		// 0.9 s succeeds.
		dm.MessageDisp(true, new GimmickEvent { CharacterID = 1, FaceID = 1, GetItemID = 4, Type = GimmickEvent.Types.Message });
		Image overlay = Get<Image>("Stage/Message/Window/CharaOverlay");
		Assert.Equal("Chara1_1", overlay.sprite.name);
		dm.MessageDispBtn(false);
		Assert.True(dm.message.MessageBG_SC.activeSelf);
		Player.Wait(0.3f);
		dm.MessageDisp(true, new GimmickEvent { CharacterID = 1, FaceID = 1, GetItemID = 4, Type = GimmickEvent.Types.Message });
		Player.Wait(0.3f);
		dm.MessageDispBtn(false);	// the second gift holds its own half second
		Assert.True(dm.message.MessageBG_SC.activeSelf);
		Player.Wait(0.3f);
		dm.MessageDispBtn(false);
		Assert.False(dm.message.MessageBG_SC.activeSelf);
		// Once the message closes in room 2, the zoom icon shows again.
		Assert.True(dm.zoomView.zoomIcon.activeSelf);

		dm.RoomMove(DisplayManager.MoveType.Back, 2, 0);
		// A plain message with no character hides the overlay and is not fixed, so it closes by
		// itself: it is still open at 2.9 s and its window is gone by 3.3 s.
		dm.MessageDisp(true, new GimmickEvent { Type = GimmickEvent.Types.Message });
		Assert.False(overlay.enabled);
		Assert.False(dm.IsMessageFix);
		Player.Wait(2.9f);
		Assert.True(dm.message.MessageBG_SC.activeSelf);
		Player.Wait(0.4f);
		Assert.Null(Runner.Find("Stage/Message/Window"));
		Assert.False(dm.zoomView.zoomIcon.activeSelf);	// no zoom icon in the room itself
	}

	[Fact]
	public void PartsFollowTheStageInTheEpisodeAndLevelUpItemsHideTheirPart()
	{
		// In the episode the parts start as on, off, on. Setting level-up item 1 and stage part 3
		// makes them on, on, off by the next frame.
		DisplayManager dm = Screen(Episode);
		PartsDispCtrl[] parts = dm.partsDisps;
		Player.Frame();
		Assert.Equal(new[] { true, false, true }, parts.Select(p => p.gameObject.activeSelf));
		GameManager.SecretItem().LevelUpItemArray[1] = true;
		GameManager.Stage().PartsArray[3] = true;
		Player.Frame();
		Assert.Equal(new[] { true, true, false }, parts.Select(p => p.gameObject.activeSelf));

		RectTransform rect = parts[0].GetComponent<RectTransform>();
		// Vibration moves the pivot away from (0, 1) and returns it there within 0.6 s.
		parts[0].StartVibration();
		Player.Wait(0.1f);
		Assert.NotEqual(new Vector2(0, 1), rect.pivot);
		Player.Wait(0.5f);
		Assert.Equal(new Vector2(0, 1), rect.pivot);

		// The level-up view opens and closes with the same 0.3 s timing as the item view.
		dm.KiraKiraDisp(true);
		Player.Wait(0.3f);
		Assert.Equal(ItemViewCtrl.ViewState.Disp, dm.itemView.LvUpViewState);
		dm.KiraKiraDisp(false);
		Player.Wait(0.3f);
		Assert.Equal(ItemViewCtrl.ViewState.Closed, dm.itemView.LvUpViewState);
		Assert.False(dm.itemView.LevelUpItemView.activeSelf);
	}

	[Fact]
	public void PartsStayAsBuiltOutsideTheEpisode()
	{
		DisplayManager dm = Screen();
		Player.Frame();
		// Outside the episode the flags are not applied, so every part keeps its built active
		// state.
		Assert.All(dm.partsDisps, p => Assert.True(p.gameObject.activeSelf));
	}

	[Fact]
	public void StoryLineSetsItsSceneTextCharactersAndEffect()
	{
		// Current stage 3 selects the title image EPTitle_3.
		StartEscape(s => s.Common.CurrentStageID = 3);
		EventEPCtrl ep = Get<EventEPCtrl>("EventEP");
		ep.Init();
		Assert.Equal("EPTitle_3", ep.TitleImg.sprite.name);

		ADVData line = new ADVData { BGID = 1, SpeakerID = 2, Message = "あ@い", EffectPresenter = 0, EffectID = 2 };
		// A row of -1 hides that character slot, as slot 1 shows below.
		line.ImageIDs = new[,] { { 1, 0 }, { -1, -1 }, { 0, 2 } };
		ep.SetData(line);
		Assert.Contains("EventEP/EventScene_In/Balloon/Message: あ\\nい", Player.Screen());
		Assert.Equal("EventBG_1", ep.BG.sprite.name);
		Assert.Equal("EventBalloon_2", ep.MsgBaloon.GetComponent<Image>().sprite.name);
		Assert.Equal(new[] { true, false, true }, ep.CharaArea.Select(c => c.gameObject.activeSelf));
		Assert.Equal("Chara0Face1_1", ep.CharaArea[0].Face.sprite.name);
		Assert.Equal(0, ep.CharaArea[2].Body.color.a);	// body 2 is drawn transparent
		Assert.Equal(0, ep.CharaArea[2].Face.color.a);
		Assert.Equal("SlideIn_R", ep.CharaArea[0].GetComponent<Animator>().currentState);
		Assert.Equal("Stay", ep.CharaArea[2].GetComponent<Animator>().currentState);

		// An empty message hides the balloon, and effect 16 drives the fade into BlackIn.
		line.Message = "";
		line.EffectID = 16;
		ep.SetData(line);
		Assert.False(ep.MsgBaloon.activeSelf);
		Assert.Equal("BlackIn", ep.FadeBG_In.GetComponent<Animator>().currentState);

		// A background or speaker of -1 hides the background and the balloon, even when there is
		// text.
		line.BGID = line.SpeakerID = -1;
		line.Message = "う";
		line.EffectPresenter = 1;
		line.EffectID = 4;
		line.ImageIDs = new[,] { { 1, 0 }, { -1, -1 }, { 0, 0 } };
		ep.SetData(line);
		Assert.False(ep.BG.gameObject.activeSelf || ep.MsgBaloon.activeSelf);
		Assert.Equal("FadeOut", ep.CharaArea[1].GetComponent<Animator>().currentState);
		Assert.Equal(1, ep.CharaArea[2].Body.color.a);	// body 0 after body 2 is drawn again
		Assert.Equal(1, ep.CharaArea[2].Face.color.a);

		line.EffectID = 100;
		ep.SetData(line);
		Assert.Equal("Off", ep.CharaArea[0].GetComponent<Animator>().currentState);
	}
}
