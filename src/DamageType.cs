/// <summary>
/// Names the kinds of damage the game tells apart.
/// </summary>
public enum DamageType
{
    PHYSICAL,
    FIRE,
    POISON
}
