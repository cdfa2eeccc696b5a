/*
 * The player's saved data as Unity-serializable classes: DataController reads it from JSON or
 * builds a fresh one, then calls Initialize, and writes it back whole on Save.
 */
using System;

/// <summary>
/// Everything saved for the player. Initialize seeds the sections that come from the game data.
/// </summary>
[Serializable]
public class PlayerData
{
    /// <summary>
    /// Each section starts as a new instance, so a freshly built PlayerData has no null sections.
    /// </summary>
    public CharmData charmData = new CharmData();
    public HeartData heartData = new HeartData();
    public JournalData journalData = new JournalData();
    public AchievementsData achievementsData = new AchievementsData();
    public FriendsData friendsData = new FriendsData();
    public LoginBonusData loginBonusData = new LoginBonusData();
    public BunberNPCState bunberNPCState = new BunberNPCState();
    public OlliNPCState olliNPCState = new OlliNPCState();
    public PlayerCCBossDefeatData ccBossDefeatData = new PlayerCCBossDefeatData();
    public PlayerChallengeData challengeData = new PlayerChallengeData();

    /// <summary>
    /// Runs after both loading and fresh creation; only the achievements and friends sections are
    /// seeded.
    /// </summary>
    public void Initialize()
    {
        achievementsData.Initialize();
        friendsData.Initialize();
    }
}

[Serializable]
public class CharmData
{
    public int cp;
}

[Serializable]
public class HeartData
{
    public int heartSpirits;
    public int heartSpiritsToBeAdded;
}

[Serializable]
public class JournalData
{
    public int currentPage;
}
