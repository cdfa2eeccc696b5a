/*
 * Shows one heart as a sprite taken from a per-type list, where index 0 is the empty heart and
 * each incrementHeart call moves one step further along the list; initialize must run first to set
 * the type and find the Image.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeartView : MonoBehaviour
{
    public List<Sprite> normalHearts;
    public List<Sprite> armorHearts;

    [HideInInspector]
    public HeartType m_heartType;
    private int heartIndex;
    private Image m_image;
    private RectTransform m_rect;

    public RectTransform rect
    {
        get
        {
            return m_rect;
        }
    }

    public void initialize(HeartType p_type)
    {
        m_heartType = p_type;

        m_image = GetComponentInChildren<Image>();
        m_rect = m_image.GetComponent<RectTransform>();
        setAsEmptyHeart();
    }

    public void setAsEmptyHeart()
    {
        heartIndex = 0;
        if (m_heartType == HeartType.NORMAL)
        {
            m_image.sprite = normalHearts[0];
        }
        else if (m_heartType == HeartType.ARMOR)
        {
            m_image.sprite = armorHearts[0];
        }
    }

    public void incrementHeart()
    {
        // heartIndex must stay below the list's count or the indexer throws; a type other than
        // NORMAL or ARMOR still advances the index without changing the sprite.
        heartIndex++;
        if (m_heartType == HeartType.NORMAL)
        {
            m_image.sprite = normalHearts[heartIndex];
        }
        else if (m_heartType == HeartType.ARMOR)
        {
            m_image.sprite = armorHearts[heartIndex];
        }
    }
}
