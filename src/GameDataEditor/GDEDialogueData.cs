/*
 * Reads a dialogue's paragraphs by key; Cutscene types them one at a time, in list order.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDEDialogueData
    {
        public string Key;
        public List<string> paragraphs;

        public GDEDialogueData(string key)
        {
            Key = key;
            paragraphs = GDEDataManager.GetStringList(key, "paragraphs");
        }
    }
}
