using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The start, through the main scene as the example builds it.</summary>
public class StartTests : Scene
{
    /// <summary>
    /// The save file is written before the scene is built, so the start finds it.
    /// </summary>
    static ApplicationController Start(GameState p_progress = null)
    {
        if (p_progress != null)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "progress.json"), JsonUtility.ToJson(p_progress));
        }
        ApplicationController app = MainScene.Build();
        // A zero-length step runs the first frame with no time passing.
        EngineLoop.Step(0f);
        return app;
    }

    static void Tap(ApplicationController p_app, string p_name)
    {
        // Single throws unless exactly one button has this name.
        p_app.GetComponentsInChildren<Button>().Single(b => b.name == p_name).onClick.Invoke();
    }

    [Fact]
    public void WithoutProgressTheIntroIsTypedAndNextLeadsToGameStart()
    {
        ApplicationController app = Start();
        IntroCCCutscene intro = app.viewController.getView<IntroCCCutscene>(ViewDefinition.INTRO_CC_CUTSCENE);
        Assert.Equal(StateDefinition.INTRO_CC, app.stateController.currentState);

        Run(3f);
        string typed = intro.cutscene.m_dialogueLabel.text;
        Run(3f);
        Assert.NotEmpty(typed);
        // Typing only appends: the text at 3 s is a prefix of the text at 6 s.
        Assert.StartsWith(typed, intro.cutscene.m_dialogueLabel.text);

        // 2000 steps cap the intro at 250 s.
        for (int frame = 0; frame < 2000 && app.stateController.currentState == StateDefinition.INTRO_CC; frame++)
        {
            if (TalvenorUtils.isActive(intro.nextArrow)) Tap(app, "Next");
            EngineLoop.Step(0.125f);
        }
        Assert.Equal(StateDefinition.GAME_START, app.stateController.currentState);
        Assert.False(intro.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(true, false, StateDefinition.GAME_CONTINUE)]
    [InlineData(false, true, StateDefinition.GAME_COMPLETE)]
    [InlineData(false, false, StateDefinition.GAME_START)]
    public void ContinueRoutesTheSavedRunByItsFlags(bool p_dead, bool p_complete, StateDefinition p_expected)
    {
        ApplicationController app = Start(new GameState { dead = p_dead, showCompleteScreen = p_complete });
        Assert.Equal(StateDefinition.LOAD_GAME_PROGRESS, app.stateController.currentState);

        Tap(app, "Continue");
        Run(0.375f);
        // The state changes between 0.375 s and 0.875 s after Continue, and no button is left.
        Assert.Equal(StateDefinition.LOAD_GAME_PROGRESS, app.stateController.currentState);
        Run(0.5f);
        Assert.Equal(p_expected, app.stateController.currentState);
        // A run saved as dead comes back flagged as revived using ads.
        Assert.Equal(p_dead, app.gameController.gameState.playerRevivedUsingAds);
        Assert.Empty(app.GetComponentsInChildren<Button>());
    }

    [Theory]
    [InlineData("New game", false)]
    [InlineData("Continue", true)]
    public void NewGameOrAVanishedSaveGoesToFlashlightSelectWithAFreshRun(string p_button, bool p_deleteSave)
    {
        ApplicationController app = Start(new GameState { dead = true });
        app.gameController.gameState.maltoseMachineEnabled = true;
        // The save is deleted after the start, so Continue still shows but finds nothing and
        // starts fresh.
        if (p_deleteSave) File.Delete(Path.Combine(Application.persistentDataPath, "progress.json"));

        Tap(app, p_button);
        Assert.Equal(StateDefinition.FLASHLIGHT_SELECT, app.stateController.currentState);
        Assert.False(app.gameController.gameState.maltoseMachineEnabled);
        Assert.False(app.gameController.gameState.dead);
    }

    [Fact]
    public void RewardPopupsChangeTheSavedPlayerData()
    {
        ApplicationController app = Start();
        CpRewardPopup cpPopup = Make<CpRewardPopup>("CP reward", app.viewController);
        cpPopup.m_cpTitleLabel = Make<TMPro.TextMeshProUGUI>("Title", cpPopup);
        HeartSpiritRewardPopup heartPopup = Make<HeartSpiritRewardPopup>("Heart reward", app.viewController);
        heartPopup.m_heartSpiritTitle = Make<TMPro.TextMeshProUGUI>("Title", heartPopup);
        heartPopup.m_heartSpiritDescription = Make<TMPro.TextMeshProUGUI>("Description", heartPopup);
        cpPopup.initialize();
        heartPopup.initialize();
        app.dataController.playerData.heartData.heartSpirits = 1;

        cpPopup.setCpIncrease(5);
        // Two increases of 5 save 10 CP, and the title shows only the last increase.
        cpPopup.setCpIncrease(5);
        heartPopup.setHeartSpiritIncrease(1);
        Assert.Equal("+5 CHARM POINTS", cpPopup.m_cpTitleLabel.text);
        // 1 held plus 1 added shows "2 of 3".
        Assert.Contains("2 of 3 Heart Spirits", heartPopup.m_heartSpiritDescription.text);
        heartPopup.setHeartSpiritIncrease(2);
        Assert.Contains("permenently increased", heartPopup.m_heartSpiritDescription.text);

        PlayerData saved = new DataController().playerData;
        Assert.Equal(10, saved.charmData.cp);
        // The 1 and 2 added are both kept as 3 to be added, while heartSpirits stays at 1.
        Assert.Equal(3, saved.heartData.heartSpiritsToBeAdded);
        Assert.Equal(1, saved.heartData.heartSpirits);
    }
}
