/*
 * Looks up flashlight upgrade records by key and level. The full upgrade list is loaded from the
 * game data on first use, and later calls reuse the static cache.
 */
using UnityEngine;
using System.Collections.Generic;


public static class FlashlightUtils
{
    static List<GameDataEditor.GDEFlashlightUpgradesData> m_flashlightUpgrades;
    static List<GameDataEditor.GDEFlashlightUpgradesData> flashlightUpgrades
    {
        get 
        {
            if (m_flashlightUpgrades == null)
            {
                m_flashlightUpgrades = GameDataEditor.GDEDataManager.GetAllItems<GameDataEditor.GDEFlashlightUpgradesData>();
            }
            return m_flashlightUpgrades;
        }
    }

    public static GameDataEditor.GDEFlashlightUpgradesData getFlashlightUpgrade(string p_key, int p_level)
    {
        // A key of "X" at level 2 builds "X_Level_2". Find returns null when no record has that
        // key.
        string upgradeKey = string.Format("{0}_Level_{1}", p_key, p_level);
        return flashlightUpgrades.Find(x => x.Key == upgradeKey);
    }
}
