/*
 * Reads a level's flashlightReward string by key when built; GDEDataManager.Init must already have
 * loaded the data.
 */
namespace GameDataEditor
{
    public class GDELevelProgressionData
    {
        public string Key;
        public string flashlightReward;

        public GDELevelProgressionData(string key)
        {
            Key = key;
            flashlightReward = GDEDataManager.GetString(key, "flashlightReward");
        }
    }
}
