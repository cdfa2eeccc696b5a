using GameDataEditor;
using UnityEngine;
using Xunit;

/// <summary>The game data the start loads, and the save sections kept by DataController.</summary>
public class DataTests : Scene
{
    [Fact]
    public void AchievementsAreSeededFromTheDataAndKeepTheirFlags()
    {
        AchievementsData data = new AchievementsData();
        data.Initialize();
        int rows = GDEDataManager.GetAllItems<GDEAchievementsData>().Count;
        Assert.Equal(rows, data.achievements.Count);

        data.achievements[0].complete = true;
        data.achievements[0].claimed = true;
        // A second Initialize neither duplicates rows nor resets the flags already set.
        data.Initialize();
        Assert.Equal(rows, data.achievements.Count);
        Assert.True(data.GetAchievement(data.achievements[0].id).claimed);
        Assert.Null(data.GetAchievement("noSuchAchievement"));
    }

    [Fact]
    public void FriendsAreSeededOnce()
    {
        FriendsData data = new FriendsData();
        data.Initialize();
        // Seeding twice still leaves exactly 8 friends.
        data.Initialize();
        Assert.Equal(8, data.friends.Count);
        Assert.NotNull(data.GetFriend(GDEItemKeys.Treasure_ServantsCurse));
    }

    [Fact]
    public void FlashlightUpgradeIsFoundByKeyAndLevel()
    {
        Assert.Equal("KingsBeacon_Level_2", FlashlightUtils.getFlashlightUpgrade(GDEItemKeys.Flashlight_KingsBeacon, 2).Key);
        // A level past the last upgrade row gives null.
        Assert.Null(FlashlightUtils.getFlashlightUpgrade(GDEItemKeys.Flashlight_KingsBeacon, 9));
    }

    [Fact]
    public void LevelRowsAndFlashlightUnlockLevels()
    {
        // Level 57 maps to row Level41, and level 3 has no row at all.
        Assert.Equal("Level41", PlayerUtils.getLevelProgressData(57).Key);
        Assert.Equal("Level5", PlayerUtils.getLevelProgressData(5).Key);
        Assert.Null(PlayerUtils.getLevelProgressData(3));

        Assert.Equal(2, PlayerUtils.getFlashlightUnlockLevel("Candle"));
        // Two rows reward the lantern: the later one wins.
        Assert.Equal(12, PlayerUtils.getFlashlightUnlockLevel("Lantern"));
        Assert.Equal(100, PlayerUtils.getFlashlightUnlockLevel(GDEItemKeys.Flashlight_WormLight));
        // An unknown flashlight gives 0.
        Assert.Equal(0, PlayerUtils.getFlashlightUnlockLevel("NoSuchFlashlight"));
    }

    [Fact]
    public void BossFlashlightDropChanceRisesWithTheCounter()
    {
        // Both points fit 0.05 × (counter + 1): 0.05 at 0 and 0.2 at 3.
        Assert.Equal(0.05f, new BossFlashlightItem { counter = 0 }.GetDropPercentage(), 5);
        Assert.Equal(0.2f, new BossFlashlightItem { counter = 3 }.GetDropPercentage(), 5);
    }

    [Fact]
    public void SaveSectionsStartAtDefaultsAndComeBackAfterSaveAndLoad()
    {
        DataController first = new DataController();
        PlayerData data = first.playerData;
        // A fresh login bonus has never been claimed, so its time is DateTime.MinValue.
        Assert.Equal(System.DateTime.MinValue.Ticks, data.loginBonusData.lastRewardClaimTime);
        Assert.Equal(0, data.bunberNPCState.jackLoreIndex);
        Assert.False(data.ccBossDefeatData.defeatedPyroJack);
        Assert.False(data.challengeData.olliFlashlightWinInCC);

        data.loginBonusData.rewardBonusIndex = 2;
        data.loginBonusData.loginRewards.Add(new LoginBonusRewardState { id = "day1", claimed = true });
        data.bunberNPCState.jackLoreIndex = 3;
        data.olliNPCState.tipIndex = 4;
        data.ccBossDefeatData.defeatedPyroJack = true;
        data.challengeData.olliFlashlightWinInCC = true;
        data.friendsData.friends[0].met = true;
        data.journalData.currentPage = 2;
        first.Save();

        // The new DataController loads what Save wrote. Comparing JSON checks every serialised
        // field, nested lists included, in one go.
        Assert.Equal(JsonUtility.ToJson(data), JsonUtility.ToJson(new DataController().playerData));
    }
}
