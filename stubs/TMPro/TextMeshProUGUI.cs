// Stand-in for TextMeshPro's UI label: text, the page shown, and a page count taken from the
// <page> tags in the text (no layout, so pages break only at those tags).
using UnityEngine;

namespace TMPro
{
    public class TMP_TextInfo
    {
        public int pageCount;
    }

    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
        public int pageToDisplay = 1;

        public TMP_TextInfo textInfo => new TMP_TextInfo
        {
            pageCount = string.IsNullOrEmpty(text) ? 0 : text.Split("<page>").Length
        };

        public void ForceMeshUpdate()
        {
        }
    }
}
