namespace Com.Cyvotix.FlipTheBoard.UI
{
    /// <summary>
    /// Selects which audio channel a setting applies to.
    /// </summary>
    public enum AudioType
    {
        Music,
        Sound,
    }
}
