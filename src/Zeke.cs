/// <summary>
/// A Familiar that, after the base initialization, adds four states built around itself under its
/// State values; spawn and despawn only change to the SPAWN and DESPAWN states.
/// </summary>
public class Zeke : Familiar
{
    public enum State { SPAWN, PUNCH, BURROW, DESPAWN }

    public override void initialize()
    {
        base.initialize();
        m_states.Add(State.SPAWN, new ZekeSpawnState(this));
        m_states.Add(State.PUNCH, new ZekePunchState(this));
        m_states.Add(State.BURROW, new ZekeBurrowState(this));
        m_states.Add(State.DESPAWN, new ZekeDespawnState(this));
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
