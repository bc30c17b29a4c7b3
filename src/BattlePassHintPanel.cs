using UnityEngine;

using UnityEngine.UI;

public class BattlePassHintPanel : BaseUI {

	public Button ClickLeftBtn;
	public Text content;
	private bool autoDestroy;
	private float countTime;
	public float MaxLimitTime = 5f;
	public bool AutoDestroy{
		get{return autoDestroy;
		}
		set{
			autoDestroy = value;
		}
	}
	/// <summary>
	/// The countdown runs only while AutoDestroy is set. countTime is reset when the panel
	/// times out, so a reopened panel counts again from zero.
	/// </summary>
	void Update(){

		if (!autoDestroy)return;

		SetCounterDown ();

	}
	protected override void InitEvent()
	{
		base.InitEvent();

		ClickLeftBtn.onClick.AddListener (() => {
			Show(false);	
		});

	}

	void SetCounterDown(){
		countTime +=  Time.deltaTime;
		if(countTime > MaxLimitTime){
			countTime = 0f;
			Show(false);
		}

	}

}
