/*
 * Wraps an achievements key from the game data; nothing else is read.
 */
namespace GameDataEditor
{
    public class GDEAchievementsData
    {
        public string Key;

        public GDEAchievementsData(string key)
        {
            Key = key;
        }
    }
}
