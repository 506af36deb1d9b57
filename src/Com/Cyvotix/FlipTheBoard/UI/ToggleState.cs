using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.UI
{
    /// <summary>
    /// On is the default value.
    /// </summary>
    public enum ToggleState
    {
        On,
        Off
    }
}
