/*
 * Shows a charm's description, read from the game data, in its label.
 */
using GameDataEditor;
using TMPro;

public class CharmView : ViewComponent
{
    public TextMeshProUGUI m_descriptionLabel;

    public void setCharm(GDECharmData p_charmData)
    {
        m_descriptionLabel.text = p_charmData.description;
    }
}
