/*
 * Refreshes the level-pack menu each time its object is enabled. It builds two pack-name lookups
 * once, marks the lockable packs' buttons locked or unlocked against the player's total stars,
 * then writes each pack's collected-star count into its label. Star counts come from persistent
 * storage and unlock thresholds from UnlockLevelUtils.
 */
using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.FlipTheBoard.UI;
using UnityEngine;

public class LevelPackManager : MonoBehaviour
{
    public UILabel labelCollectedStarsCity;
    public UILabel labelCollectedStarsFactory;
    public UILabel labelCollectedStarsLab;
    public UILabel labelCollectedStarsCottageTown;

    public ButtonToSpecificLevelPack labButton;
    public ButtonToSpecificLevelPack cottageTownButton;

    private Dictionary<string, UILabel> _collectedStarsLabels;
    private Dictionary<string, ButtonToSpecificLevelPack> _lockedPacksButtons;

    /// <summary>
    /// The same ceiling is shown for every pack, so a label reads like "*37 of 192".
    /// </summary>
    private const int TotalNumberOfStarsInPack = 192;

    private const string Star = "*";
    private const string OfWord = " of ";

    void OnEnable()
    {
        // The null check makes dictionary setup run only on the first enable; later enables just
        // refresh the labels and buttons.
        if (_collectedStarsLabels == null)
        {
            InitDictionaries();
        }
        UnlockPacksIfEnoughStarsCollected();
        UpdateCollectedStars();
    }

    private void InitDictionaries()
    {
        _collectedStarsLabels = new Dictionary<string, UILabel>();
        _collectedStarsLabels["City"] = labelCollectedStarsCity;
        _collectedStarsLabels["Factory"] = labelCollectedStarsFactory;
        _collectedStarsLabels["Laboratory"] = labelCollectedStarsLab;
        _collectedStarsLabels["CottageTown"] = labelCollectedStarsCottageTown;

        // Only these two packs can be locked; City and Factory have no entry here, so their
        // buttons are left untouched.
        _lockedPacksButtons = new Dictionary<string, ButtonToSpecificLevelPack>();
        _lockedPacksButtons["Laboratory"] = labButton;
        _lockedPacksButtons["CottageTown"] = cottageTownButton;
    }

    public void UpdateCollectedStars()
    {
        foreach (var pack_name in _collectedStarsLabels.Keys)
        {
            _collectedStarsLabels[pack_name].text = Star + PlayerPrefsStorage.GetNumberCollectedStarsForPack(pack_name) 
                    + OfWord + TotalNumberOfStarsInPack;
        }
    }

    
    private void UnlockPacksIfEnoughStarsCollected()
    {
        int totalStarsCollected = PlayerPrefsStorage.GetTotalStarsCollected();

        foreach (var pack_name in _lockedPacksButtons.Keys)
        {
            int numberOfStarsToUnlock = UnlockLevelUtils.GetNumberOfStarsToUnlock(pack_name);
            ButtonToSpecificLevelPack button = _lockedPacksButtons[pack_name];

            // The count is written whatever the lock state; with 150 needed and 120 collected it
            // reads "30*left to unlock".
            button.levelPackAdditionalInfo.text = (numberOfStarsToUnlock - totalStarsCollected) + Star + "left to unlock";
            // Reaching the threshold exactly counts as unlocked.
            if (totalStarsCollected >= numberOfStarsToUnlock)
            {
                button.DisplayAsUnlocked();
            }
            else
            {
                button.DisplayAsLocked();
            }
        }    
    }
}
