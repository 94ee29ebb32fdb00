using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FrameLoopTests
{
	public FrameLoopTests() { World.Reset(); }

	[Fact]
	public void SceneComponentRunsAwakeEnableAndUpdateEachFrame()
	{
		SceneManager.LoadScene("ScrollingText");
		var text = Object.FindObjectOfType<ScrollingText>();
		text.Speed = 0.25f;
		Loop.Run(3);
		Assert.Equal(0.75f, text.Progress, 3);
		Assert.Equal(75f, ((RectTransform)text.transform).anchoredPosition.x, 3);
		Loop.Run(2);
		Assert.Equal(0f, text.Progress);
	}

	[Fact]
	public void AwakeRunsOnAddAndRequiredComponentIsThere()
	{
		var go = new GameObject("pad", typeof(RectTransform));
		go.SetActive(false);
		var pad = go.AddComponent<SafeAreaPadding>();
		pad.RectTransform = (RectTransform)go.transform;
		Assert.Equal(new Vector2(0.5f, 0.5f), pad.RectTransform.anchorMin);
		go.SetActive(true);
		Assert.Equal(Vector2.one, pad.RectTransform.anchorMax);
	}
}
