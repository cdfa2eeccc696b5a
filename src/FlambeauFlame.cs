/*
 * Plays a spawn animation with the damager off, then each frame either explodes on a raycast hit
 * or moves and sways sideways around a fixed x. shoot sets speed, direction and sway and restarts
 * the sway clock; explode stops the flame and destroys it after burnout.
 */
using UnityEngine;

public class FlambeauFlame : Projectile
{
    public LayerMask m_collisionLayer;

    private float m_speed;
    private Vector2 m_direction;
    private float m_oscillateDir;
    private float m_initialOscillateDir;

    private float m_delta;

    private bool m_isSpawning = false;
    private float m_originX;

    public override void initialize()
    {
        base.initialize();

        m_isSpawning = true;
        m_originX = position.x;
        TalvenorUtils.setActive(m_damager, false);
        m_animator.Play("spawn", () =>
        {
            m_isSpawning = false;
            m_animator.Play("idle");
            TalvenorUtils.setActive(m_damager, true);
        });
    }

    public override void update(float p_deltaTime)
    {
        if (active && !m_isSpawning)
        {
            // The ray covers half of this frame's travel.
            RaycastHit2D hit = Physics2D.Raycast(position, m_direction, m_speed * 0.5f * p_deltaTime, m_collisionLayer);
            if (hit.transform != null && hit.transform != transform)
            {
                explode();
            }
            else
            {
                m_delta += p_deltaTime;
                // Sway amplitude is half the initial value: 2 gives offsets from -1 to 1,
                // repeating every 2π seconds.
                m_oscillateDir = Mathf.Sin(m_delta) * 0.5f * m_initialOscillateDir;

                position += m_direction * m_speed * p_deltaTime;
                // Overwriting x from the origin cancels any x part of m_direction, so only y
                // motion builds up.
                position = new Vector2(m_originX + m_oscillateDir, position.y);
            }
        }
    }

    public override void OnDidDamage(HitBox p_hitBox)
    {
        explode();
    }

    public void explode()
    {
        m_speed = 0;
        active = false;
        TalvenorUtils.setActive(m_damager, false);
        m_animator.Play("burnout", destroy);
    }

    public void shoot(float p_speed, Vector2 p_direction, float p_intialOscillateDir)
    {
        AudioController.Play("FireSpirit-SpawnSparks");
        m_speed = p_speed;
        m_direction = p_direction;
        m_initialOscillateDir = p_intialOscillateDir;

        // Centers the sway on the firing position.
        m_originX = position.x;
        m_delta = 0;
    }
}
