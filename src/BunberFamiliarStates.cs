using GameDataEditor;
using UnityEngine;

/// <summary>
/// Plays "spawn", then walks off.
/// </summary>
public class BunberFamiliarSpawnState : FamiliarState
{
    public BunberFamiliarSpawnState(Familiar p_familiar) : base(p_familiar) {}

    public override void enter()
    {
        m_familiar.animator.Play("spawn", () => m_familiar.changeState(BunberFamiliar.State.MOVE_TO_TARGET_POINT));
    }
}

/// <summary>
/// Walks straight to a random point on one of the room's floors, then reveals an item there.
/// </summary>
public class BunberFamiliarMoveToTargetPointState : FamiliarState
{
    public const float SPEED = 2;

    public Vector2 targetPoint;

    public BunberFamiliarMoveToTargetPointState(Familiar p_familiar) : base(p_familiar) {}

    public override void enter()
    {
        Room room = m_gameController.currentRoom;
        targetPoint = new Vector2(Random.Range(-1.5f, 1.5f), room.getFloorYPos(Random.Range(0, room.floorHeights.Count)));
        m_familiar.animator.Play("walk");
    }

    public override void update(float p_delta)
    {
        Vector2 toTarget = targetPoint - m_familiar.position;
        if (toTarget.magnitude <= SPEED * p_delta)
        {
            m_familiar.position = targetPoint;
            m_familiar.changeState(BunberFamiliar.State.REVEAL_ITEM);
        }
        else
        {
            m_familiar.position += toTarget.normalized * SPEED * p_delta;
        }
    }
}

/// <summary>
/// Drops a bomb and plays "reveal"; when it ends, leaves a soul for the player and walks on.
/// </summary>
public class BunberFamiliarRevealItemState : FamiliarState
{
    private BunberFamiliar m_bunber;

    public BunberFamiliarRevealItemState(Familiar p_familiar) : base(p_familiar)
    {
        m_bunber = (BunberFamiliar)p_familiar;
    }

    public override void enter()
    {
        Bomb bomb = m_gameController.currentRoom.Spawn<Bomb>(EntityType.BOMB, "Bomb", true, true);
        bomb.position = m_bunber.bombSpawnPoint.position;
        m_bunber.bombs.Add(bomb);
        m_bunber.animator.Play("reveal", revealItem);
    }

    private void revealItem()
    {
        PickupEntity soul = m_gameController.currentRoom.Spawn<PickupEntity>(EntityType.PICKUP, "SoulMediumPhysicsBody", true, true);
        soul.position = m_bunber.itemSpawnPoint.position;
        soul.setPickupData(new GDEPickupData(GDEItemKeys.Pickup_mediumSoul));
        m_bunber.changeState(BunberFamiliar.State.MOVE_TO_TARGET_POINT);
    }
}

/// <summary>
/// Destroys the bombs not yet exploded, then Bunber.
/// </summary>
public class BunberFamiliarDespawnState : FamiliarState
{
    private BunberFamiliar m_bunber;

    public BunberFamiliarDespawnState(Familiar p_familiar) : base(p_familiar)
    {
        m_bunber = (BunberFamiliar)p_familiar;
    }

    public override void enter()
    {
        foreach (Bomb bomb in m_bunber.bombs)
        {
            // An exploded bomb is already destroyed.
            if (bomb != null)
            {
                bomb.destroy();
            }
        }
        m_bunber.destroy();
    }
}
