/*
 * Plays a reward effect when PlaySound is called: a child particle system, a sound through
 * SoundManager, and, if shakeBackground is set, a short shake of the object tagged ShakePanel that
 * Update drives frame by frame.
 */
using UnityEngine;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Sound;


namespace Com.Cyvotix.FlipTheBoard.UI {
	public class AchievementBehaviour : MonoBehaviour {

		public AudioClip sound;	
		public bool shakeBackground = true;
		
		private GameObject _shakingObject;
		private Vector3 originPosition;
		private float shake_decay;
		private float shake_intensity;
		
		public void PlaySound () {
			ShowParticle ();
			SoundManager.Instance.Play(sound);
			Shake ();
		}
		
		void Awake () {
			// Update moves this object every frame, so an object with the ShakePanel tag must
			// exist.
			_shakingObject = GameObject.FindGameObjectWithTag ("ShakePanel");
		}
		
		private void ShowParticle () {
			ParticleSystem particleSystem = gameObject.GetComponentInChildren<ParticleSystem>();
			if (particleSystem != null) {
				particleSystem.Play();
			}
		}


		void Update () {
			if (shake_intensity > 0) {
				_shakingObject.transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
				// Intensity starts at 0.03 and drops by 0.003 per frame, so a shake lasts about
				// ten frames before the else branch takes over.
				shake_intensity -= shake_decay;
			} else {
				// While no shake is running, the panel's local position is pinned to zero on every
				// frame.
				_shakingObject.transform.localPosition = Vector3.zero;
			} 
		}
		
		private void Shake () {
			if (shakeBackground) {
				originPosition = _shakingObject.transform.position;
				shake_intensity = .03f;
				shake_decay = .003f;
			}
		}
	}
}
