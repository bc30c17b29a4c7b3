using System.Collections.Generic;
using UnityEngine;
using Xunit;

// A screen that notes what UIManager and BaseUI call on it (the hooks are protected, and a real
// screen's hooks need its prefab's content). Like the game's screens, its prefab in the common
// bundle is the stand-in's placeholder carrying the component named like it.
public class ProbeScreen : BaseUI
{
	public readonly List<string> Calls = new List<string>();

	public override void Init() { Calls.Add("Init"); }
	protected override void InitUI() { Calls.Add("InitUI"); }
	protected override void InitEvent() { Calls.Add("InitEvent"); }
	protected override void RemoveEvent() { Calls.Add("RemoveEvent"); }

	public override void Show(bool show, params object[] args)
	{
		Calls.Add("Show " + show + " " + string.Join(",", args));
		base.Show(show, args);
	}
}

public class UITests : FreshGame
{
	// As Kernel.Init (manifest, settings, configs, then the managers) and EnterGameScene (the
	// common bundle, then the GlobalCanvas).
	public UITests()
	{
		bool inited = false;
		ResourceManager.Instance.Init(() => inited = true);
		RunUntil(() => inited);
		SceneManager.Instance.Init();
		UIManager.Instance.Init();
		LanguageManager.Instance.Init();
		bool loaded = false;
		Loom.Instance.StartCoroutine(ResourceManager.Instance.LoadInitialResource(() =>
		{
			UIManager.Instance.InitGlobalCanvas();
			loaded = true;
		}));
		RunUntil(() => loaded);
	}

	[Fact]
	public void ShowUIMakesAScreenOnceUnderTheGlobalCanvasAndHidesIt()
	{
		Assert.Null(UIManager.Instance.ShowUI<ProbeScreen>(false));

		ProbeScreen ui = UIManager.Instance.ShowUI<ProbeScreen>(true, 7);
		Assert.Same(UIManager.Instance.GlobalCanvas.Root, ui.transform.parent);
		Assert.True(ui.IsShowing);
		Assert.Same(ui, UIManager.Instance.ShowUI<ProbeScreen>(true, 8));
		Assert.Same(ui, UIManager.Instance.ShowUI<ProbeScreen>(false));

		Assert.Equal(new[] { "Init", "InitUI", "InitEvent", "Show True 7", "Show True 8", "Show False " }, ui.Calls);
		Assert.False(ui.IsShowing);
		Assert.False(ui.gameObject.activeSelf);
		Assert.Single(UIManager.Instance.GlobalCanvas.Root.GetComponentsInChildren<ProbeScreen>(true));
	}

	[Fact]
	public void DestroyUIRemovesTheListenersOnceAndShowUIThenMakesAFreshScreen()
	{
		ProbeScreen ui = UIManager.Instance.ShowUI<ProbeScreen>();
		ui.DestroyUI();
		Assert.Equal("RemoveEvent", ui.Calls[ui.Calls.Count - 1]);
		StandInEngine.RunFrame();

		Assert.True(ui == null);
		Assert.Single(ui.Calls, "RemoveEvent");
		ProbeScreen again = UIManager.Instance.ShowUI<ProbeScreen>();
		Assert.NotSame(ui, again);
		Assert.True(again.IsShowing);
	}

	[Fact]
	public void SceneControllerRegistersItsRootAndItsDestructionRemovesIt()
	{
		bool loaded = false;
		SceneManager.Instance.LoadSceneAsync("MainScene", null, () => loaded = true); // (another test may have loaded it before)
		RunUntil(() => loaded);

		GameObject root = SceneManager.Instance.GetSceneRootGO("MainScene");
		Assert.NotNull(root.GetComponent<MainSceneController>());
		Assert.Equal("MainScene", root.scene.name);
		// The loading scene, unloaded once the main scene is in, took its root with it; the
		// GlobalCanvas outlives both.
		Assert.Null(SceneManager.Instance.GetSceneRootGO("LoadingScene"));
		Assert.True(UIManager.Instance.GlobalCanvas != null);
	}

	[Fact]
	public void DialogTipsShowTheLanguageTextOfTheKeyOrElseTheKey()
	{
		DialogTips tip = UIManager.Instance.ShowDialogTips("common", "error_desc_1");
		Assert.Equal("Connection to the server was lost.", tip.LabelContent.text);
		Assert.Same(UIManager.Instance.GlobalCanvas.Root, tip.transform.parent);
		Assert.True(tip.IsShowing);

		Assert.Equal("no_such_key", UIManager.Instance.ShowDialogTips("common", "no_such_key").LabelContent.text);
	}

	[Fact]
	public void QueueLooperPlaysInOrderInsertNextFirstAndABlockingStepHoldsTheRest()
	{
		var played = new List<string>();
		bool firstDone = false;
		var first = new FunctionQueueble(() => played.Add("first"), () => firstDone);
		var second = new FunctionQueueble(() => played.Add("second"), () => true);
		var next = new FunctionQueueble(() => played.Add("next"), () => false);
		next.SetBlockQueue(false);
		// Enqueue(step) plays after everything queued; Enqueue(step, false) plays next.
		var looper = new BaseQueueLooper();
		looper.Enqueue(first);
		looper.Enqueue(second);
		looper.Enqueue(next, false);

		// One step an update.
		looper.UpdateLooper();
		looper.UpdateLooper();
		Assert.Equal(new[] { "next", "first" }, played);
		looper.UpdateLooper();
		Assert.Equal(2, played.Count);

		firstDone = true;
		looper.UpdateLooper();
		looper.UpdateLooper();
		Assert.Equal(new[] { "next", "first", "second" }, played);
		Assert.False(looper.HasQueueData);
	}
}
