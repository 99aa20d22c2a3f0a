/*
 * Drives both rooms of chapter one through their event scripts as a player would. Office or
 * Bedroom lays out the objects and wires the events. Each test then pushes and selects items, and
 * checks messages, sprites, inventory, saved flags and scene changes. The layout method must run
 * first, because the fields are filled only there.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Chapter1Tests : SceneTest
{
	/// <summary>
	/// Office fills the first four, Bedroom the last four; the rest stay null.
	/// </summary>
	CurtainEvent curtain;
	ChairEvent chair;
	DogFigurineEvent dog;
	DoorEventChapter door;
	Chapter1_2Event room;
	KeyLock keyLock;
	ClockEvent clock;
	PillowEvent pillow;

	void Office()
	{
		Room("Chapter1_1", "Key", "Memo");
		Image("02");
		Add(canvas, "DogFigurineUp", false);
		GameObject window = Add(canvas, "Window");
		Add(window, "Curtain").AddComponent<Animator>();
		curtain = window.AddComponent<CurtainEvent>();
		curtain.flg = new[] { true };
		curtain.CurtainText = new[] { "カーテンが閉まっている。", "雨が降っている。" };
		GameObject chairObject = Image("Chair");
		Add(chairObject, "Mallet", false).AddComponent<UnityEngine.UI.Image>();
		chair = chairObject.AddComponent<ChairEvent>();
		chair.flg = new bool[1];
		dog = Image("DogFigurine").AddComponent<DogFigurineEvent>();
		dog.eventKey = "Mallet";
		// Index 0 with no fitting item, 1 when the mallet breaks it, 2 when the key is given, 3
		// once it is empty.
		dog.scenarios = new[] { "陶器の犬だ。", "割れた。", "鍵を手に入れた。", "もう何もない。" };
		Add(canvas, "KeyHoleUp", false);
		Add(canvas, "DoorKey");
		door = Image("Door").AddComponent<DoorEventChapter>();
		door.eventKey = "Key";
		door.Keyflg = new bool[1];
		// Index 0 opens, 1 locked, 2 unlocked with the key, 3 a wrong or missing item, 4 already
		// unlocked.
		door.scenarios = new[] { "扉が開いた。", "鍵がかかっている。", "鍵を開けた。", "違うようだ。", "もう開いている。" };
		Frames();
	}

	void Bedroom()
	{
		Room("Chapter1_2", "KeyItem", "HourHandItem", "MinuteHandItem", "Scissors", "Memo");
		room = canvas.AddComponent<Chapter1_2Event>();
		Image("02");
		Add(canvas, "Bed");
		Add(canvas, "Bag", false);
		Image("Bag2", false);
		Add(canvas, "KeyItem2", false);
		Add(canvas, "CalendarUp", false);
		Add(canvas, "hourHand");
		GameObject lockUp = Add(canvas, "KeyLockUp", false);
		for (int i = 1; i <= 4; i++) Add(lockUp, "No." + i).AddComponent<UnityEngine.UI.Image>();
		keyLock = lockUp.AddComponent<KeyLock>();
		GameObject clockUp = Add(canvas, "ClockUp", false);
		clock = Add(clockUp, "Clock").AddComponent<ClockEvent>();
		clock.clockText = "針の無い時計だ。";
		clock.GetItemText = "鍵が出てきた。";
		Add(clockUp, "HourHand", false);
		Add(clockUp, "MinuteHand", false);
		Add(clockUp, "Key", false);
		Image("Pillow_1", false);
		pillow = Add(canvas, "Pillow").AddComponent<PillowEvent>();
		pillow.scenarios = new[] { "枕だ。", "分針を手に入れた。", "もう何もない。" };
		Frames();
	}

	[Fact]
	public void Office_CurtainChairMalletAndFigurineGiveTheKey_WhichOpensTheDoorAndClearsTheChapter()
	{
		Office();
		Assert.Equal("rain_noise", GameDate.BGM_Name);
		Assert.Equal("rain_noise", Bgm.clip.name);

		// With the curtain closed the figurine close-up stays hidden; the first curtain push only
		// speaks, the second sets the Open trigger.
		curtain.Push("Dog");
		Assert.False(Shown("DogFigurineUp"));
		curtain.Push("curtain");
		Assert.Equal("カーテンが閉まっている。", Said());
		curtain.Push("curtain");
		Assert.Equal("Open", eve.GetObject("Curtain").GetComponent<Animator>().trigger);
		curtain.Push("Dog");
		Assert.True(Shown("DogFigurineUp"));

		chair.Push();
		Assert.Equal("cp1_2_2", SpriteOf("Chair"));
		Assert.True(Shown("Mallet"));
		// The mallet is used up on the figurine: the first push breaks it, the second gives the
		// key.
		Select("Mallet");
		dog.Push();
		Assert.Equal("割れた。", Said());
		Assert.Null(eve.GetObject("Mallet"));
		Assert.Equal("cp1_1_4", SpriteOf("DogFigurine"));
		Assert.Equal("cp1_1_6", SpriteOf("02"));
		dog.Push();
		Assert.Equal("鍵を手に入れた。", Said());
		Assert.True(Has("Key"));
		Assert.Equal("cp1_1_5", SpriteOf("DogFigurine"));

		door.Push("Door");
		Assert.Equal("鍵がかかっている。", Said());
		Select("Key");
		door.Push("KeyHole");
		Assert.Equal("鍵を開けた。", Said());
		Assert.False(Has("Key"));
		Assert.True(GameDate.Chapter1_1_Clear);
		Assert.Contains("\"Chapter1_1_Clear\":true", SaveFile);
		// Unlocking saves the clear flag but stays in the scene; the first door push only opens
		// it, the second sets GameClear and fades to mp1_cp1_b.
		door.Push("Door");
		Assert.Equal("扉が開いた。", Said());
		Assert.Equal("cp1_3_3", SpriteOf("Door"));
		Assert.Equal("Chapter1_1", SceneManager.GetActiveScene().name);
		door.Push("Door");
		Assert.Equal("GameClear", GameDate.ChapterChange);
		Assert.Equal("mp1_cp1_b", AfterFade());
	}

	[Fact]
	public void Office_WrongOrNoItemsLeaveThePuzzles_AndARewardIsGivenOnce()
	{
		Office();
		dog.Push();
		Assert.Equal("陶器の犬だ。", Said());
		// A wrong item leaves the figurine whole and is kept in the inventory.
		Select("Memo");
		dog.Push();
		Assert.Equal("陶器の犬だ。", Said());
		Assert.Null(SpriteOf("DogFigurine"));
		Assert.True(Has("Memo"));
		door.Push("KeyHole");
		Assert.Equal("違うようだ。", Said());
		eve.ReleaseSelectItem();
		door.Push("KeyHole");
		Assert.Equal("違うようだ。", Said());
		Assert.False(door.Keyflg[0]);

		// A second chair push turns the sprite back and hides the mallet again.
		chair.Push();
		chair.Push();
		Assert.Equal("cp1_2_1", SpriteOf("Chair"));
		Assert.False(Shown("Mallet"));
		chair.Push();
		Select("Mallet");
		dog.Push();
		dog.Push();
		Said();
		// Each reward is given once: the emptied figurine and the unlocked keyhole answer with
		// their last messages.
		dog.Push();
		Assert.Equal("もう何もない。", Said());
		Select("Key");
		door.Push("KeyHole");
		Said();
		door.Push("KeyHole");
		Assert.Equal("もう開いている。", Said());
	}

	[Fact]
	public void Bedroom_TheBagCodeScissorsAndBothClockHandsGiveTheKeys()
	{
		Bedroom();
		room.Push("Bed");
		Assert.Equal("cp1bg1_2-b", SpriteOf("02"));
		Assert.True(Shown("Bag"));
		Assert.False(Shown("Bed"));
		room.BedEvent("Bag");
		Assert.True(Shown("Bag2"));
		room.BedEvent("BagUp");
		Assert.True(Shown("KeyLockUp"));
		Frames();
		// Dial i is turned i times from 0, so the code reads 1 2 3 4, as No.1 and No.4 show.
		keyLock.Left(1);
		for (int i = 0; i < 2; i++) keyLock.Center1(1);
		for (int i = 0; i < 3; i++) keyLock.Center2(1);
		for (int i = 0; i < 4; i++) keyLock.Right(1);
		Assert.Equal("cp3_number1", SpriteOf("No.1"));
		Assert.Equal("cp3_number4", SpriteOf("No.4"));
		// The right code closes the lock, opens the bag and sets Chapter1KeyItemFlg; afterwards
		// BagUp no longer reopens the lock.
		keyLock.Answer();
		Assert.Equal("ガチャ！！", Said());
		Assert.False(Shown("KeyLockUp"));
		Assert.Equal("mp1_cp2_2_4", SpriteOf("Bag2"));
		Assert.True(Shown("KeyItem2"));
		Assert.True(GameDate.Chapter1KeyItemFlg);
		room.BedEvent("BagUp");
		Assert.False(Shown("KeyLockUp"));
		room.Push("KeyItem");
		Assert.Equal("鍵を手に入れた。", Said());
		Assert.True(Has("KeyItem"));
		Assert.False(Shown("KeyItem2"));

		Select("Scissors");
		pillow.Push();
		Assert.True(Shown("Pillow_1"));
		Assert.False(Has("Scissors"));
		pillow.Push();
		Assert.Equal("分針を手に入れた。", Said());
		Assert.Equal("Pillow_2", SpriteOf("Pillow_1"));
		Assert.True(Has("MinuteHandItem"));
		room.Push("HourHand");
		Assert.Equal("時計の短針を手に入れた。", Said());
		Assert.True(Has("HourHandItem"));
		Assert.False(Shown("hourHand"));
		Assert.Equal(2, GameDate.HintFlg);

		room.Push("ClockUp");
		Frames();
		Select("HourHandItem");
		clock.TouchClock();
		Select("MinuteHandItem");
		clock.TouchClock();
		Assert.True(Shown("HourHand") && Shown("MinuteHand"));
		Assert.False(Has("HourHandItem") || Has("MinuteHandItem"));
		// Each step turns a hand by -30 degrees, wrapped into 0 to 360: one hour step gives 330,
		// and two minute steps give -60, so 300.
		clock.TouchHour(1);
		clock.TouchMinute(1);
		clock.TouchMinute(1);
		Assert.Equal(330f, eve.GetObject("HourHand").transform.localRotation.eulerAngles.z, 3);
		Assert.Equal(300f, eve.GetObject("MinuteHand").transform.localRotation.eulerAngles.z, 3);
		// With the hands at that time, touching the clock gives the key and hides the clock.
		clock.Touch();
		Assert.Equal("鍵が出てきた。", Said());
		Assert.True(Shown("Key"));
		Assert.False(Shown("Clock"));
	}

	[Fact]
	public void Bedroom_DialsAndHandsWrapAround_WrongCodesAndItemsDoNothing()
	{
		Bedroom();
		room.BedEvent("BagUp");
		Frames();
		// Dials wrap: 0 minus 1 shows 9, and plus 1 brings it back to 0; a wrong code leaves the
		// lock open and logs a miss.
		keyLock.Left(-1);
		Assert.Equal("cp3_number9", SpriteOf("No.1"));
		keyLock.Left(1);
		Assert.Equal("cp3_number0", SpriteOf("No.1"));
		keyLock.Answer();
		Assert.True(Shown("KeyLockUp"));
		Assert.Contains("はずれ", log.ToString());

		Select("Memo");
		pillow.Push();
		Assert.Equal("枕だ。", Said());
		Assert.False(Shown("Pillow_1"));

		room.Push("ClockUp");
		Frames();
		// Before any hand is placed, the clock only speaks and TouchHour leaves hourNum at 0.
		clock.TouchClock();
		Assert.Equal("針の無い時計だ。", Said());
		clock.TouchHour(1);
		Assert.Equal(0f, clock.hourNum);
		Select("HourHandItem");
		clock.TouchClock();
		// Placing a hand gives no message.
		Assert.Null(Said());
		// Thirteen hour steps wrap hourNum to 1, and -390 degrees wraps to 330.
		clock.TouchHour(12);
		clock.TouchHour(1);
		Assert.Equal(1f, clock.hourNum);
		Assert.Equal(330f, eve.GetObject("HourHand").transform.localRotation.eulerAngles.z, 3);
	}
}
