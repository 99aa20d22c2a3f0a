/*
 * Drives the chapter 2 puzzle components through their public push methods and checks what the
 * player would see: the spoken message, the inventory, which objects are shown and which sprite
 * each image carries. Study and Gallery each build one room by hand. They attach the event
 * components to bare GameObjects, fill in the message fields those components read, and run frames
 * before any test touches them. The fields keep the components so each test can call them
 * directly. Every test calls one builder first, so it starts from its own newly built room.
 */
using UnityEngine;
using Xunit;

public class Chapter2Tests : SceneTest
{
	/// <summary>
	/// The plain Event on the canvas; in Study it serves the drawer and shelf views through Push
	/// and the three shelf slots through bookPush.
	/// </summary>
	Event shelf;
	Book2Event book2;
	MeasurementEvent measure;
	MemoEvent memo2;
	Chapter2_2Event gallery;
	BookShelfEvent colours;
	LampEvent light1, light2;

	void Study()
	{
		Room("Chapter2_1", "book1", "book3", "Memo1", "Memo3", "Pen");
		shelf = canvas.AddComponent<Event>();
		// Spoken when a slot is pushed with nothing selected or with an item that is not a book,
		// as the third test checks.
		shelf.bookClearance = "隙間が空いている。";
		GameObject bookShelfUp = Add(canvas, "BookShelfUp", false);
		// These three names are the ones bookPush takes. Each slot needs an Image so the tests can
		// read its sprite and its alpha.
		foreach (string slot in new[] { "upper", "middle", "lower" })
			Add(bookShelfUp, slot).AddComponent<UnityEngine.UI.Image>();
		Add(bookShelfUp, "Key", false);
		GameObject drawerUp = Image("DrawerUp", false);
		Add(drawerUp, "drawer", false);
		GameObject book = Add(drawerUp, "book2", false);
		book.AddComponent<UnityEngine.UI.Image>();
		book2 = book.AddComponent<Book2Event>();
		book2.scenarios = new[] { "本を手に入れた。" };
		GameObject measurementUp = Add(canvas, "MeasurementUp", false);
		Add(measurementUp, "Measurement").AddComponent<UnityEngine.UI.Image>();
		measure = measurementUp.AddComponent<MeasurementEvent>();
		measure.bookput = "本を本棚に戻す。";
		measure.booknone = "入らないな。";
		GameObject memo = Add(eve.GetObject("Inventory"), "Memo2");
		memo.AddComponent<UnityEngine.UI.Image>();
		memo2 = memo.AddComponent<MemoEvent>();
		// In the Special state, pushing the memo while Memo1 is selected merges both into Memo3.
		// Pushing it with nothing selected only selects it.
		memo2.state = MemoEvent.State.Special;
		Frames();
	}

	void Gallery()
	{
		Room("Chapter2_2", "LightBulb1", "LightBulb2", "Pen");
		gallery = canvas.AddComponent<Chapter2_2Event>();
		Add(canvas, "Lamp");
		Add(canvas, "Key", false);
		GameObject bookShelfUp = Add(canvas, "BookShelfUp", false);
		GameObject colorEvent = Add(bookShelfUp, "ColorEvent", false);
		// Buttons 0 to 3 match the index passed to ColorEvent and the entries of the color array.
		for (int i = 0; i < 4; i++) Add(colorEvent, "button" + i).AddComponent<UnityEngine.UI.Image>();
		Add(bookShelfUp, "ColorBox").AddComponent<UnityEngine.UI.Image>();
		colours = bookShelfUp.AddComponent<BookShelfEvent>();
		// Compared against the four colour indices. Pushing button0 once, button1 twice and
		// button2 three times, with button3 left at 0, gives 1, 2, 3, 0, which matches "1230" and
		// lets Answer hand out the second bulb.
		colours.correctNumber = "1230";
		light1 = Image("Light1").AddComponent<LampEvent>();
		light2 = Image("Light2").AddComponent<LampEvent>();
		// Both lamps share these lines: entry 0 is spoken when a lamp is pushed with nothing
		// selected, and entry 1 when a bulb lights it.
		light1.text = light2.text = new[] { "電球が無い。", "明かりがついた。" };
		Add(canvas, "LightOn1", false);
		Add(canvas, "LightOn2", false);
		Frames();
	}

