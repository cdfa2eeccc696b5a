/*
 * Opens the progress popup and reacts to its two events: loading a saved game state or resetting
 * to a fresh one. A loaded state picks one of three coroutine transitions, run on the game
 * controller, and each changes state only after its fade or close animation's wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadGameProgress : CnCState {

    // Widgets
    private GameProgressPopup popup;


    public LoadGameProgress() { }

    public override void enter() {
        popup = m_viewController.open<GameProgressPopup>(ViewDefinition.LOAD_PROGRESS_POPUP);
        popup.LoadProgress += OnLoadProgress;
        popup.ResetProgress += OnResetProgress;
    }

    private void OnLoadProgress() {
        GameState savedState = m_dataController.GetGameProgress();

        // With no saved progress, loading falls back to the same path as a reset.
        if(savedState == null) {
            OnResetProgress();
            return;
        }

        m_gameController.gameState = savedState;

        // Branch order matters: a dead state goes to continue even if the complete-screen flag is
        // also set, and the revive flag is set before that transition starts.
        if(m_gameController.gameState.dead) {
            m_gameController.gameState.playerRevivedUsingAds = true;
            m_gameController.StartCoroutine(TransitionToGameContinue());
        }
        else if(m_gameController.gameState.showCompleteScreen) {
            m_gameController.StartCoroutine(TransitionToGameComplete());
        }
        else {
            m_gameController.StartCoroutine(TransitionToGame());
        }
    }

    private void OnResetProgress() {
        m_gameController.ResetGameState();
        m_stateController.changeState(StateDefinition.FLASHLIGHT_SELECT);
    }


    private IEnumerator TransitionToGame() {
        // The same duration drives the animation and the wait, so the state changes as the close
        // animation ends.
        float transitionDuration = 0.5f;
        m_transitionController.animateCloseOnUIElement(Vector2.zero, transitionDuration, 0f);
        yield return new WaitForSeconds(transitionDuration);
        m_stateController.changeState(StateDefinition.GAME_START);
    }

    private IEnumerator TransitionToGameContinue() {
        m_effectsController.ScreenFadeFront(Color.black, 1f, 0.5f);
        yield return new WaitForSeconds(0.5f);
        m_effectsController.ScreenFadeFront(Color.black, 0, 0.5f);
        m_stateController.changeState(StateDefinition.GAME_CONTINUE);
    }

    private IEnumerator TransitionToGameComplete() {
        m_effectsController.ScreenFadeFront(Color.black, 1f, 0.5f);
        yield return new WaitForSeconds(0.5f);
        m_effectsController.ScreenFadeFront(Color.black, 0, 0.5f);
        m_stateController.changeState(StateDefinition.GAME_COMPLETE);
    }
}
