// Stand-in for the iOS native plugin: the iAd banner controller (a banner is placed and shown, but
// no ad ever arrives), its event type and the Game Center achievement registry.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CEvent
{
}

public class iAdBannerController
{
    public static readonly iAdBannerController instance = new iAdBannerController();
    readonly Dictionary<string, List<Action>> _listeners = new Dictionary<string, List<Action>>();

    public void addEventListener(string eventName, Action handler)
    {
        if (!_listeners.ContainsKey(eventName)) {
            _listeners[eventName] = new List<Action>();
        }
        _listeners[eventName].Add(handler);
    }

    public void initAndShowBanner(int x, int y, int width, int height)
    {
        Debug.Log("iAd: banner at " + x + "," + y + " size " + width + "x" + height);
        showBanner();
        List<Action> handlers;
        if (_listeners.TryGetValue("fail_to_receive_ad", out handlers)) {
            foreach (var handler in handlers) {
                handler();
            }
        }
    }

    public void showBanner()
    {
        Debug.Log("iAd: banner shown");
    }

    public void hideBanner()
    {
        Debug.Log("iAd: banner hidden");
    }
}

public static class GameCenterManager
{
    public static readonly List<string> registeredAchievements = new List<string>();

    public static void registerAchievement(string achievementId)
    {
        Debug.Log("Game Center: achievement registered " + achievementId);
        registeredAchievements.Add(achievementId);
    }
}
