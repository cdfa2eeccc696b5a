/*
 * Reads a charm's description by key when built, after the game data is loaded.
 */
namespace GameDataEditor
{
    public class GDECharmData
    {
        public string Key;
        public string description;

        public GDECharmData(string key)
        {
            Key = key;
            description = GDEDataManager.GetString(key, "description");
        }
    }
}
