/*
 * On builds other than Google Play, the banner deactivates itself. In all builds, Awake sets the
 * tween target so the banner slides down by its own height.
 */
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Integration;
using Com.Cyvotix.Framework;
using Com.Cyvotix.Managers;


public class PromoBannerController : MonoBehaviour {

	public UISprite banner;
	public TweenPosition tween;

	void Awake () {
		if (!BuildManager.Instance.IsGooglePlay) {
			gameObject.SetActive(false);
		}

		float scaleY = banner.transform.localScale.y;
		float h = Mathf.Abs (scaleY);
		Debug.Log("Banner h: " + h);
		// The target is the banner's height below the mirrored local y; height 100 at local y 20
		// gives a target y of -120.
		float toPositionY = -h - banner.transform.localPosition.y;

		tween.to = new Vector3 (0, toPositionY, -1);
	}

}
