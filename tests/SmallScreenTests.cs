/*
 * Each test builds a bare object, adds one component, then either runs engine frames of a set
 * length or calls one method, and asserts on the resulting position, rotation, alpha, activity or
 * active scene; the base class resets shared statics per test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallScreenTests : SceneTest
{
	[Fact]
	public void ArrowButton_ShowsTheMaskAndShiftsItsChildren_WrappingThePastTheLast()
	{
		GameObject arrows = new GameObject("Arrows");
		foreach (float x in new float[] { -100, 0, 100, 200 })
			Add(arrows, "Page" + x).transform.localPosition = new Vector3(x, 0, 0);
		ArrowButton button = arrows.AddComponent<ArrowButton>();
		button.mask = new GameObject("Mask");
		button.mask.SetActive(false);
		Frames();
		button.ArrowClick(100);
		Assert.True(button.mask.activeSelf);
		// Shifting the pages at -100, 0, 100, 200 by 100 gives 0, 100, 200, 300, and the last, now
		// past the end, wraps to -100.
		Assert.Equal(new float[] { 0, 100, 200, -100 }, arrows.transform.Cast<Transform>().Select(t => t.localPosition.x));
	}

	[Fact]
	public void LoadRotation_TurnsSixtyDegreesASecond()
	{
		GameObject loading = new GameObject("Loading");
		loading.AddComponent<Load_Rotation>();
		Engine.RunFrame(0.5f);
		// Half a second at sixty degrees a second is 30 degrees.
		Assert.Equal(30f, loading.transform.localRotation.eulerAngles.z, 3);
	}

	[Fact]
	public void Fade_FadesOutOverFadetimeAndEndsTransparentAndInactive()
	{
		GameObject cover = new GameObject("Fade");
		Image image = cover.AddComponent<Image>();
		cover.AddComponent<Fade>();
		Engine.RunFrame(0.25f);
		// Alpha is halfway after 0.25 s, so the next 0.3 s step carries past the fade's end.
		Assert.Equal(0.5f, image.color.a, 3);
		Engine.RunFrame(0.3f);
		Assert.False(cover.activeSelf);
		Assert.Equal(0f, image.color.a);
	}

	[Fact]
	public void Curtain_RemovesItself()
	{
		GameObject curtain = new GameObject("Curtain");
		curtain.AddComponent<Curtain>().DeleteCurtain();
		// Unity's overloaded equality makes a destroyed object compare equal to null.
		Assert.True(curtain == null);
	}

	[Fact]
	public void Log_ReturnsToTitle()
	{
		Managers("Log");
		canvas.AddComponent<Log>().change();
		Assert.Equal("Title", AfterFade());
	}
}
