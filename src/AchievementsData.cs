/*
 * Keeps saved complete and claimed flags for each achievement. Initialize adds a fresh state for
 * every achievement key in the game data that has none yet, so it can run on loaded data without
 * duplicating entries or resetting existing flags.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class AchievementsData
{
    public List<AchievementState> achievements;

    public AchievementsData()
    {
        achievements = new List<AchievementState>();
    }

    public void Initialize()
    {
        List<GameDataEditor.GDEAchievementsData> gdeAchievements = GameDataEditor.GDEDataManager.GetAllItems<GameDataEditor.GDEAchievementsData>();

        for (int i = 0; i < gdeAchievements.Count; i++)
        {
            // Looking up first keeps any saved flags and stops a second entry for the same id.
            AchievementState state = GetAchievement(gdeAchievements[i].Key);
            if (state == null)
            {
                state = new AchievementState
                {
                    id = gdeAchievements[i].Key
                };
                achievements.Add(state);
            }
        }
    }

    public AchievementState GetAchievement(string id)
    {
        // Find returns the first state with this id, or null when none exists.
        return achievements.Find(x => x.id == id);
    }
}

[Serializable]
public class AchievementState
{
    public string id;
    public bool complete;
    public bool claimed;
}
