/*
 * Init builds one inactive placeholder prefab and one empty stack per TubeTypes value, and it must
 * run before ObtainTube; MonoSingleton runs it when the instance is set. ObtainTube pops a
 * recycled tube of that type or clones the prefab, then records the type in _inUse. RecycleTube
 * reads that type to choose the stack, so a tube not in _inUse throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Cyvotix.FlipTheBoard.Utilities;
using Com.Cyvotix.Framework;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Com.Cyvotix.FlipTheBoard.Storage
{
    /// <summary>
    /// Tubes in use hang under the Board, so they turn with it; recycled ones wait, inactive,
    /// under the Storage object.
    /// </summary>
    public class TubesPool : MonoSingleton<TubesPool>, ITubesPool
    {
        readonly Dictionary<TubeTypes, GameObject> _prefabs = new Dictionary<TubeTypes, GameObject>();
        readonly Dictionary<TubeTypes, Stack<Transform>> _recycled = new Dictionary<TubeTypes, Stack<Transform>>();
        readonly Dictionary<Transform, TubeTypes> _inUse = new Dictionary<Transform, TubeTypes>();

        /// <summary>
        /// One blank placeholder prefab per tube type.
        /// </summary>
        public override void Init()
        {
            foreach (TubeTypes type in Enum.GetValues(typeof (TubeTypes)))
            {
                var prefab = new GameObject(type.ToString());
                prefab.tag = type.ToString().StartsWith("Turn") ? Tags.TurnTube : Tags.StaightTube;
                // Being inactive, the prefab never shows, and its clones stay inactive until
                // ObtainTube activates them.
                prefab.SetActive(false);
                prefab.transform.parent = transform;
                _prefabs[type] = prefab;
                _recycled[type] = new Stack<Transform>();
            }
        }

        public Transform ObtainTube(TubeTypes type, Vector3 position)
        {
            var tube = _recycled[type].Count > 0
                ? _recycled[type].Pop()
                : ((GameObject) Object.Instantiate(_prefabs[type])).transform;
            tube.parent = FindUtils.FindBoard();
            tube.position = position;
            tube.gameObject.SetActive(true);
            _inUse[tube] = type;
            return tube;
        }

        public void RecycleTube(Transform tube)
        {
            tube.gameObject.SetActive(false);
            tube.parent = GameObject.FindGameObjectWithTag(Tags.Storage).transform;
            _recycled[_inUse[tube]].Push(tube);
            _inUse.Remove(tube);
        }

        public void RecycleAllTubes()
        {
            // The keys are copied first, because RecycleTube removes from _inUse and changing a
            // Dictionary while enumerating it throws.
            foreach (var tube in _inUse.Keys.ToList())
            {
                RecycleTube(tube);
            }
        }
    }
}
