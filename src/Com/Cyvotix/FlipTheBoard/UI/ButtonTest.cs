using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.UI
{
    /// <summary>
    /// Unity message target; calls the assigned PlayHaven requester when this object receives
    /// OnClick.
    /// </summary>
    public class ButtonTest : MonoBehaviour
    {
        public PlayHaven.PlayHavenContentRequester requester;

        private void OnClick()
        {
            requester.Request();
        }
    }
}