	[Fact]
	public void Study_ThreeRightBooksDropTheKey_AFilledSlotGivesItsBookBack()
	{
		Study();
		// Opening the drawer view and then its bottom switches the drawer sprite and reveals
		// book2.
		shelf.Push("DrawerUp");
		shelf.Push("drawerBottom");
		Assert.Equal("cp2_2_4", SpriteOf("DrawerUp"));
		Assert.True(Shown("book2"));
		Frames();
		book2.Push();
		Assert.Equal("本を手に入れた。", Said());
		Assert.True(Has("book2"));
		Assert.Equal("cp2_2_5", SpriteOf("DrawerUp"));
		Assert.Equal("cp2_2_5", shelf.bottomSprite);
		// Taking book2 raises HintFlg to 1, and shelf.bottomSprite keeps the emptied drawer
		// sprite.
		Assert.Equal(1, GameDate.HintFlg);
		// A second push on the picked-up book makes it the selected item and moves the selection
		// frame under it.
		book2.Push();
		Assert.Same(eve.GetObject("book2"), eve.GetSelectItem());
		Assert.Same(eve.GetObject("book2").transform, ItemManager.frame.transform.parent);

		shelf.Push("BookShelfUp");
		// With book2 selected, a slot takes the book, drops it from the inventory and clears the
		// selection. Pushing the filled slot again gives the book back and hides the slot by
		// setting its alpha to 0.
		shelf.bookPush("middle");
		Assert.Equal("cp2_book2b", SpriteOf("middle"));
		Assert.False(Has("book2"));
		Assert.True(eve.GetSelectItem() == null);
		shelf.bookPush("middle");
		Assert.Equal("本を手に入れた", Said());
		Assert.True(Has("book2"));
		Assert.Equal(0f, eve.GetObject("middle").GetComponent<UnityEngine.UI.Image>().color.a);

		// The answer is book3 in upper, book2 in middle and book1 in lower. The key stays hidden
		// until the last of the three goes in.
		Select("book2");
		shelf.bookPush("middle");
		Select("book3");
		shelf.bookPush("upper");
		Assert.False(Shown("Key"));
		Select("book1");
		shelf.bookPush("lower");
		Assert.True(Shown("Key"));
		Assert.Equal("何かが落ちる音がした。", Said());
		// Once the key has dropped, a filled slot keeps its book, so book1 does not come back.
		shelf.bookPush("lower");
		Assert.False(Has("book1"));
	}

	[Fact]
	public void Study_TheMeasureShowsABook_TwoMemosMakeMemo3()
	{
		Study();
		shelf.Push("MeasurementUp");
		Frames();
		Select("book1");
		measure.Push();
		Assert.Equal("本を本棚に戻す。", Said());
		Assert.Equal("cp2_2_6_a", SpriteOf("Measurement"));
		measure.Push();
		Assert.Equal("cp2_2_6", SpriteOf("Measurement"));

		Select("Memo1");
		memo2.Push();
		Assert.Equal("メモを一つにした。", Said());
		Assert.True(Has("Memo3"));
		Assert.False(Has("Memo1") || Has("Memo2"));
		Assert.Equal(1, GameDate.HintFlg);
	}

