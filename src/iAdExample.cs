/*
 * Demo component that registers log-only handlers for four banner events on Awake. It draws four
 * fixed-position buttons to show a banner at the top or bottom, reshow it, or hide it.
 */
using UnityEngine;

public class iAdExample : MonoBehaviour {
		
void Awake()
{
	iAdBannerController.instance.addEventListener("fail_to_receive_ad",OnFail);
	iAdBannerController.instance.addEventListener("ad_loaded",OnLoaded);
	iAdBannerController.instance.addEventListener("ad_view_loaded",OnViewLoaded);
	iAdBannerController.instance.addEventListener("ad_view_finished",OnFinished);
}       
	
	void OnGUI () {
		if(GUI.Button(new Rect(650,10,150,50),"Show iAd Banner Top"))
				{
						// A full-width top banner 10% of screen height, rounded up: a height of
						// 1136 gives 113.6, so 114.
						iAdBannerController.instance.initAndShowBanner(0,0,Screen.width,Mathf.CeilToInt((float)Screen.height*10/100));
				}

		if(GUI.Button(new Rect(650,70,150,50),"Show iAd Banner Bottom"))
				{
						// 6.2% of height, rounded up: 1136 gives 70.432, so 71. The y position
						// sets the banner's bottom edge on the screen bottom.
						int height =Mathf.CeilToInt(Screen.height*6.2f/100);
						iAdBannerController.instance.initAndShowBanner(0,Screen.height-height,Screen.width,height);
				}

	if(GUI.Button(new Rect(650,130,150,50),"Show iAd Banner"))
				{
						iAdBannerController.instance.showBanner();
				}

	
		if(GUI.Button(new Rect(650,190,150,50),"Hide iAd Banner"))
		{
			iAdBannerController.instance.hideBanner();
	}
}
	
	
	void OnFail()
	{
	Debug.Log("Error loading");
	}
	void OnLoaded()
	{
		Debug.Log("Ad loaded");
	}
	
	void OnViewLoaded()
	{
		Debug.Log("Ad will load");
	}
	void OnFinished()
	{
		Debug.Log("Ad did finish");
	}
}
