using UnityEngine;

/// <summary>
/// An entity that can hurt through its damager; OnDidDamage is told when it has.
/// </summary>
public class Projectile : Entity
{
    public GameObject m_damager;
    public SpriteAnimation m_animator;

    public virtual void OnDidDamage(HitBox p_hitBox)
    {
    }
}
