/*
 * Drives a familiar through a cycle of states. Spawn keeps it hidden and, outside treasure rooms,
 * moves on to punch. Punch waits, plays an animation that throws out pickups and briefly enables
 * the damager, then hands over to burrow, which waits, plays a burrow animation, hides the
 * animator and returns to punch. Despawn destroys it at once if already burrowed, otherwise after
 * the burrow animation. A hidden animator is what marks the familiar as burrowed.
 */
using UnityEngine;
using DG.Tweening;
using GameDataEditor;

public class ZekeState : FamiliarState
{
    public Zeke zeke;

    public ZekeState(Familiar p_familiar) : base(p_familiar)
    {
        // The as cast yields null if the familiar is not a Zeke, and every state method then fails
        // when it uses zeke.
        zeke = p_familiar as Zeke;
    }
}

public class ZekeSpawnState : ZekeState
{
    public ZekeSpawnState(Familiar p_familiar) : base(p_familiar) {}

    public override void enter()
    {
        zeke.pauseAnimationWhenNotInGameUpdateState = false;
        zeke.damager.active = false;
        TalvenorUtils.setActive(zeke.animator, false);

        // In a treasure room no state change happens here, so the familiar stays hidden with its
        // damager off.
        if( m_gameController.currentRoom is TreasureRoom == false )
        {
            zeke.changeState(Zeke.State.PUNCH);
        }
    }
}

public class ZekePunchState : ZekeState
{
    public const float MIN_WAIT_TIME = 4;
    public const float MAX_WAIT_TIME = 6;
    public const int MIN_ITEM_COUNT = 10;
    public const int MAX_ITEM_COUNT = 20;
    public const int TIMES_BEFORE_SPAWN_HEARTS = 4;
    public string [] pickupMap = new string[]
    {
        GDEItemKeys.Pickup_ectoplasm,
        GDEItemKeys.Pickup_mediumSoul,
        GDEItemKeys.Pickup_largeSoul,
        GDEItemKeys.Pickup_soulHeart
    };

    public float waitDuration;
    public float waitTimer;
    public int itemCount;
    public bool canSpawnSoulHeart;
    public bool canSpawnPhantomToken;
    public int timesInState;

    string[] itemPool = new string[]
    {
        "EctoplasmPhysicsBody",
        "SoulMediumPhysicsBody",
        "SoulLargePhysicsBody",
        "SoulHeartPhysicsBody"
    };

    bool spawnedItems;
    public ZekePunchState(Familiar p_familiar) : base(p_familiar) {}

    public override void enter()
    {
        zeke.pauseAnimationWhenNotInGameUpdateState = true;
        SetToRandomLocation();
        waitDuration = Random.Range(MIN_WAIT_TIME, MAX_WAIT_TIME);
        waitTimer = 0;
        // The int overload of Random.Range excludes its maximum, so 10 to 19 items are thrown; the
        // wait above uses the float overload, giving 4 to 6 seconds.
        itemCount = Random.Range(MIN_ITEM_COUNT, MAX_ITEM_COUNT);
        spawnedItems = false;

        // About one punch in ten gets a phantom token, and only while the maltose machine is
        // enabled.
        canSpawnPhantomToken = m_gameController.gameState.maltoseMachineEnabled && Random.value > 0.9f;

        // While the same state object is reused, the counter carries over between entries, so
        // every fourth entry allows a soul heart; the flag permits one but does not guarantee it.
        timesInState ++;
        canSpawnSoulHeart = timesInState >= TIMES_BEFORE_SPAWN_HEARTS;
        if(canSpawnSoulHeart)
        {
            timesInState = 0;
        }
    }

    private void SetToRandomLocation()
    {
        // The floor index is 0, 1 or 2, since the int Random.Range excludes 3.
        zeke.position = new Vector2(Random.Range(-1.5f, 1.5f), m_gameController.currentRoom.getFloorYPos(Random.Range(0, 3)));
    }

    public override void update(float p_delta)
    {
        // Wait a bit
        if(waitTimer < waitDuration)
        {
            waitTimer += p_delta;
            // Punch starts on the update where the wait runs out; the frame checks below only run
            // on later updates.
            if(waitTimer >= waitDuration)
            {
                Punch();
            }
        }
        // Spawn items
        else if(!spawnedItems && zeke.animator.CurrentFrame == 39)
        {
            spawnedItems = true;
            TalvenorUtils.setActive(zeke.damager, true);
            SpreadItems();
        }
        // Disable damager
        else if(zeke.animator.CurrentFrame == 47)
        {
            TalvenorUtils.setActive(zeke.damager, false);
        }
    }

