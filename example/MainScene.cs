// The main scene, built in code: the objects the scene holds, with the fields the game's
// classes read. The example and the tests start the game from it.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class MainScene
{
    /// <summary>A new object holding a T, below p_parent when one is given; a T that is its transform is not added twice.</summary>
    public static T Make<T>(string p_name, Component p_parent = null) where T : Component, new()
    {
        GameObject go = new GameObject(p_name);
        go.transform.SetParent(p_parent?.transform);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    /// <summary>The main scene's objects, wired as the scene holds them; the first frame starts the game.</summary>
    public static ApplicationController Build()
    {
        ApplicationController app = new GameObject("Application").AddComponent<ApplicationController>();
        app.gameController = Make<GameController>("Game", app);
        app.effectsController = Make<EffectsController>("Effects", app);
        app.effectsController.m_shakeRect = TalvenorUtils.getRect(app.effectsController);
        app.effectsController.m_frontFade = Make<Image>("Front fade", app.effectsController);
        app.transitionController = Make<TransitionController>("Transition", app);
        app.transitionController.m_iris = TalvenorUtils.getRect(Make<Image>("Iris", app.transitionController));
        app.viewController = Make<ViewController>("Views", app);

        IntroCCCutscene intro = Make<IntroCCCutscene>("Intro CC", app.viewController);
        intro.definition = ViewDefinition.INTRO_CC_CUTSCENE;
        intro.cutscene = Make<Cutscene>("Cutscene", intro);
        CutsceneDisplay display = Make<CutsceneDisplay>("Scene 0", intro.cutscene);
        display.gameObject.AddComponent<CanvasGroup>();
        display.m_assets = new List<GameObject>();
        intro.cutscene.m_displays = new List<CutsceneDisplay> { display };
        intro.cutscene.m_dialogueLabel = Make<TextMeshProUGUI>("Dialogue", intro.cutscene);
        intro.m_overlay = Make<CanvasGroup>("Overlay", intro);
        intro.m_skipButton = Make<Button>("Skip", intro);
        intro.nextButton = Make<Button>("Next", intro);
        intro.nextArrow = Make<Animator>("Next arrow", intro);

        GameProgressPopup popup = Make<GameProgressPopup>("Progress popup", app.viewController);
        popup.definition = ViewDefinition.LOAD_PROGRESS_POPUP;
        popup.m_continueButton = Make<Button>("Continue", popup);
        popup.m_newGameButton = Make<Button>("New game", popup);

        return app;
    }
}
