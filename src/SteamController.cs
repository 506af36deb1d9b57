/*
 * Drives a set of steam particle systems. Enable activates the object and starts an endless loop
 * that, every two seconds, plays one randomly chosen source for two seconds and then stops it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Com.Cyvotix.Framework;


public class SteamController : MonoBehaviour {

	public List<ParticleSystem> steamSources;
	
	public void Enable () {
		gameObject.Enable();
		StartCoroutine(EmitSteam());
	}
	
	public void Disable () {
		// Deactivating the GameObject halts its running coroutines, which ends the EmitSteam loop.
		gameObject.Disable();
	}


	private IEnumerator EmitSteam () {
		while(true) {
			yield return new WaitForSeconds(2f);
			// The int overload of Random.Range excludes its max, so any source can be picked, and
			// the same one can be picked twice in a row.
			int randomIndex = UnityEngine.Random.Range(0, steamSources.Count);
			steamSources[randomIndex].Play();
			yield return new WaitForSeconds(2f);
			steamSources[randomIndex].Stop();
		}
	}
}
