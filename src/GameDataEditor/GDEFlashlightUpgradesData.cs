/*
 * Wraps a flashlight upgrade key; no fields are read from the data.
 */
namespace GameDataEditor
{
    public class GDEFlashlightUpgradesData
    {
        public string Key;

        public GDEFlashlightUpgradesData(string key)
        {
            Key = key;
        }
    }
}