    private void SpreadItems()
    {
        // Spread items slightly around Zeke
        Vector2 basePosition = zeke.position + Vector2.up * 0.25f;
        for(int i = 0; i < itemCount; i ++)
        {
            int itemIndex;
            string pickupKey;
            GDEPickupData pickupData;
            string prefabName;
            if(canSpawnPhantomToken && i == 0)
            {
                prefabName = "PhantomTokenPhysicsBody";
                pickupData = new GDEPickupData(GDEItemKeys.Pickup_phantomToken);
                canSpawnPhantomToken = false;
            }
            else
            {
                if(canSpawnSoulHeart)
                {
                    itemIndex = Random.Range(0, itemPool.Length);
                }
                else
                {
                    // Without the allowance, the range leaves out the last entry, the soul heart.
                    itemIndex = Random.Range(0, itemPool.Length - 1);
                }
                if(itemIndex >= itemPool.Length - 1)
                {
                    // Drawing the soul heart clears the flag, so at most one is thrown per spread.
                    canSpawnSoulHeart = false;
                }
                // pickupMap and itemPool are parallel arrays, so one index picks both the data key
                // and the matching prefab.
                pickupKey = pickupMap[itemIndex];
                pickupData = new GDEPickupData(pickupKey);
                prefabName = itemPool[itemIndex];
            }

            PickupEntity pickupEntity = m_gameController.currentRoom.Spawn<PickupEntity>(EntityType.PICKUP, prefabName, true, true);
            // For example, a base x of 1.9 plus an offset of 0.2 gives 2.1, which is clamped to 2.
            pickupEntity.position = new Vector2(Mathf.Clamp(basePosition.x + Random.Range(-0.25f, 0.25f), -2f, 2f), basePosition.y);
            pickupEntity.setPickupData(pickupData);
            // The item sits at the same height as basePosition, so the normalized direction is
            // (1,0) or (-1,0), and setting y to 3 gives a mostly upward jump such as (1,3); a zero
            // offset gives (0,3).
            Vector2 direction = (pickupEntity.position - basePosition).normalized;
            direction.y = 3f;
            pickupEntity.jump(direction, false);
        }
    }
    
    private void Punch()
    {
        // Play punch animation
        TalvenorUtils.setActive(zeke.animator, true);
        zeke.animator.Play("punch", OnPunchComplete);
    }

    private void OnPunchComplete()
    {
        zeke.animator.Play("idle");
        zeke.changeState(Zeke.State.BURROW);
    }
}

public class ZekeBurrowState : ZekeState
{
    public const float MIN_WAIT_TIME = 1;
    public const float MAX_WAIT_TIME = 3;

    public float waitDuration;
    public float waitTimer;

    public ZekeBurrowState(Familiar p_familiar) : base(p_familiar) {}

    public override void enter()
    {
        zeke.pauseAnimationWhenNotInGameUpdateState = true;
        zeke.animator.Play("idle");
        waitDuration = Random.Range(MIN_WAIT_TIME, MAX_WAIT_TIME);
        waitTimer = 0;
    }

    public override void update(float p_delta)
    {
        // Wait a bit
        if(waitTimer < waitDuration)
        {
            waitTimer += p_delta;
            if(waitTimer >= waitDuration)
            {
                Burrow();
            }
        }
    }

    public void Burrow()
    {
        zeke.animator.Play("burrow", OnBurrowComplete);
    }

    public void OnBurrowComplete()
    {
        // Hiding the animator is what ZekeDespawnState checks to tell that the familiar is
        // burrowed.
        TalvenorUtils.setActive(zeke.animator, false);
        zeke.changeState(Zeke.State.PUNCH);
    }
}

public class ZekeDespawnState : ZekeState
{
    public ZekeDespawnState(Familiar p_familiar) : base(p_familiar) {}

    public override void enter()
    {
        zeke.pauseAnimationWhenNotInGameUpdateState = false;
        // If Zeke is burrowed, destroy.
        if(!TalvenorUtils.isActive(zeke.animator))
        {
            zeke.destroy();
        }
        // If Zeke is not burrowed, burrow and then destroy
        else
        {
            zeke.animator.Play("burrow", OnBurrowComplete);
        }
    }

    public void OnBurrowComplete()
    {
        zeke.destroy();
    }
}
