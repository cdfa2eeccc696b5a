/*
 * Wraps a pickup key; PickupEntity keeps it as its pickup data.
 */
namespace GameDataEditor
{
    public class GDEPickupData
    {
        public string Key;

        public GDEPickupData(string key)
        {
            Key = key;
        }
    }
}
