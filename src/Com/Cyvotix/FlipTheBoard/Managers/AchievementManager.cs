/*
 * Tracks play time, move count and connected pairs for the level in play, pushes each to UI
 * labels, and turns them into a level achievement at the end. A Stopwatch measures time. While the
 * game manager reports a level in play, Update copies the elapsed seconds into
 * _currentPlayDuration each frame and shows the remaining perfect time. StartTrackingProgress
 * starts the timer. GetLevelAchievement stops it and passes time and moves to
 * AchievementCalculator. Reset clears everything between levels. Init creates the timer, so it
 * must run before any other call.
 */
using System.Diagnostics;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Sound;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Com.Cyvotix.FlipTheBoard.Managers {
    public class AchievementManager : MonoSingleton<AchievementManager> {
        const float perfectTimeLimit = 30f;
        public AudioClip moveClip;
        float _currentPlayDuration;
        int _currentMoveCount;
        int _numberOfPairsMax;
        int _numberOfPairsCurrent;
        Stopwatch _timer;

        public override void Init() {
            _timer = new Stopwatch();
            Debug.Log("AchievementManager inited.");
        }

        void Update() {
            if (GameManager.Instance.IsPlayingLevel) {
                // The duration is refreshed only here, so the calculator sees the last value read
                // before IsPlayingLevel turned false.
                _currentPlayDuration = (float) _timer.Elapsed.TotalSeconds;
                var timeLeft = GameManager.Instance.CurrentGameLevel.PerfectTimeToCompleteInSeconds -
                               _currentPlayDuration;
                // Clamped so the countdown never goes negative: a 30 second limit at 34.2 seconds
                // elapsed shows 0.
                if (timeLeft < 0) {
                    timeLeft = 0;
                }
                UIManager.Instance.UpdateLevelTimer(timeLeft);
            }
        }

        public void StartTrackingProgress() {
            _timer.Start();
            UpdatePairsCount();
        }

        public LevelAchievement GetLevelAchievement() {
            // Stopping the timer does not refresh _currentPlayDuration; the result uses the value
            // from the last Update.
            StopTrackingProgress();
            var achievement = CalculateLevelAchievement();

            Debug.Log("Achievement: " + achievement.completionStatus);
            return achievement;
        }

        LevelAchievement CalculateLevelAchievement() {
            var calculator = new AchievementCalculator();
            var perfectTime = GameManager.Instance.CurrentGameLevel.PerfectTimeToCompleteInSeconds;
            // The level's free tile count serves as the perfect move count.
            var perfectMoveCount = GameManager.Instance.CurrentGameLevel.FreeTileCount;
            Debug.Log("CalculateLevelAchievement() : perfectTime: " + perfectTime + ", current time: "
                                  + _currentPlayDuration);
            Debug.Log("CalculateLevelAchievement() : perfectMoveCount: " + perfectMoveCount + ", currentMoveCount: "
                                  + _currentMoveCount);
            return calculator.CalculateLevelAchievement(perfectTime, _currentPlayDuration, perfectMoveCount,
                                                        _currentMoveCount);
        }

        void StopTrackingProgress() {
            _timer.Stop();
        }

        public void UpdatePairsCount() {
            _numberOfPairsCurrent = ManagerUtils.GetNumberOfCompletePairs();
            // Integer division by two: 7 hydrants give a maximum of 3.
            _numberOfPairsMax = GameManager.Instance.CurrentGameLevel.HydrantCount/2;
            UIManager.Instance.UpdatePairLabel(_numberOfPairsMax, _numberOfPairsCurrent);
        }

        public void IncrementMoveCount() {
            SoundManager.Instance.Play(moveClip);
            _currentMoveCount++;
            UIManager.Instance.UpdateMoveCountLabel(_currentMoveCount);
            Debug.Log("IncrementMoveCount");
        }

        public bool AreAllHydrantsConnected() {
            // Compares only the counts cached by the last UpdatePairsCount call. After Reset both
            // are zero, so this returns true until that call runs again.
            return _numberOfPairsCurrent == _numberOfPairsMax;
        }

        public void Reset() {
            ResetTiming();
            ResetMoveCount();
            ResetPairsCount();
        }

        void ResetTiming() {
            _currentPlayDuration = 0;
            // Stopwatch.Reset also stops the timer and zeroes elapsed time; StartTrackingProgress
            // starts it again for the next level.
            _timer.Reset();
        }

        void ResetMoveCount() {
            _currentMoveCount = 0;
            UIManager.Instance.UpdateMoveCountLabel(_currentMoveCount);
        }

        void ResetPairsCount() {
            _numberOfPairsMax = 0;
            _numberOfPairsCurrent = 0;
        }
    }
}
