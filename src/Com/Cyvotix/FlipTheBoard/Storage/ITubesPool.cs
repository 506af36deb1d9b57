/*
 * Pool that hands out tube transforms by type and position and reclaims them.
 */
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.Storage
{
    public interface ITubesPool
    {
        Transform ObtainTube(TubeTypes type, Vector3 position);
        void RecycleTube(Transform tube);
    }
}
