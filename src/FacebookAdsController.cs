using System;
using UnityEngine;

public class FacebookAdsController : MonoBehaviour {

	public string FB_PLACEMENT_ID = string.Empty;

	public static FacebookAdsController instance;
	
	public static Action OnInterstitialLoaded;
	public static Action OnInterstitialFiledLoaded;
	public static Action OnInterstitialClosed;
	public static Action OnInterstitialShow;

	void Awake()
	{
		instance = this;
	}

	public static void Init(string placement_id)
	{
		GameObject gameObject = new GameObject("FacebookAdsController", typeof(FacebookAdsController));
		FacebookAdsController inst = gameObject.GetComponent<FacebookAdsController>();
		instance = inst;
		DontDestroyOnLoad(gameObject);
		inst.FB_PLACEMENT_ID = placement_id;
	}

	// Use this for initialization
	void Start () {

		#if UNITY_ANDROID && !UNITY_EDITOR
		AndroidJNI.AttachCurrentThread();
		AndroidJavaObject ajo = new AndroidJavaObject("mobi.seldatra.ads.FacebookInterstitial");
		AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
		IntPtr method_Put = AndroidJNIHelper.GetMethodID(ajo.GetRawClass(), "ShowInterstitial", "(Landroid/app/Activity;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
		object[] parameters = new object[4] {obj_Activity, FB_PLACEMENT_ID, this.name, "CallBackFacebookAds"};
		obj_Activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
			{
				AndroidJNI.CallObjectMethod(ajo.GetRawObject(), method_Put, AndroidJNIHelper.CreateJNIArgArray(parameters));
			}));
		#endif
	}

	void CallBackFacebookAds(string arg)
	{

		switch (arg) {
		case "OnAdLoaded":
			if(OnInterstitialLoaded != null)
				OnInterstitialLoaded();
			break;
		case "OnAdError":
			if(OnInterstitialFiledLoaded != null)
				OnInterstitialFiledLoaded();
			break;
		case "OnAdDisplayed":
			if(OnInterstitialShow != null)
				OnInterstitialShow();
			break;
		case "OnAdDismissed":
			if(OnInterstitialClosed != null)
				OnInterstitialClosed();
			break;
		}
	}
}
