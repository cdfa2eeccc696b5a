/// <summary>
/// A bomb left in a room; it explodes, destroying itself, when its fuse runs out.
/// </summary>
public class Bomb : Entity
{
    public float fuse = 3;

    public override void update(float p_deltaTime)
    {
        fuse -= p_deltaTime;
        if (fuse <= 0)
        {
            destroy();
        }
    }
}
