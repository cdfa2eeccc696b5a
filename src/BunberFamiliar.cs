/*
 * Drives a familiar through a table of states: initialize registers one state object per State
 * value, each given this familiar, and spawn and despawn just switch into the SPAWN or DESPAWN
 * state, leaving the behaviour to those objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class BunberFamiliar : Familiar
{
    public enum State { SPAWN, MOVE_TO_TARGET_POINT, REVEAL_ITEM, DESPAWN }

    public Transform bombSpawnPoint;
    public Transform itemSpawnPoint;

    public List<Bomb> bombs;

    public override void initialize()
    {
        base.initialize();
        // Each initialize call starts with a new, empty bomb list.
        bombs = new List<Bomb>();

        m_states.Add(State.SPAWN, new BunberFamiliarSpawnState(this));
        m_states.Add(State.MOVE_TO_TARGET_POINT, new BunberFamiliarMoveToTargetPointState(this));
        m_states.Add(State.REVEAL_ITEM, new BunberFamiliarRevealItemState(this));
        m_states.Add(State.DESPAWN, new BunberFamiliarDespawnState(this));
    }

    public override void spawn()
    {
        changeState(State.SPAWN);
    }

    public override void despawn()
    {
        changeState(State.DESPAWN);
    }
}
