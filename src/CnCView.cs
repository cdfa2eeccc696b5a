using UnityEngine;

/// <summary>
/// A full screen view that the ViewController opens and closes by its definition.
/// </summary>
public class CnCView : ViewComponent
{
    public ViewDefinition definition;

    protected bool m_iPhoneX;
    protected EffectsController m_effectsController;

    public virtual void initialize(ApplicationController p_controller)
    {
        m_effectsController = p_controller.effectsController;
        // Screens taller than 2:1 have the notch and need the shifted layout.
        m_iPhoneX = (float)Screen.height / Screen.width > 2f;
        initialize();
    }

    public virtual void open()
    {
    }

    public virtual void close()
    {
        TalvenorUtils.setActive(this, false);
    }
}
