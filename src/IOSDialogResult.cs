/// <summary>
/// Five outcomes an iOS dialog can return: YES, NO, RATED, REMIND and DECLINED.
/// </summary>
public enum IOSDialogResult
{
    YES,
    NO,
    RATED,
    REMIND,
    DECLINED,
}
