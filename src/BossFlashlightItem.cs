/*
 * Holds a per-id counter that raises a drop chance: counter 0 gives 0.05 and counter 3 gives 0.2.
 */
using System;

[Serializable]
public class BossFlashlightItem
{
    public string id;
    public int counter;

    public BossFlashlightItem()
    {

    }

    public virtual float GetDropPercentage()
    {
        return 0.05f + 0.05f * counter;
    }
}
