/*
 * Saved set of six boolean defeat flags, all false until set.
 */
using System;

[Serializable]
public class PlayerCCBossDefeatData
{
    public bool defeatedGhostBaron;
    public bool defeatedBlazeDevil;
    public bool defeatedNecroScholar;
    public bool defeatedBlastWorm;
    public bool defeatedPyroJack;
    public bool defeatedPhantomKingOmega;
}
