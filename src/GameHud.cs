/*
 * A CnCView whose one action activates the star notification object.
 */
using UnityEngine;

public class GameHud : CnCView
{
    public GameObject m_starNotification;

    public void turnOnStarNotification()
    {
        TalvenorUtils.setActive(m_starNotification, true);
    }
}
