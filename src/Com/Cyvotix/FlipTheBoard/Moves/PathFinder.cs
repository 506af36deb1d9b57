/*
 * Gathers one side's elements by id, then searches breadth-first from fromId, recording each
 * reached id's predecessor in cameFrom, and stops once toId is reached, so the path has the fewest
 * steps. The path is rebuilt backwards and excludes fromId. CanEnd reads the move in hand, so one
 * must exist.
 */
using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.Utilities;
using Com.Cyvotix.Framework;

namespace Com.Cyvotix.FlipTheBoard.Moves
{
    /// <summary>
    /// Breadth-first search over adjacent elements of one side: on the way only empty cells or the
    /// pipe in hand; at the end any element but an obstacle or another colour.
    /// </summary>
    public class PathFinder : MonoSingleton<PathFinder>
    {
        public List<BoardElementApplied> FindShortestPath(int fromId, int toId, BoardSides side)
        {
            int size = GameManager.Instance.CurrentGameLevel.BoardSize;
            var elements = new Dictionary<int, BoardElementApplied>();
            foreach (var element in FindUtils.FindBoard().gameObject.GetComponentsInChildren<BoardElementApplied>())
            {
                if (element.side == side)
                {
                    elements[element.id] = element;
                }
            }

            // fromId is its own predecessor: it counts as visited, ends the walk back, and its
            // element is never tested.
            var cameFrom = new Dictionary<int, int> { { fromId, fromId } };
            var queue = new Queue<int>();
            queue.Enqueue(fromId);
            while (queue.Count > 0 && !cameFrom.ContainsKey(toId))
            {
                int current = queue.Dequeue();
                // Ids one row up and down and one to each side; GeneralUtils.AreElementsAdjacent
                // decides which are real neighbours.
                foreach (int next in new[] { current - size, current + size, current - 1, current + 1 })
                {
                    // The target is judged by CanEnd and every id before it by IsPassable, so only
                    // the target may be other than an empty bubble.
                    if (elements.ContainsKey(next) && !cameFrom.ContainsKey(next)
                        && GeneralUtils.AreElementsAdjacent(current, next, size) && (next == toId ? CanEnd(elements[next]) : IsPassable(elements[next])))
                    {
                        cameFrom[next] = current;
                        queue.Enqueue(next);
                    }
                }
            }

            var path = new List<BoardElementApplied>();
            // An unreached toId, or fromId equal to toId, gives an empty list. E.g. size 3, from 0
            // to 2: cameFrom maps 1 to 0 and 2 to 1, giving [1, 2].
            for (int id = toId; cameFrom.ContainsKey(toId) && id != fromId; id = cameFrom[id])
            {
                path.Insert(0, elements[id]);
            }
            return path;
        }

        static bool CanEnd(BoardElementApplied element)
        {
            var color = MoveManager.Instance.MoveInHand.GetFirstAppliedElement().color;
            return element.elementType != ElementTypes.Obstacle
                   && (element.color == BubbleColors.NoColor || element.color == color);
        }

        static bool IsPassable(BoardElementApplied element)
        {
            return element.elementType == ElementTypes.EmptyBubble
                   && (element.MoveElementBelogsTo == null || element.MoveElementBelogsTo == MoveManager.Instance.MoveInHand);
        }
    }
}
