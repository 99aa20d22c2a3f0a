/*
 * Covers the later rooms: the mirror spray puzzle, the chapter 4 safe, the chapter 5 doll study
 * and the kitchen. Each builder recreates one room with the child objects its component finds by
 * name, adds the component after them and runs frames. The tests then call Push, boxPush or
 * CandlePush and check messages, sprites, shown objects, inventory and GameDate flags. The safe is
 * built inline because only one test uses it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Chapter3To5Tests : SceneTest
{
	MirrorUpEvent mirror;
	Chapter5_1Event room51;
	DrawerEvent drawer;
	DeskEvent desk;
	Chapter5_2Event room52;
	CuttingBoardEvent board;
	CandleEvent candles;

	void Mirror()
	{
		Room("Chapter3_1", "BlueSpray", "RedSpray", "YellowSpray", "Pen");
		GameObject up = Add(canvas, "MirrorUp");
		// Push takes these slot names. The sprite a slot gets is the spray's colour followed by
		// the slot name, so BlueSpray on Pigeon gives BluePigeon.
		foreach (string name in new[] { "Pigeon", "Post", "SunFlower" })
			Add(up, name).AddComponent<UnityEngine.UI.Image>();
		Add(up, "KeyGet", false);
		mirror = up.AddComponent<MirrorUpEvent>();
		Frames();
	}

	void Study51()
	{
		Room("Chapter5_1", "Doll1", "Doll2", "Doll3", "Doll4", "Pen");
		room51 = canvas.AddComponent<Chapter5_1Event>();
		// Three dolls lie in the room itself. doll2 sits hidden in the drawer view and appears
		// only after DrawerPush.
		foreach (string doll in new[] { "doll1", "doll3", "doll4" }) Add(canvas, doll);
		GameObject drawerUp = Image("DrawerUp", false);
		Add(drawerUp, "doll2", false);
		drawer = drawerUp.AddComponent<DrawerEvent>();
		GameObject deskUp = Image("DeskUp", false);
		GameObject boxs = Add(deskUp, "Boxs", false);
		// The boxes are named box1 to box4, the way boxPush takes them.
		for (int i = 1; i <= 4; i++) Add(boxs, "box" + i).AddComponent<UnityEngine.UI.Image>();
		Add(deskUp, "HintPush", false);
		Add(deskUp, "drawerOpen");
		Add(deskUp, "HintUp", false);
		Add(canvas, "Key", false);
		desk = deskUp.AddComponent<DeskEvent>();
		Frames();
	}

	void Kitchen()
	{
		Room("Chapter5_2", "Nife", "Key2", "Acid", "Match", "KeyItem", "Pen");
		room52 = canvas.AddComponent<Chapter5_2Event>();
		Add(canvas, "acid");
		GameObject boardUp = Add(canvas, "CuttingBoardUp", false);
		Add(boardUp, "Meat").AddComponent<UnityEngine.UI.Image>();
		Add(boardUp, "RustyKey", false);
		board = boardUp.AddComponent<CuttingBoardEvent>();
		GameObject candleUp = Add(canvas, "CandleUp", false);
		Add(candleUp, "candle").AddComponent<UnityEngine.UI.Image>();
		GameObject row = Add(candleUp, "Candles");
		// Candle0 to Candle2 match the index passed to CandlePush, while the flames are numbered
		// from 1, so CandlePush(0) shows fire_1.
		for (int i = 0; i < 3; i++) Add(row, "Candle" + i).AddComponent<UnityEngine.UI.Image>();
		for (int i = 1; i <= 3; i++) Add(candleUp, "fire_" + i, false);
		candles = candleUp.AddComponent<CandleEvent>();
		Frames();
	}

	[Fact]
	public void Mirror_TheThreeSpraysInTheAnswersColoursShowKeyGet_ThenSpraysAreIgnored()
	{
		Mirror();
		// The answer is blue on Pigeon, red on Post and yellow on SunFlower. KeyGet shows only
		// after the third slot is coloured.
		Select("BlueSpray");
		mirror.Push("Pigeon");
		Select("RedSpray");
		mirror.Push("Post");
		Assert.Equal("BluePigeon", SpriteOf("Pigeon"));
		Assert.Equal("RedPost", SpriteOf("Post"));
		Assert.False(Shown("KeyGet"));
		Select("YellowSpray");
		mirror.Push("SunFlower");
		Assert.True(Shown("KeyGet"));
		Assert.Equal("ポロ", Said());

		// Once the puzzle is solved, a spray leaves the slot's colour as it was and nothing is
		// said.
		Select("RedSpray");
		mirror.Push("SunFlower");
		Assert.Equal("YellowSunFlower", SpriteOf("SunFlower"));
		Assert.Null(Said());
	}

	[Fact]
	public void Mirror_NoItemOrAnotherItemLeavesTheSlots()
	{
		Mirror();
		mirror.Push("Pigeon");
		Select("Pen");
		mirror.Push("Post");
		Assert.Null(SpriteOf("Pigeon"));
		Assert.Null(SpriteOf("Post"));
		// problem holds one string per slot, "0" while that slot is uncoloured. An empty selection
		// and a non-spray item both leave it unchanged.
		Assert.Equal(new[] { "0", "0", "0" }, mirror.problem);
	}

	[Fact]
	public void Safe_TheAnswerOpensIt_TheMemoGivesChapter4KeyItemFlg()
	{
		Room("Chapter4_1", "KeyItem");
		GameObject up = Add(canvas, "SafeUp");
		for (int i = 1; i <= 5; i++) Add(up, "Button" + i).AddComponent<UnityEngine.UI.Image>();
		Add(up, "Crazing").AddComponent<UnityEngine.UI.Image>();
		Add(Add(up, "SafeOpen", false), "memo");
		SafeUpEvent safe = up.AddComponent<SafeUpEvent>();
		Frames();

		// Each push steps that button's sprite: Button1 after one push shows Water, and Button4
		// after its second push shows Fire. That state opens the safe, shows SafeOpen and swaps
		// the Crazing sprite.
		foreach (string button in new[] { "Button1", "Button2", "Button4" }) safe.Push(button);
		Assert.Equal("Water", SpriteOf("Button1"));
		Assert.False(Shown("SafeOpen"));
		safe.Push("Button4");
		Assert.Equal("Fire", SpriteOf("Button4"));
		Assert.True(Shown("SafeOpen"));
		Assert.Equal("SafeOpen", SpriteOf("Crazing"));
		// The memo inside gives KeyItem and sets Chapter4KeyItemFlg, the flag the ending choice
		// reads.
		safe.Push("memo");
		Assert.Equal("紙を手に入れた", Said());
		Assert.True(Has("KeyItem"));
		Assert.True(GameDate.Chapter4KeyItemFlg);
	}

	[Fact]
	public void Study51_TheDollsAreFound_FourRightDollsDropTheKey_AFilledBoxGivesItsDollBackSilently()
	{
		Study51();
		foreach (string doll in new[] { "doll1", "doll3", "doll4" }) room51.Push(doll);
		Assert.Equal("人形を手に入れた", Said());
		Assert.True(Has("Doll1") && Has("Doll3") && Has("Doll4"));
		Assert.False(Shown("doll1"));
		room51.Push("drawerUp");
		Frames();
		// DrawerPush switches the drawer sprite and reveals doll2.
		drawer.Push("DrawerPush");
		Assert.Equal("cp5_2_3", SpriteOf("DrawerUp"));
		Assert.True(Shown("doll2"));
		drawer.Push("doll2");
		Assert.Equal("人形を手に入れた", Said());
		Assert.True(Has("Doll2"));
		// After the fourth doll is picked up, HintFlg stands at 4.
		Assert.Equal(4, GameDate.HintFlg);

		room51.Push("DeskUp");
		Frames();
		// Pushing the desk view shows the boxes and changes the desk sprite.
		desk.Push("DeskUp");
		Assert.True(Shown("Boxs"));
		Assert.Equal("cp5_1_3", SpriteOf("DeskUp"));
		Select("Doll1");
		// A doll placed in a box sets its colour sprite and leaves the inventory. Pushing the
		// filled box returns the doll without a message.
		desk.boxPush("box1");
		Assert.Equal("cp5_doll_blue", SpriteOf("box1"));
		Assert.False(Has("Doll1"));
		desk.boxPush("box1");
		Assert.Null(SpriteOf("box1"));
		Assert.True(Has("Doll1"));
		Assert.Null(Said());

		// The answer is Doll4 in box1, Doll2 in box2, Doll1 in box3 and Doll3 in box4. The key
		// drops only when the last box is filled.
		foreach (var (doll, box) in new[] { ("Doll4", "box1"), ("Doll2", "box2"), ("Doll1", "box3") })
		{
			Select(doll);
			desk.boxPush(box);
		}
		Assert.False(Shown("Key"));
		Select("Doll3");
		desk.boxPush("box4");
		Assert.True(Shown("Key"));
		Assert.Equal("何かが落ちる音がした。", Said());
		// After the key has dropped, a filled box keeps its doll.
		desk.boxPush("box4");
		Assert.Equal("cp5_doll_black", SpriteOf("box4"));
		Assert.False(Has("Doll3"));
	}

	[Fact]
	public void Study51_AnotherItemFillsNoBox_AndTheDrawerDollComesOnce()
	{
		Study51();
		room51.Push("DeskUp");
		room51.Push("drawerUp");
		Frames();
		Select("Pen");
		desk.boxPush("box1");
		Assert.Null(SpriteOf("box1"));
		Assert.True(Has("Pen"));

		// Pushing doll2 again, or reopening the drawer, gives no second doll and does not show it
		// again, so HintFlg only reaches 1.
		drawer.Push("DrawerPush");
		drawer.Push("doll2");
		drawer.Push("doll2");
		drawer.Push("DrawerPush");
		Assert.Equal(1, GameDate.HintFlg);
		Assert.False(Shown("doll2"));
	}

	[Fact]
	public void Kitchen_TheKnifeRevealsTheRustyKey_SwapsAndMatchesToTheAnswerGiveTheKeyItem()
	{
		Kitchen();
		room52.Push("acid");
		Assert.Equal("酸を取得した！！", Said());
		Assert.True(Has("Acid"));
		Assert.False(Shown("acid"));

		room52.Push("CuttingBoardUp");
		Frames();
		Select("Nife");
		// With Nife selected, meatcut uses up the knife, changes the meat sprite and reveals
		// RustyKey. Taking the key gives Key2 and changes the sprite once more.
		board.Push("meatcut");
		Assert.Equal("mp5_2_2_8a", SpriteOf("Meat"));
		Assert.True(Shown("RustyKey"));
		Assert.False(Has("Nife"));
		board.Push("RustyKey");
		Assert.Equal("鍵をゲット", Said());
		Assert.True(Has("Key2"));
		Assert.Equal("mp5_2_2_8aa", SpriteOf("Meat"));

		room52.Push("CandleUp");
		Frames();
		// After Push("3") the row reads gold, copper, silver. Lighting candle 0 and then candle 1
		// with the match gives KeyItem, changes the candle sprite and sets Chapter5KeyItemFlg.
		candles.Push("3");
		Assert.Equal(new[] { "mp5_2_candle_gold", "mp5_2_candle_copper", "mp5_2_candle_silver" },
			Enumerable.Range(0, 3).Select(i => SpriteOf("Candle" + i)));
		Select("Match");
		candles.CandlePush(0);
		Assert.True(Shown("fire_1"));
		Assert.False(Has("KeyItem"));
		candles.CandlePush(1);
		Assert.True(Has("KeyItem"));
		Assert.Equal("candle2", SpriteOf("candle"));
		Assert.True(GameDate.Chapter5KeyItemFlg);
	}

	[Fact]
	public void Kitchen_WrongItemsCutAndLightNothing_TheRustyKeyComesOnceAfterTheCut()
	{
		Kitchen();
		room52.Push("CuttingBoardUp");
		room52.Push("CandleUp");
		Frames();
		// Before the cut, RustyKey gives nothing. A Pen neither cuts the meat nor lights a candle.
		board.Push("RustyKey");
		Select("Pen");
		board.Push("meatcut");
		Assert.Null(SpriteOf("Meat"));
		Assert.False(Shown("RustyKey"));
		candles.CandlePush(0);
		Assert.False(Shown("fire_1"));

		// Without the Push("3") arrangement, the match leaves candle 0 unlit even after two
		// pushes.
		Select("Match");
		candles.CandlePush(0);
		candles.CandlePush(0);
		Assert.False(Shown("fire_1"));
		// After the cut, only the first RustyKey push gives the key, so HintFlg stays at 1 and the
		// meat keeps its last sprite.
		Select("Nife");
		board.Push("meatcut");
		board.Push("RustyKey");
		board.Push("RustyKey");
		Assert.Equal(1, GameDate.HintFlg);
		Assert.Equal("mp5_2_2_8aa", SpriteOf("Meat"));
	}
}
