using UnityEngine;

/// <summary>
/// Base of every piece of UI; initialize takes the controllers from the running
/// ApplicationController.
/// </summary>
public class ViewComponent : MonoBehaviour
{
    protected ViewController m_viewController;
    protected DataController m_dataController;

    public RectTransform rect;

    public virtual void initialize()
    {
        m_viewController = ApplicationController.instance.viewController;
        m_dataController = ApplicationController.instance.dataController;
        rect = TalvenorUtils.getRect(this);
    }
}
