using System.Collections.Generic;

/// <summary>
/// Keeps the registered states and runs the current one. A definition with no registered state is
/// still recorded as current, and then nothing runs.
/// </summary>
public class StateController
{
    public StateDefinition currentState;

    private Dictionary<StateDefinition, CnCState> m_states = new Dictionary<StateDefinition, CnCState>();
    private CnCState m_state;

    public void registerState(StateDefinition p_definition, CnCState p_state)
    {
        m_states[p_definition] = p_state;
    }

    public void changeState(StateDefinition p_definition)
    {
        currentState = p_definition;
        m_states.TryGetValue(p_definition, out m_state);
        if (m_state != null)
        {
            m_state.enter();
        }
    }

    public void update(float p_delta)
    {
        if (m_state != null)
        {
            m_state.update(p_delta);
        }
    }
}
