/// <summary>
/// Base of the familiars' states; takes the game controller from the running ApplicationController.
/// </summary>
public class FamiliarState
{
    protected Familiar m_familiar;
    protected GameController m_gameController;

    public FamiliarState(Familiar p_familiar)
    {
        m_familiar = p_familiar;
        m_gameController = ApplicationController.instance.gameController;
    }

    public virtual void enter()
    {
    }

    public virtual void update(float p_delta)
    {
    }
}