	[Fact]
	public void Study_WrongOrNoItemsFitNeitherTheShelfNorTheMeasureNorTheMemo()
	{
		Study();
		shelf.bookPush("upper");
		Assert.Equal("隙間が空いている。", Said());
		Select("Pen");
		shelf.bookPush("upper");
		Assert.Equal("隙間が空いている。", Said());
		Assert.Null(SpriteOf("upper"));
		Assert.True(Has("Pen"));

		shelf.Push("MeasurementUp");
		Frames();
		measure.Push();
		Assert.Equal("入らないな。", Said());
		Assert.Null(SpriteOf("Measurement"));

		memo2.Push();
		Assert.Same(memo2.gameObject, eve.GetSelectItem());
		Assert.Same(memo2.transform, ItemManager.frame.transform.parent);
		Assert.True(Has("Pen"));
		Assert.True(Has("Memo2"));
	}

	[Fact]
	public void Gallery_TheColourCodeGivesTheSecondBulb_TwoLitLampsShowTheKey()
	{
		Gallery();
		// The lamp in the room gives the first bulb and then hides itself.
		gallery.Push("Lamp");
		Assert.Equal("電球を手に入れた。", Said());
		Assert.True(Has("LightBulb1"));
		Assert.False(Shown("Lamp"));

		gallery.Push("BookShelfUp");
		Frames();
		// Push("Event") opens the colour panel only until Answer accepts the code. The later
		// Push("Event") leaves it closed.
		colours.Push("Event");
		Assert.True(Shown("ColorEvent"));
		colours.ColorEvent(0);
		for (int i = 0; i < 2; i++) colours.ColorEvent(1);
		for (int i = 0; i < 3; i++) colours.ColorEvent(2);
		// Each index has its own sprite: button0 at 1 is red and button2 at 3 is yellow.
		Assert.Equal("mp2_cp2_red", SpriteOf("button0"));
		Assert.Equal("mp2_cp2_yellow", SpriteOf("button2"));
		colours.Answer();
		Assert.Equal("電球を手に入れた。", Said());
		Assert.True(Has("LightBulb2"));
		Assert.False(Shown("ColorEvent"));
		Assert.Equal("mp2_cp2_box2", SpriteOf("ColorBox"));
		colours.Push("Event");
		Assert.False(Shown("ColorEvent"));

		// A selected bulb lights its lamp and is used up. The key appears only once both lamps are
		// lit.
		Select("LightBulb1");
		light1.Push();
		Assert.Equal("明かりがついた。", Said());
		Assert.True(Shown("LightOn1"));
		Assert.False(Has("LightBulb1"));
		Assert.False(Shown("Key"));
		Select("LightBulb2");
		light2.Push();
		Assert.True(Shown("LightOn2"));
		Assert.True(Shown("Key"));
		Assert.Equal("チャリン", Said());
	}

	[Fact]
	public void Gallery_ColoursWrap_WrongOrNoItemsLightNoLamp_AndEachRewardComesOnce()
	{
		Gallery();
		gallery.Push("BookShelfUp");
		Frames();
		// Each call steps one index. Four steps from 0 wrap back to 0, whose sprite is green.
		for (int i = 0; i < 4; i++) colours.ColorEvent(3);
		Assert.Equal(0, colours.color[3]);
		Assert.Equal("mp2_cp2_green", SpriteOf("button3"));

		light1.Push();
		Assert.Equal("電球が無い。", Said());
		// With an item that is not a bulb, the lamp says nothing, stays unlit and leaves the item
		// in the inventory.
		Select("Pen");
		light1.Push();
		Assert.Null(Said());
		Assert.False(light1.Lightflg);
		Assert.True(Has("Pen"));

		// These Said calls only throw away the messages so that the later Null checks see nothing
		// old.
		gallery.Push("Lamp");
		Said();
		Select("LightBulb1");
		light1.Push();
		Said();
		// A lit lamp ignores further pushes, and the room lamp gives no second bulb, so lampCount
		// stays at 1.
		light1.Push();
		Assert.Null(Said());
		gallery.Push("Lamp");
		Assert.Null(Said());
		Assert.Equal(1, gallery.lampCount);
	}
}
