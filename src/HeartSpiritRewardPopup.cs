/*
 * Shows a heart spirit reward, queues the amount as pending, explains progress toward an extra
 * heart, then saves.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class HeartSpiritRewardPopup : ViewComponent {
    public TextMeshProUGUI m_heartSpiritTitle;
    public TextMeshProUGUI m_heartSpiritDescription;

    public void setHeartSpiritIncrease(int p_increase){
        // add to the heartSpiritsToBeAdded
        m_dataController.playerData.heartData.heartSpiritsToBeAdded += p_increase;
        m_heartSpiritTitle.text = string.Format("+{0} HEART SPIRITS", p_increase);

        int heartThreshold = 3;
        // Uses current spirits plus this reward, not the pending count; e.g. 1 + 1 = 2 gives "2 of
        // 3", one more needed.
        int heartTotal = m_dataController.playerData.heartData.heartSpirits + p_increase;
        // From 3 upward, the text announces the permanent increase instead.
        if(heartTotal >= heartThreshold)
            m_heartSpiritDescription.text = string.Format("You've collected <color=white>{0} Heart Spirits</color>! Your heart total will be <color=white>permenently increased!</color>", heartTotal);
        else
            m_heartSpiritDescription.text = string.Format("You've collected <color=white>{0} of {1} Heart Spirits</color>! Collect <color=white>{2} more</color> to gain an extra heart.", heartTotal, heartThreshold, heartThreshold - heartTotal);
        
        m_dataController.Save();
    }
}
