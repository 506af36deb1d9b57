namespace Com.Cyvotix.FlipTheBoard
{
    /// <summary>
    /// The pack names are also the keys of the UI, the level folders and the progress files.
    /// </summary>
    public static class LevelPackNames
    {
        public const string City = "City";
        public const string Factory = "Factory";
        public const string Laboratory = "Laboratory";
        public const string CottageTown = "CottageTown";

        public static string[] GetAllPackNames()
        {
            return new[] { City, Factory, Laboratory, CottageTown };
        }
    }
}
