/*
 * Checks the item handling every room shares: getItem with its panel and typed message, the
 * selection frame and Release, and ItemClick in its acquirable and post modes. Each test builds a
 * room and runs frames, then drives EventManager and the components directly.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemTests : SceneTest
{
	[Fact]
	public void GetItem_PutsItIntoTheInventoryWithThePanelAndATypedMessage_ThenSelectFrameAndRelease()
	{
		Room("Chapter2_1", "Memo1");
		Frames();
		// Text_Speed_fix acts as seconds per character. After 0.12 s at 0.05, two whole characters
		// are shown, which is the 2-character prefix asserted below.
		GameDate.Text_Speed_fix = 0.05f;
		eve.getItem("Memo1", "メモを手に入れた。");
		GameObject memo = eve.GetObject("Memo1");
		Assert.True(Has("Memo1"));
		Assert.True(memo.activeInHierarchy);
		Frames();
		GameObject panel = ItemManager.panel;
		Assert.Same(canvas.transform, panel.transform.parent);
		Assert.Equal("Memo1", panel.GetComponent<Image>().sprite.name);

		Text text = eve.GetObject("Massage").GetComponent<Text>();
		TextController controller = text.GetComponent<TextController>();
		Engine.RunFrame(0.12f);
		Assert.Equal("メモ", text.text);
		// The first push completes the typed line, and the second hides the message window.
		controller.Push();
		Assert.Equal("メモを手に入れた。", text.text);
		controller.Push();
		Assert.False(Shown("Massage"));
		// Pushing the panel's Zoom destroys the item panel.
		panel.GetComponent<Zoom>().Push();
		Assert.True(panel == null);

		eve.SetSelectItem(memo);
		eve.SetFrame(memo);
		GameObject frame = ItemManager.frame;
		Assert.True(frame.activeInHierarchy);
		Assert.Same(memo.transform, frame.transform.parent);
		// Release destroys the selected item and clears the selection. It also hides the frame and
		// moves it back under the canvas, so the frame outlives the item.
		eve.Release();
		Assert.True(memo == null);
		Assert.True(eve.GetSelectItem() == null);
		Assert.False(frame.activeSelf);
		Assert.Same(canvas.transform, frame.transform.parent);
	}

	[Fact]
	public void ItemClick_AnAcquirableItemShowsItsZoomAndLineZeroOnce()
	{
		Room("Chapter1_1");
		GameObject zoom = Image("ZoomImage", false);
		zoom.AddComponent<Zoom>();
		GameObject button = Image("Photo");
		button.GetComponent<Image>().sprite = new Sprite { name = "photo" };
		ItemClick click = button.AddComponent<ItemClick>();
		// Entry 0 is the line spoken on the first click. The second StartPush neither opens the
		// zoom nor speaks.
		click.scenarios = new[] { "古い写真だ。", "", "", "" };
		click.massageObject = eve.GetObject("Massage");
		click.image = zoom;
		Frames();

		click.StartPush();
		Assert.True(zoom.activeSelf);
		Assert.Equal("古い写真だ。", Said());
		Assert.Equal("photo", zoom.GetComponent<Image>().sprite.name);
		zoom.GetComponent<Zoom>().Push();
		Assert.False(zoom.activeSelf);
		click.StartPush();
		Assert.False(zoom.activeSelf);
		Assert.Null(Said());
	}

	[Fact]
	public void ItemClick_APostItemTakesTheHandInsItWaitsFor_AndTheFrameStillWorks()
	{
		Room("Chapter2_1", "Key", "Memo1", "Book");
		ItemClick post = Image("Post").AddComponent<ItemClick>();
		post.itemType = ItemClick.ItemType.PostItem;
		// Entry 0 is spoken once all items are in, 1 for an item it does not want or no item, 2
		// when one is still missing, and 3 when the last one goes in. StateFlg has one entry per
		// keyItemName, and FlgCount equals that count.
		post.scenarios = new[] { "もう入れるものはない。", "入らない。", "あと一つ。", "全部入った。" };
		post.massageObject = eve.GetObject("Massage");
		post.keyItemName = new[] { "Key", "Memo1" };
		post.StateFlg = new bool[2];
		post.FlgCount = 2;
		Frames();

		GameObject memo = Select("Memo1");
		post.StartPush();
		Assert.Equal("あと一つ。", Said());
		Assert.True(memo == null);
		post.StartPush();
		Assert.Equal("入らない。", Said());
		Select("Book");
		post.StartPush();
		Assert.Equal("入らない。", Said());
		Assert.True(Has("Book"));
		Select("Key");
		post.StartPush();
		Assert.Equal("全部入った。", Said());
		Assert.False(Has("Key"));
		post.StartPush();
		Assert.Equal("もう入れるものはない。", Said());

		// After the post has taken items, the frame still follows the new selection.
		GameObject book = Select("Book");
		Assert.True(ItemManager.frame.activeInHierarchy);
		Assert.Same(book.transform, ItemManager.frame.transform.parent);
	}
}
