/*
 * Saved login bonus progress: a reward index, the last claim time stored as ticks, and a claimed
 * flag for each reward id.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class LoginBonusData
{
    public int rewardBonusIndex;
    public long lastRewardClaimTime;
    public List<LoginBonusRewardState> loginRewards;

    public LoginBonusData()
    {
        rewardBonusIndex = 0;
        // DateTime.MinValue has zero ticks, so any real claim time stored here is later.
        lastRewardClaimTime = DateTime.MinValue.Ticks;
        loginRewards = new List<LoginBonusRewardState>();
    }
}

[Serializable]
public class LoginBonusRewardState
{
    public string id;
    public bool claimed;

    public LoginBonusRewardState()
    {
        id = string.Empty;
        claimed = false;
    }
}
