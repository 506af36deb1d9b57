/*
 * Distribution targets: five Android builds or stores, plus iOS development and production.
 */
namespace Com.Cyvotix.FlipTheBoard.Static
{
    public enum BuildTypes
    {
        DevelopmentAndroid = 0,
        GooglePlayAndroid = 1,
        AmazonAndroid = 2,
        OperaAndroid = 3,
        OneMobileAndroid = 4,
        IOSDev = 5,
        IOSProd = 6
    }
}
