/*
 * An empty serializable NPC state; holds no fields to save.
 */
using System;

[Serializable]
public class NPCState
{
}
