using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A creature run by states, which each familiar registers under its own State enum; update runs
/// the current one.
/// </summary>
public class Familiar : Entity
{
    public SpriteAnimation animator;
    public GameObject damager;
    public bool pauseAnimationWhenNotInGameUpdateState;

    protected Dictionary<Enum, FamiliarState> m_states = new Dictionary<Enum, FamiliarState>();
    private FamiliarState m_state;

    public void changeState(Enum p_state)
    {
        m_state = m_states[p_state];
        m_state.enter();
    }

    public virtual void spawn()
    {
    }

    public virtual void despawn()
    {
    }

    public override void update(float p_deltaTime)
    {
        if (m_state != null)
        {
            m_state.update(p_deltaTime);
        }
    }
}
