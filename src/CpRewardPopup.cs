/*
 * Shows a charm point reward and adds the amount to the player's stored total.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class CpRewardPopup : ViewComponent {
    public TextMeshProUGUI m_cpTitleLabel;

    public void setCpIncrease(int p_increase){
        m_cpTitleLabel.text = string.Format("+{0} CHARM POINTS", p_increase);

        m_dataController.playerData.charmData.cp += p_increase;

        // Persists the new total.
        m_dataController.Save();
        
    }
}
