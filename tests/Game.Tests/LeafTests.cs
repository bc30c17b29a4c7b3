/*
 * Tests two helpers driven by StandInEngine's clock. Timer's tasks are checked once after each
 * frame, and the Bezier component moves its target through four points over a set duration. Both
 * tests reset the engine so that time starts from zero.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LeafTests
{
	[Fact]
	public void TimerRepeatsARepeatingTaskAndFiresAnIntervalTaskItsCount()
	{
		var timer = new Timer();
		var fired = new List<string>();
		timer.StartTimeTask(new TimerTask("repeat", 0f, 2f, () => fired.Add("repeat")));
		timer.StartTimeTask(new TimerTask("tick", 1f, 1f, 2f, () => fired.Add("tick"), false));

		StandInEngine.Reset();
		// 150 frames, which is five seconds at 30 frames a second, each followed by one timer
		// check.
		for (int i = 0; i < 5 * 30; i++)
		{
			StandInEngine.RunFrame();
			timer.CheckUpdateTimer();
		}

		// The interval task fires at 1 s, then twice more a second apart, and ends; the repeating
		// task fires every 2 s (at 2 and 4 s) and goes on.
		Assert.Equal(3, fired.FindAll(f => f == "tick").Count);
		Assert.Equal(2, fired.FindAll(f => f == "repeat").Count);
		// IsTiming stays true because the repeating task has not ended.
		Assert.True(timer.IsTiming);
	}

	[Fact]
	public void BezierMovesTargetToEndPointAndCompletes()
	{
		StandInEngine.Reset();
		var go = new GameObject("bezier");
		// The object is kept inactive while its points, duration and listeners are set, and
		// activated just before StartAction.
		go.SetActive(false);
		var bezier = go.AddComponent<Bezier>();
		bezier.StartPoint.position = new Vector3(1, 0, 0);
		bezier.ContolPoint1.position = new Vector3(2, 1, 0);
		bezier.ContolPoint2.position = new Vector3(3, 1, 0);
		bezier.EndPoint.position = new Vector3(4, 0, 0);
		bezier.MoveTarget.transform.position = Vector3.zero;
		bezier.AnimationDuring = 1f;
		bool started = false, completed = false;
		bezier.OnStart.AddListener(() => started = true);
		bezier.OnCompleted.AddListener(() => completed = true);
		go.SetActive(true);

		bezier.StartAction();
		// Halfway through the 1 s run it has started but not completed; the further 0.7 s takes it
		// past its end.
		StandInEngine.RunSeconds(0.5f);
		Assert.True(started);
		Assert.False(completed);
		StandInEngine.RunSeconds(0.7f);

		Assert.True(completed);
		// The target ends within 0.01 of the end point.
		Assert.True(Vector3.Distance(new Vector3(4, 0, 0), bezier.MoveTarget.transform.position) < 0.01f);
	}
}
