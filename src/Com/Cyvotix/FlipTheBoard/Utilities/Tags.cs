/*
 * Holds fixed tag strings as constants, so code that assigns or compares tags shares one spelling
 * of each.
 */
namespace Com.Cyvotix.FlipTheBoard.Utilities
{
    public class Tags
    {
        public const string Board = "Board";
        public const string SlidePositionMarker = "SlidePositionMarker";
        public const string BoardConstructor = "BoardConstructor";
        public const string FreeTile = "FreeTile";
        public const string Hole = "Hole";
        public const string Hydrant = "Hydrant";
        public const string TurnTube = "TurnTube";
        /// <summary>
        /// The member name StaightTube and its stored text "StraightTube" are spelled differently,
        /// so code refers to the name but matches against the value.
        /// </summary>
        public const string StaightTube = "StraightTube";
        public const string Storage = "Storage";
        public const string ShakePanel = "ShakePanel";
    }
}
