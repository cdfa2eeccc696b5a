/*
 * Shows a charm's details in a popup and cycles its description through TextMeshPro pages, one
 * page every two seconds, wrapping back to the first. setCharm restarts at page 1, and initialize
 * must run first or the zero delay would advance a page every frame.
 */
using UnityEngine;
using TMPro;
using GameDataEditor;

public class CharmQuickViewPopup : ViewComponent
{
    public CharmView m_charmView;
    public RectTransform m_arrowPointer;

    protected GDECharmData m_charmData;
    protected float m_pageDelay;
    protected float m_pageTimer;
    protected int m_currentPage;

    /*================================================================================================*/
    public override void initialize()
    {
        base.initialize();
        m_charmView.initialize();
        m_pageDelay = 2.0f;
    }

    /*================================================================================================*/
    public virtual void setCharm(GDECharmData p_charmData)
    {
        m_charmData = p_charmData;
        m_charmView.setCharm(m_charmData);
        m_currentPage = 1;
        m_pageTimer = 0.0f;
        m_charmView.m_descriptionLabel.pageToDisplay = m_currentPage;
    }

    /*================================================================================================*/
    void Update()
    {
        m_pageTimer += Time.deltaTime;
        if(m_pageTimer >= m_pageDelay)
        {
            m_pageTimer = 0.0f;
            m_currentPage++;
            // Pages are 1-based, so with 3 pages the counter reaching 4 resets to 1.
            if(m_currentPage >= m_charmView.m_descriptionLabel.textInfo.pageCount+1)
            {
                m_currentPage = 1;
            }
            m_charmView.m_descriptionLabel.pageToDisplay = m_currentPage;
            // Rebuilds the label's mesh right away so the newly chosen page is shown.
            m_charmView.m_descriptionLabel.ForceMeshUpdate();
        }
    }

    /*================================================================================================*/
    public virtual void setPointerPosition(float p_x)
    {
        // Only the world-space x changes, so the arrow slides sideways while keeping its height
        // and depth.
        m_arrowPointer.position = new Vector3(p_x, m_arrowPointer.position.y, m_arrowPointer.position.z);
    }
}
