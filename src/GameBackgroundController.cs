/*
 * Switches the full-screen background between the menu and one of four pack backgrounds keyed by
 * pack name. Both Show methods are coroutines that wait for the end of the frame, then hide every
 * pack background before enabling the one wanted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.Framework;


public class GameBackgroundController : MonoBehaviour {

	public GameObject menuBackground;
	public GameObject cityBackground;
	public GameObject factoryBackground;
	public GameObject labBackground;
	public GameObject cottageTownBackground;

	private IDictionary<string, GameObject> _backgrounds;
	
	void Awake() {
		_backgrounds = new Dictionary<string, GameObject>();
		_backgrounds["City"] = cityBackground;
		_backgrounds["Factory"] = factoryBackground;
		_backgrounds["Laboratory"] = labBackground;
		_backgrounds["CottageTown"] = cottageTownBackground;
	}
	
	/// <summary>
	/// Must be started with StartCoroutine; calling it directly only creates the iterator and
	/// changes nothing.
	/// </summary>
	public IEnumerator ShowGameBackground (string levelPackName) {
		yield return new WaitForEndOfFrame();
		DisableAllBackgrounds();
		menuBackground.Disable();
		// An unknown levelPackName throws KeyNotFoundException after all backgrounds are already
		// hidden.
		_backgrounds[levelPackName].Enable();
		// Hidden and shown again, the factory's steam starts again.
		SteamController steam = _backgrounds[levelPackName].GetComponent<SteamController>();
		if (steam != null) {
			// SteamController.Enable reactivates the object and starts its emission coroutine.
			steam.Enable();
		}
	}
	
	public IEnumerator ShowMenuBackground () {
		yield return new WaitForEndOfFrame();
		DisableAllBackgrounds();
		menuBackground.Enable();
	}
	
	/// <summary>
	/// The menu background is not in _backgrounds, so this leaves it alone; callers switch it
	/// separately.
	/// </summary>
	private void DisableAllBackgrounds () {
		foreach (var pair in _backgrounds) {
			pair.Value.Disable();
		}
	}
}
