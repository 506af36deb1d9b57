/*
 * Prefab pool contract: obtain a transform at a given pose and scale, recycle it, and report
 * counts.
 */
using UnityEngine;

namespace Com.Cyvotix.Framework
{
    public interface IPrefabPool
    {
        int UnrecycledPrefabCount { get; }
        int AvailablePrefabCount { get; }
        int AvailablePrefabCountMaximum { get; }

        Transform ObtainPrefab(Vector3 position, Quaternion rotation, Vector3 scale);
        void RecyclePrefab(Transform prefab);
    }
}
