using System;

/// <summary>
/// The run in progress, as saved between sessions.
/// </summary>
[Serializable]
public class GameState
{
    public bool dead;
    public bool showCompleteScreen;
    public bool playerRevivedUsingAds;
    public bool maltoseMachineEnabled;
}
