/*
 * Direction and DisableCondition share signs: -1 means reverse, 0 means toggle or no action, and 1
 * means forward.
 */
namespace AnimationOrTween
{
    public enum Direction
    {
        Reverse	= -1,
        Toggle	= 0,
        Forward	= 1,
    }

    public enum EnableCondition
    {
        DoNothing		= 0,
        EnableThenPlay	= 1,
    }

    public enum DisableCondition
    {
        DisableAfterReverse	= -1,
        DoNotDisable		= 0,
        DisableAfterForward	= 1,
    }
}
