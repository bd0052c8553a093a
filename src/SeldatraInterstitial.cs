using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SeldatraInterstitial : UIDialogBase
{
	public static Action onInterstitialClosed;
	public static Action onInterstitialShow;
	public static Action onInterstitialLoadFiled;

	Texture2D interstitial_image;

	string banner_url;
	string url;
	public static void CreateInterstitial()
	{
		GameObject obj = new GameObject("SeldatraInterstitial", typeof(SeldatraInterstitial));
		DontDestroyOnLoad(obj);
		obj.transform.localScale = new Vector3 (0.0025f, 0.0025f, 1f);
	}
	void Start()
	{
		Dictionary<string, object> fields = new Dictionary<string, object>();
		fields.Add("os", GetOS());
		GameServer.current.Request("ad/get_banner", "POST", fields ,OnGetInterstitialData);
	}
	void OnGetInterstitialData(RequestData req)
	{
		if (req.isSuccess) {
			//Если данные успешно получены
			try{
				if (req.Result.fields.ContainsKey("ad"))
				{
					JSON ad_data = req.Result.ToJSON("ad");
					banner_url = ad_data.ToString("banner_url");
					url = ad_data.ToString("url");
					StartCoroutine (LoadImage ());
				}
				else
				{
					if(onInterstitialLoadFiled != null)
						onInterstitialLoadFiled();
					Destroy(gameObject);
				}
			}catch{
				if(onInterstitialLoadFiled != null)
					onInterstitialLoadFiled();
				Destroy(gameObject);
			}
		}
		else
		{
			if(onInterstitialLoadFiled != null)
				onInterstitialLoadFiled();
			Destroy(gameObject);
		}
	}
	string GetOS()
	{
		string res = "Android";
		#if UNITY_IPHONE
		res = "IOS";
		#endif
		#if	UNITY_ANDROID
		res = "Android";
		#endif
		return res;
	}

	IEnumerator LoadImage()
	{
		WWW www = new WWW(banner_url);
		yield return www;
		if (www.error == null) {
			interstitial_image = www.texture;
			Show ();
		} else {
			if(onInterstitialLoadFiled != null)
				onInterstitialLoadFiled();
			Destroy(gameObject);
		}
		www.Dispose();
	}

	//Диалог
	void Show()
	{
		SpriteRenderer sprite = NGUITools.AddChild<SpriteRenderer>(gameObject);
		sprite.sortingOrder = 40;
		sprite.sprite = Sprite.Create(interstitial_image, new Rect(0, 0,interstitial_image.width, interstitial_image.height), Vector2.one * 0.5f, 1);
		

		BoxCollider collider = NGUITools.AddWidgetCollider(sprite.gameObject);
		collider.size = new Vector2(interstitial_image.width, interstitial_image.height);
		
		UIButton button = sprite.gameObject.AddComponent<UIButton>();

		EventDelegate onClick = new EventDelegate(this, "OnClickDelegate");
		button.onClick.Add(onClick);
		AddCloseButton (sprite);
		if (onInterstitialShow != null)
			onInterstitialShow ();
	}

	void AddCloseButton(SpriteRenderer banner)
	{
		SpriteRenderer sprite = NGUITools.AddChild<SpriteRenderer>(banner.gameObject);
		Texture2D tex = Resources.Load("textures/but_close") as Texture2D;
		sprite.sprite = Sprite.Create(tex, new Rect(0, 0,tex.width, tex.height), Vector2.one * 0.5f, 1);
		sprite.sortingOrder = 41;
		BoxCollider collider = NGUITools.AddWidgetCollider(sprite.gameObject);
		collider.size = new Vector2(tex.width, tex.height);
		
		UIButton button = sprite.gameObject.AddComponent<UIButton>();
		
		EventDelegate onClick = new EventDelegate(this, "OnBackClick");
		button.onClick.Add(onClick);
		sprite.transform.localPosition = new Vector2(
			banner.sprite.texture.width*0.5f + tex.width*0.4f,
			banner.sprite.texture.height*0.5f + tex.height*0.4f);

		BoxCollider col = NGUITools.AddWidgetCollider(this.gameObject);
		col.size = new Vector2(2000, 2000);
		col.center = new Vector3(0,0,1);
		col.enabled = false;
		col.enabled = true;

	}
	void OnLevelLoaded(int level)
	{

	}
	public override void OnBackClick()
	{		
		CloseInterstitial();	
	}

	

	public void OnClickDelegate()
	{
		

		Application.OpenURL (url);
		
		CloseInterstitial();
	}
	
	public void CloseInterstitial() {

		if(onInterstitialClosed != null)
			onInterstitialClosed();
		Destroy(gameObject);
	}

	void OnDestroy()
	{
		if (interstitial_image != null)
			Destroy(interstitial_image);
	}
}
