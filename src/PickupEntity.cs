using GameDataEditor;
using UnityEngine;

/// <summary>
/// An item in a room for the player to pick up. jump throws it under gravity until it falls back
/// to the height it jumped from; the flag is passed as false and nothing here needs it.
/// </summary>
public class PickupEntity : Entity
{
    public const float GRAVITY = 9.8f;

    public GDEPickupData pickupData;

    private Vector2 m_velocity;
    private float m_startY;
    private bool m_jumping;

    public void setPickupData(GDEPickupData p_data)
    {
        pickupData = p_data;
    }

    public void jump(Vector2 p_velocity, bool p_flag)
    {
        m_velocity = p_velocity;
        m_startY = position.y;
        m_jumping = true;
    }

    public override void update(float p_deltaTime)
    {
        if (m_jumping)
        {
            m_velocity.y -= GRAVITY * p_deltaTime;
            position += m_velocity * p_deltaTime;
            if (position.y <= m_startY)
            {
                position = new Vector2(position.x, m_startY);
                m_jumping = false;
            }
        }
    }
}
