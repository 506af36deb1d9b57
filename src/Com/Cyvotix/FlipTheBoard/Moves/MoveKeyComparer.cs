/*
 * Compares MoveKey values through object.Equals, which treats two nulls as equal, and hashes
 * through the key's own GetHashCode.
 */
using System.Collections.Generic;

namespace Com.Cyvotix.FlipTheBoard.Moves
{
    public class MoveKeyComparer : IEqualityComparer<MoveKey>
    {
        public bool Equals(MoveKey x, MoveKey y)
        {
            return object.Equals(x, y);
        }

        public int GetHashCode(MoveKey key)
        {
            return key.GetHashCode();
        }
    }
}
