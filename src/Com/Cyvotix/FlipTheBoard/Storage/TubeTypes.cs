/*
 * Tube piece kinds, numbered in blocks of four or eight: straight big and medium pieces, medium
 * and small turns, straight pieces into a hole in two sizes, and straight pieces and turns out of
 * a hole.
 */
namespace Com.Cyvotix.FlipTheBoard.Storage
{
    public enum TubeTypes
    {
        StraightBigToRight = 0,
        StraightBigToLeft = 1,
        StraightBigDown = 2,
        StraightBigUp = 3,

        StraightMediumToRight = 4,
        StraightMediumToLeft = 5,
        StraightMediumDown = 6,
        StraightMediumUp = 7,

        /// <summary>
        /// Turns cover every ordered pair of one vertical and one horizontal direction, so UpRight
        /// and RightUp are separate values.
        /// </summary>
        TurnMediumUpRight = 8,
        TurnMediumUpLeft = 9,
        TurnMediumDownRight = 10,
        TurnMediumDownLeft = 11,
        TurnMediumRightUp = 12,
        TurnMediumRightDown = 13,
        TurnMediumLeftUp = 14,
        TurnMediumLeftDown = 15,

        TurnSmallUpRight = 16,
        TurnSmallUpLeft = 17,
        TurnSmallDownRight = 18,
        TurnSmallDownLeft = 19,
        TurnSmallRightUp = 20,
        TurnSmallRightDown = 21,
        TurnSmallLeftUp = 22,
        TurnSmallLeftDown = 23,

        /// <summary>
        /// Into-hole pieces come in small and medium sizes, while from-hole pieces have one size.
        /// </summary>
        StraightSmallIntoHoleRight = 24,
        StraightSmallIntoHoleLeft = 25,
        StraightSmallIntoHoleUp = 26,
        StraightSmallIntoHoleDown = 27,

        StraightMediumIntoHoleRight = 28,
        StraightMediumIntoHoleLeft = 29,
        StraightMediumIntoHoleUp = 30,
        StraightMediumIntoHoleDown = 31,

        StraightFromHoleRight = 32,
        StraightFromHoleLeft = 33,
        StraightFromHoleUp = 34,
        StraightFromHoleDown = 35,

        TurnFromHoleUpRight = 36,
        TurnFromHoleUpLeft = 37,
        TurnFromHoleDownRight = 38,
        TurnFromHoleDownLeft = 39,
        TurnFromHoleRightUp = 40,
        TurnFromHoleRightDown = 41,
        TurnFromHoleLeftUp = 42,
        TurnFromHoleLeftDown = 43,
    }
}
