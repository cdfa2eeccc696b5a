/// <summary>
/// Base of the game states; takes the controllers from the running ApplicationController.
/// </summary>
public class CnCState
{
    protected ViewController m_viewController;
    protected StateController m_stateController;
    protected DataController m_dataController;
    protected GameController m_gameController;
    protected TransitionController m_transitionController;
    protected EffectsController m_effectsController;

    /// <summary>
    /// Reads the controllers once, when built, so a state must be built after
    /// ApplicationController.instance is set and its dataController and stateController exist.
    /// </summary>
    public CnCState()
    {
        ApplicationController app = ApplicationController.instance;
        m_viewController = app.viewController;
        m_stateController = app.stateController;
        m_dataController = app.dataController;
        m_gameController = app.gameController;
        m_transitionController = app.transitionController;
        m_effectsController = app.effectsController;
    }

    /// <summary>
    /// Hooks for subclasses: enter on becoming the current state, and update with the elapsed
    /// seconds; both base versions do nothing.
    /// </summary>
    public virtual void enter()
    {
    }

    public virtual void update(float p_delta)
    {
    }
}
