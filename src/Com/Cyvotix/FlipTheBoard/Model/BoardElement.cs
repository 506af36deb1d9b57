/*
 * Bubble colors, board element kinds and board sides; NoColor and EmptyBubble are both zero, so
 * default values mean uncolored and empty.
 */
namespace Com.Cyvotix.FlipTheBoard.Model
{
    public enum BubbleColors
    {
        NoColor = 0,
        Red = 1,
        Green = 2,
        Blue = 3,
        Cyan = 4,
        Magenta = 5,
        Yellow = 6,
    }

    public enum ElementTypes
    {
        EmptyBubble = 0,
        ColorfulBubble = 1,
        Connector = 2,
        Obstacle = 3,
    }

    public enum BoardSides
    {
        Front,
        Rear
    }

}
