using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One page of the journal. It is shown and hidden through its CanvasGroup, so it stays active and
/// the journal always finds it; its picture loads in the background when it opens.
/// </summary>
public class JournalPage : MonoBehaviour
{
    public CanvasGroup m_canvasGroup;
    public Image m_picture;
    public string m_picturePath;

    private ResourceRequest m_request;

    public bool IsLoading
    {
        get { return m_request != null && !m_request.isDone; }
    }

    public void OpenPage()
    {
        m_canvasGroup.alpha = 1;
        m_canvasGroup.blocksRaycasts = true;
        m_request = Resources.LoadAsync<Sprite>(m_picturePath);
    }

    public void ClosePage()
    {
        m_canvasGroup.alpha = 0;
        m_canvasGroup.blocksRaycasts = false;
    }

    void Update()
    {
        if (m_request != null && m_request.isDone)
        {
            m_picture.sprite = m_request.asset as Sprite;
            m_request = null;
        }
    }
}
