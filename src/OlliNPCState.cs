/*
 * Saved NPC state with a tip index and a lore index, both starting at zero.
 */
using System;

[Serializable]
public class OlliNPCState : NPCState
{
    public int tipIndex;

    public int loreIndex;

    public OlliNPCState() : base()
    {
        tipIndex = 0;
        loreIndex = 0;
    }
}
