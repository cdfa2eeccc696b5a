/*
 * State that opens the intro cutscene view on entry, then closes it and moves to game start once
 * it reports finished.
 */
using UnityEngine;

public class IntroCCState : CnCState {
    private IntroCCCutscene m_cutscene;

    public IntroCCState() {
    }

    public override void enter() {
        m_cutscene = m_viewController.open<IntroCCCutscene>(ViewDefinition.INTRO_CC_CUTSCENE);
    }

    public override void update(float p_delta) {
        // Polled on each update call; m_cutscene is assigned in enter, so enter must run first.
        if (m_cutscene.finished) {
            m_viewController.close(ViewDefinition.INTRO_CC_CUTSCENE);
            m_stateController.changeState(StateDefinition.GAME_START);
        }
    }
}
