/// <summary>
/// A Room that adds nothing of its own.
/// </summary>
public class TreasureRoom : Room
{
}
