/*
 * Counts a win amount up from zero on a label, and removes itself once an animation ends or a
 * close click shrinks it to nothing; every removal resumes the slot event queue.
 */
using UnityEngine;

public class BigMegaWinWindow : MonoBehaviour {	
	public float sum;
	public UILabel labelCoins;
	public Transform scaleObject;

	void Start () {
		
	}

	public void Init(float sum)
	{
		this.sum = sum;
	}

	public void StartAnimateCoinsSum(float animateTime) 
	{
		if (labelCoins!=null) {
			// A whole sum such as 5 prints as "5", while 2.5 prints with up to two decimals as
			// "2.5".
			string str = sum==(int)sum?"{0:0}" : "{0:0.##}";
			TweenValue.BeginLabel(labelCoins,animateTime, 0, sum, str);	
		}
	}
	public void OnAnimationFinish() {
		Destroy(gameObject);
	}

	public void OnCloseClick() {
		if (scaleObject!=null) {
			TweenScale.Begin(scaleObject.gameObject,0.3f, Vector3.zero).onFinishAction = OnFinishScale;
		}
	}
	public void OnFinishScale() { 
		Destroy(gameObject);	
	}
	void OnDestroy() 
	{
		EventAggregator.CallEvent(ESlotEvent.QueueEventResume, null);		
	}
}
