/*
 * Reads a daily challenge's description by key when built; DailyChallengeState builds one per
 * getDescription call.
 */
namespace GameDataEditor
{
    public class GDEDailyChallengeData
    {
        public string Key;
        public string description;

        public GDEDailyChallengeData(string key)
        {
            Key = key;
            description = GDEDataManager.GetString(key, "description");
        }
    }
}
