/*
 * Keeps a pipe's elements and tubes as two lists of equal length. Add pairs each element with an
 * empty tube slot, RemoveLast drops both ends together, and SetTube fills a slot later. Elements
 * are matched by IsSameElement rather than by reference. The constructor gives at least one
 * element, so the first and last accessors work until RemoveLast empties the lists, after which
 * they throw.
 */
using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.Model;
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.Moves
{
    /// <summary>
    /// The ordered elements of one pipe, from its hydrant on, with the tube placed on each.
    /// </summary>
    public class MoveSequence
    {
        readonly List<BoardElementApplied> _elements = new List<BoardElementApplied>();
        /// <summary>
        /// _tubes[i] is the tube on _elements[i], or null when none is placed.
        /// </summary>
        readonly List<Transform> _tubes = new List<Transform>();

        public MoveSequence(BoardElementApplied firstElement)
        {
            Add(firstElement);
        }

        public BoardElementApplied this[int index]
        {
            get { return _elements[index]; }
        }

        public bool IsElementPartOfMove(BoardElementApplied element)
        {
            return IndexOf(element) >= 0;
        }

        public int IndexOf(BoardElementApplied element)
        {
            return _elements.FindIndex(e => e.IsSameElement(element));
        }

        public BoardElementApplied GetFirstAppliedElement()
        {
            return _elements[0];
        }

        public BoardElementApplied GetLastAppliedElement()
        {
            return _elements[_elements.Count - 1];
        }

        public int Size()
        {
            return _elements.Count;
        }

        public bool IsEmpty()
        {
            return _elements.Count == 0;
        }

        /// <summary>
        /// Joined when it ends on the twin hydrant or on an element of the twin's pipe.
        /// </summary>
        public bool IsConnected()
        {
            var first = GetFirstAppliedElement();
            var last = GetLastAppliedElement();
            // Size() > 1 stops a lone hydrant, which is both first and last, from counting. A last
            // element of the hydrant's colour counts when it is a hydrant or not owned by this
            // pipe; one this pipe covered is owned by it and does not count.
            return Size() > 1 && last.color == first.color && (last.IsHydrant() || last.MoveElementBelogsTo != this);
        }

        public void Add(BoardElementApplied element)
        {
            _elements.Add(element);
            _tubes.Add(null);
        }

        public Transform GetTube(int index)
        {
            return _tubes[index];
        }

        public void SetTube(int index, Transform tube)
        {
            _tubes[index] = tube;
        }

        public void RemoveLast()
        {
            _elements.RemoveAt(_elements.Count - 1);
            _tubes.RemoveAt(_tubes.Count - 1);
        }
    }
}
