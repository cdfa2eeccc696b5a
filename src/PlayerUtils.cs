/*
 * Reads level progression records from the game data. The records are loaded into a static cache
 * on first use and reused afterwards. getLevelProgressData maps a player level to its record key.
 * getFlashlightUnlockLevel scans the same records for a record whose flashlightReward equals a
 * given flashlight key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PlayerUtils
{
    static List<GameDataEditor.GDELevelProgressionData> m_levelProgressData;
    public static List<GameDataEditor.GDELevelProgressionData> levelProgress
    {
        get
        {
            if (m_levelProgressData == null)
            {
                m_levelProgressData = GameDataEditor.GDEDataManager.GetAllItems<GameDataEditor.GDELevelProgressionData>();
            }
            return m_levelProgressData;
        }
    }

    public static GameDataEditor.GDELevelProgressionData getLevelProgressData(int p_level)
    {
        // Levels above 40 all share the Level41 record, so level 57 becomes 41 and builds
        // "Level41". Levels of 40 and below are used as given.
        if (p_level > 40)
        {
            p_level = 41;
        }
        string levelProgressKey = String.Format("Level{0}", p_level);

        return levelProgress.Find(x => x.Key == levelProgressKey);
    }

    public static int getFlashlightUnlockLevel(string p_flashlightkey)
    {
        // Stays 0 when the list is empty, or when no record matches a key outside the six listed
        // below.
        int unlockLevelNum = 0;
        for (int i = 0; i < levelProgress.Count; i++)
        {
            if (levelProgress[i].flashlightReward == p_flashlightkey)
            {
                // The level number is the key with "Level" removed, so "Level12" gives 12.
                // int.Parse throws if what remains is not a number. The loop does not stop here,
                // so a later match overwrites an earlier one.
                unlockLevelNum = int.Parse(levelProgress[i].Key.Replace("Level", string.Empty));
            }
            else if(p_flashlightkey.Equals(GameDataEditor.GDEItemKeys.Flashlight_KingsBeacon) ||
                    p_flashlightkey.Equals(GameDataEditor.GDEItemKeys.Flashlight_HotHeadsChamberstick) ||
                    p_flashlightkey.Equals(GameDataEditor.GDEItemKeys.Flashlight_NecroScythe) ||
                    p_flashlightkey.Equals(GameDataEditor.GDEItemKeys.Flashlight_WormLight) ||
                    p_flashlightkey.Equals(GameDataEditor.GDEItemKeys.Flashlight_JackOSlashBlade) ||
                    p_flashlightkey.Equals(GameDataEditor.GDEItemKeys.Flashlight_PhantomsLantern)
                )
            {
                // For the six listed keys, every record whose reward differs sets 100. Such a key
                // therefore returns 100 unless the last record's reward is that key.
                unlockLevelNum = 100;
            }
        }

        return unlockLevelNum;
    }
}
