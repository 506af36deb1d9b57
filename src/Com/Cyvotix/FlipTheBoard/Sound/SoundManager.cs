using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.Framework;
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.Sound
{
    /// <summary>
    /// Plays sounds while sound is enabled and loops the music while music is enabled.
    /// </summary>
    public class SoundManager : MonoSingleton<SoundManager>
    {
        public AudioClip music;
        AudioSource _soundSource;
        AudioSource _musicSource;

        public override void Init() {
            _soundSource = gameObject.AddComponent<AudioSource>();
            _musicSource = gameObject.AddComponent<AudioSource>();
            _musicSource.clip = music;
            _musicSource.loop = true;
        }

        public void Play(AudioClip clip) {
            if (PlayerPrefsStorage.IsSoundEnabled()) {
                _soundSource.PlayOneShot(clip);
            }
        }

        /// <summary>
        /// The music follows the setting, so the toggle takes effect at once.
        /// </summary>
        void Update() {
            bool musicEnabled = PlayerPrefsStorage.IsMusicEnabled();
            if (musicEnabled && !_musicSource.isPlaying) {
                _musicSource.Play();
            } else if (!musicEnabled && _musicSource.isPlaying) {
                _musicSource.Stop();
            }
        }
    }
}
