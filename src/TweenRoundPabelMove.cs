/*
 * Queue item that moves the round panel toward the side whose turn it is and then removes the
 * panel. Play starts a position tween from the panel's current position to that side's round end
 * position. The completion callback destroys the panel, shows that side's current round effect and
 * marks the item done. The item blocks the queue from construction.
 */
using UnityEngine;

public class TweenRoundPabelMove : IQueueble
{
	private bool _isPlaying;
	private bool _isDone;
	private bool _isBlockAnim;

	private bool IsSelfTurn;

	public TweenRoundPabelMove(bool isSelfTurn)
	{
		_isPlaying = false;
		_isDone = false;

		SetBlockQueue(true);

		IsSelfTurn = isSelfTurn;
	}

	public void Play()
	{
		_isPlaying = true;

		// The Animator is disabled so it does not override the position the tween sets.
		var backRoundPabel = BattleManager.Instance.Controller.BattleUIRoot.BattleRoundPanel;
		backRoundPabel.gameObject.GetComponent<Animator>().enabled = false;

		BattleManager.Instance.Controller.BattleUIRoot.SelfPlayerInfoPanel.CurRoundEftGO.SetActive(false);
		BattleManager.Instance.Controller.BattleUIRoot.EnermyPlayerInfoPanel.CurRoundEftGO.SetActive(false);

		// Uses the panel's current sequence, or else the sequence component on its object.
		DOTweenSequence roundPanelBSeq = backRoundPabel.CurSeq;
		if (roundPanelBSeq == null)
		{
			roundPanelBSeq = backRoundPabel.gameObject.GetComponent<DOTweenSequence>();
		}
		DOTweenPosition pos = roundPanelBSeq.MainTweenWidget as DOTweenPosition;

		pos.From = backRoundPabel.transform.position;
		if (IsSelfTurn)
		{
			pos.To = BattleManager.Instance.Controller.BattleUIRoot.SelfPlayerInfoPanel.RoundEndPos.position;
		}
		else
		{
			pos.To = BattleManager.Instance.Controller.BattleUIRoot.EnermyPlayerInfoPanel.RoundEndPos.position;
		}

		roundPanelBSeq.Target = backRoundPabel.transform;

		// Removing before adding keeps the handler attached only once if the same sequence is
		// played again.
		roundPanelBSeq.OnDoTweenCommpleteAction -= OnTweenHandCardDownComplete;
		roundPanelBSeq.OnDoTweenCommpleteAction += OnTweenHandCardDownComplete;

		roundPanelBSeq.ResetSequence();
		roundPanelBSeq.Play();
		
	}

	private void OnTweenHandCardDownComplete(DOTweenSequence tween)
	{
		var backRoundPabel = BattleManager.Instance.Controller.BattleUIRoot.BattleRoundPanel;
		GameObject.Destroy(backRoundPabel.gameObject);
		if (IsSelfTurn)
		{
			BattleManager.Instance.Controller.BattleUIRoot.SelfPlayerInfoPanel.CurRoundEftGO.SetActive(true);
		}
		else
		{
			BattleManager.Instance.Controller.BattleUIRoot.EnermyPlayerInfoPanel.CurRoundEftGO.SetActive(true);
		}
		// IsPlaying stays true after this point; the queue sees completion through IsDone.
		SetDone(true);
	}

	public bool IsPlaying()
	{
		return _isPlaying;
	}

	public bool IsDone()
	{
		return _isDone;
	}

	public bool IsBlockQueue()
	{
		return _isBlockAnim;
	}

	public void SetBlockQueue(bool value)
	{
		_isBlockAnim = value;
	}

	public void OnDequeue()
	{

	}

	public void SetDone(bool value)
	{
		_isDone = value;

	}
}
