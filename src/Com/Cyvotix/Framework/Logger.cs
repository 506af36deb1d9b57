/*
 * Sends debug messages to the Unity console through Debug.Log.
 */
using UnityEngine;

namespace Com.Cyvotix.Framework
{
    public static class Logger
    {
        public static void D(string message)
        {
            Debug.Log(message);
        }
    }
}
