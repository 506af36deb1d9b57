/*
 * On Android only, sends at most one ping per day to a bonus service, with the device's Android ID
 * and a game id in the query string. The request runs as a coroutine, and the day is recorded only
 * after it finishes without an error. A failed ping is therefore tried again on the next Start.
 */
using System.Collections;
using UnityEngine;

using Com.Cyvotix.FlipTheBoard.PersistantStorage;

namespace Com.Cyvotix.FlipTheBoard.Integration
{
    public class AndroidBonusManager : MonoBehaviour 
    {
        private const string UrlPattern = "http://bonus-partner.example/google_play_ads/add_bonus?uid={0}&game_id={1}";
    	
        void Start()
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }
            print ("<ANDROID_ID> : " + RetrieveAndroidId());
            PingTime2Play();
        }

        private void PingTime2Play()
        {
            if (PlayerPrefsStorage.AlreadyPingedToday())
            {
                Debug.Log("ALREADY PINGED");
                return;
            }

            string url = string.Format (UrlPattern, RetrieveAndroidId (), "com.cyvotix.plumberbob");
            Debug.Log("<URL> : " + url);

            WWW www = new WWW(url);
            StartCoroutine(WaitForRequest(www));
        }

        private IEnumerator WaitForRequest(WWW www)
        {
            // Yielding the WWW object suspends the coroutine until the download has completed.
            yield return www;

            // check for errors
            if (www.error == null)
            {
                SavePingState();

                Debug.Log("WWW Ok!: " + www.text);
            } else {
                Debug.Log("WWW Error: "+ www.error);
            }
        }

        private void SavePingState()
        {
            // Only the day of the month is stored, taken from the local date.
            int day = System.DateTime.Today.Day;
            Debug.Log("SavePingState() : " + System.DateTime.Today.Day);
            PlayerPrefsStorage.SetLastDayPinged(day);
        }

        /// <summary>
        /// Reads Settings.Secure.ANDROID_ID through JNI: UnityPlayer.currentActivity supplies the
        /// content resolver passed to Settings.Secure.getString.
        /// </summary>
        private string RetrieveAndroidId()
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");

            AndroidJavaClass secure = new AndroidJavaClass ("android.provider.Settings$Secure");
            string androidIdKey = secure.GetStatic<string>("ANDROID_ID");

            return secure.CallStatic<string>("getString", contentResolver, androidIdKey);
        }
    }
}
