/*
 * Saved challenge id; getDescription reads its text from the game data.
 */
using System;
using GameDataEditor;

[Serializable]
public class DailyChallengeState
{
    public string id;

    public string getDescription()
    {
        return new GDEDailyChallengeData(id).description;
    }
}
