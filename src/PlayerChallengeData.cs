/*
 * Saved challenge flags for an overall win and a win in CC, both starting false.
 */
using System;

[Serializable]
public class PlayerChallengeData
{
    //overall
    public bool olliFlashlightWin;
    public bool olliFlashlightWinInCC;

    public PlayerChallengeData()
    {
        olliFlashlightWin = false;
        olliFlashlightWinInCC = false;
    }
}
