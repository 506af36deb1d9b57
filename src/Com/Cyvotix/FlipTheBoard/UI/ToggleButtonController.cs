/*
 * Settings toggle for music or sound, chosen by audioType. On enable it reads the stored flag from
 * PlayerPrefsStorage, each click flips and saves it, and UpdateViewButton redraws the overlay
 * sprite and label to match.
 */
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;


namespace Com.Cyvotix.FlipTheBoard.UI {

    public class ToggleButtonController : MonoBehaviour {
        public UISprite disabledSprite;
        public UILabel label;
		public AudioType audioType;
        public string enabledText;
        public string disabledText;
        private ToggleState _currentState;

        void OnEnable() {

			Debug.Log("Sound enabled? " + PlayerPrefsStorage.IsSoundEnabled() + " ,music " + PlayerPrefsStorage.IsMusicEnabled());
			// An audioType other than Music or Sound leaves _currentState unchanged.
			if (audioType.Equals(AudioType.Music)) {
				_currentState = PlayerPrefsStorage.IsMusicEnabled () ? ToggleState.On : ToggleState.Off;
			} else if (audioType.Equals(AudioType.Sound)) {
				_currentState = PlayerPrefsStorage.IsSoundEnabled () ? ToggleState.On : ToggleState.Off;
			}
			
            UpdateViewButton();
        }
		
		/// <summary>
		/// A click flips _currentState, stores it for the audioType and redraws.
		/// </summary>
		void OnClick () {
			_currentState = (_currentState == ToggleState.On) ? ToggleState.Off : ToggleState.On;
			if (audioType.Equals(AudioType.Music)) {
				// The flag is stored as a bool, with On saved as true.
				PlayerPrefsStorage.SetMusicStatus(_currentState == ToggleState.On);
			} else if (audioType.Equals(AudioType.Sound)) {
				PlayerPrefsStorage.SetSoundStatus(_currentState == ToggleState.On);
			}
			UpdateViewButton();
		}
		
		private void ToggleOn() {
			_currentState = ToggleState.On;
			// The disabled sprite is an overlay: hidden while on, shown while off.
			disabledSprite.gameObject.Disable();
			label.text = enabledText;
		}

		private void ToggleOff() {
			_currentState = ToggleState.Off;
			disabledSprite.gameObject.Enable();
			label.text = disabledText;
		}

		private void UpdateViewButton () {
			Debug.Log("UpdateViewButton(), state " + _currentState);
			// Any state other than Off is drawn as On.
			if (_currentState == ToggleState.Off) {
				ToggleOff();
			} else {
				ToggleOn();
			}
			// Runs on every redraw. NGUITools.AddWidgetCollider fits a box collider to the widgets
			// so the button stays clickable after the label text changes.
			NGUITools.AddWidgetCollider(gameObject);
		}
	}
}
