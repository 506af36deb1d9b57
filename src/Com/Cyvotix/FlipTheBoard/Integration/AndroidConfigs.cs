/*
 * Android package name and its store market link, which embeds the same package.
 */
namespace Com.Cyvotix.FlipTheBoard.Integration
{
    public static class AndroidConfigs
    {
        public const string Package = "com.cyvotix.plumberbob";
        public const string GooglePlayUrl = "market://details?id=com.cyvotix.plumberbob";
    }
}
