// SKELETON: the gameplay helper replaces this file with one file per class.
using System;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

public enum EntityType { PICKUP, BOMB }
public class Entity : MonoBehaviour
{
    public Vector2 position { get { return transform.position; } set { transform.position = value; } }
    public bool active;
    public virtual void initialize() { active = true; }
    public virtual void update(float p_deltaTime) { }
    public void destroy() { Destroy(gameObject); }
}
public class HitBox : MonoBehaviour { }
public class Projectile : Entity
{
    public GameObject m_damager;
    public SpriteAnimation m_animator;
    public virtual void OnDidDamage(HitBox p_hitBox) { }
}
public class SpriteAnimation : MonoBehaviour
{
    public string CurrentAnimationName;
    public int CurrentFrame;
    public void Play(string p_name) { }
    public void Play(string p_name, Action p_onComplete) { }
}
public class FamiliarState
{
    protected Familiar m_familiar;
    protected GameController m_gameController;
    public FamiliarState(Familiar p_familiar) { m_familiar = p_familiar; }
    public virtual void enter() { }
    public virtual void update(float p_delta) { }
}
public class Familiar : Entity
{
    protected Dictionary<Enum, FamiliarState> m_states = new Dictionary<Enum, FamiliarState>();
    public SpriteAnimation animator;
    public GameObject damager;
    public bool pauseAnimationWhenNotInGameUpdateState;
    public void changeState(Enum p_state) { }
    public virtual void spawn() { }
    public virtual void despawn() { }
}
public class Zeke : Familiar { public enum State { SPAWN, PUNCH, BURROW, DESPAWN } }
public class BunberFamiliarSpawnState : FamiliarState { public BunberFamiliarSpawnState(Familiar p_familiar) : base(p_familiar) { } }
public class BunberFamiliarMoveToTargetPointState : FamiliarState { public BunberFamiliarMoveToTargetPointState(Familiar p_familiar) : base(p_familiar) { } }
public class BunberFamiliarRevealItemState : FamiliarState { public BunberFamiliarRevealItemState(Familiar p_familiar) : base(p_familiar) { } }
public class BunberFamiliarDespawnState : FamiliarState { public BunberFamiliarDespawnState(Familiar p_familiar) : base(p_familiar) { } }
public class Bomb : Entity { }
public class Room : MonoBehaviour
{
    public float getFloorYPos(int p_floor) { return 0; }
    public T Spawn<T>(EntityType p_type, string p_prefabName, bool p_a, bool p_b) where T : Entity, new() { return null; }
}
public class TreasureRoom : Room { }
public class PickupEntity : Entity
{
    public void setPickupData(GDEPickupData p_data) { }
    public void jump(Vector2 p_velocity, bool p_b) { }
}
public class BusterBlade9001 : MonoBehaviour
{
    public Animator animator;
    public bool slashing;
    public string runAnimation;
    public void spawnSlashEffect() { }
    public void slashEnd() { }
}
