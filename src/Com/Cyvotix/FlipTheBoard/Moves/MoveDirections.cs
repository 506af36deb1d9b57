/*
 * Four board movement directions, with Undefined as the zero default.
 */
namespace Com.Cyvotix.FlipTheBoard.Moves
{
    public enum MoveDirections
    {
        Undefined = 0,
        ToRight = 1,
        ToLeft = 2,
        Down = 3,
        Up = 4,
    }
}
