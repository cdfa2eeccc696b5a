/*
 * Saved NPC state with five lore progress indices. Each index is set to zero after the base
 * NPCState constructor has run.
 */
using System;

[Serializable]
public class BunberNPCState : NPCState
{
    public int ghostKingLoreIndex;
    
    public int fireSpiritLoreIndex;
    
    public int necroWitchLoreIndex;
    
    public int phantomWormLoreIndex;
    
    public int jackLoreIndex;

    public BunberNPCState() : base()
    {
        ghostKingLoreIndex = 0;
        fireSpiritLoreIndex = 0;
        necroWitchLoreIndex = 0;
        phantomWormLoreIndex = 0;
        jackLoreIndex = 0;
    }
}
