/// <summary>
/// Names the heart kinds the game tells apart.
/// </summary>
public enum HeartType
{
    NORMAL,
    ARMOR
}
