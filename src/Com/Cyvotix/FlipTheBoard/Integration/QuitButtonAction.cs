/*
 * Quits the app when Escape, which Unity raises for the Android back button, is released; this is
 * checked each frame, on Android only.
 */
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.Integration
{
    public class QuitButtonAction : MonoBehaviour
    {
        void Update()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    Application.Quit();
                }
            }
        }
    }
}
