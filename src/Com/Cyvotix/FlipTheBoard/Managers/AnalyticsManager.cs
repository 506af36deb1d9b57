using Com.Cyvotix.Framework;

namespace Com.Cyvotix.FlipTheBoard.Managers
{
    /// <summary>
    /// Ends the Flurry session when the game pauses or quits and reports a page view on resume.
    /// </summary>
    public class AnalyticsManager : MonoSingleton<AnalyticsManager>
    {
        public void OnEndSession()
        {
            FlurryAgent.EndSession();
        }

        public void OnPageView()
        {
            FlurryAgent.LogPageView();
        }
    }
}
