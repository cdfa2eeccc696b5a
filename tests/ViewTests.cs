using System.Collections.Generic;
using GameDataEditor;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The views, added to the main scene's views and run as the game opens them.</summary>
public class ViewTests : Scene
{
    readonly ApplicationController m_app;

    /// <summary>
    /// Each test gets a freshly built main scene.
    /// </summary>
    public ViewTests()
    {
        m_app = MainScene.Build();
    }

    [Fact]
    public void JournalOpensAtTheSavedPageAndBlocksInputWhileItLoads()
    {
        Journal journal = Make<Journal>("Journal", m_app.viewController);
        journal.definition = ViewDefinition.JOURNAL;
        journal.exitButton = Make<Button>("Exit", journal);
        journal.nextButton = Make<Button>("Next", journal);
        journal.previousButton = Make<Button>("Previous", journal);
        journal.inputDisableForeground = Make<CanvasGroup>("Foreground", journal);
        List<JournalPage> pages = new List<JournalPage>();
        for (int i = 0; i < 3; i++)
        {
            JournalPage page = Make<JournalPage>("Page " + i, journal);
            page.m_canvasGroup = page.gameObject.AddComponent<CanvasGroup>();
            page.m_picture = Make<Image>("Picture", page);
            page.m_picturePath = "journal/page" + i;
            pages.Add(page);
        }
        EngineLoop.Step(0f);
        m_app.dataController.playerData.journalData.currentPage = 1;

        m_app.viewController.open<Journal>(ViewDefinition.JOURNAL);
        // The saved page shows at once, but the foreground blocks input until the next step loads
        // its picture.
        Assert.Equal(1f, pages[1].m_canvasGroup.alpha);
        Assert.True(journal.inputDisableForeground.blocksRaycasts);
        EngineLoop.Step(0.1f);
        Assert.False(journal.inputDisableForeground.blocksRaycasts);
        Assert.NotNull(pages[1].m_picture.sprite);
        // A middle page shows both Next and Previous.
        Assert.True(journal.nextButton.gameObject.activeSelf && journal.previousButton.gameObject.activeSelf);

        journal.nextButton.onClick.Invoke();
        Assert.Equal(0f, pages[1].m_canvasGroup.alpha);
        Assert.Equal(1f, pages[2].m_canvasGroup.alpha);
        // The last page hides Next, and the first page hides Previous.
        Assert.False(journal.nextButton.gameObject.activeSelf);
        journal.previousButton.onClick.Invoke();
        journal.previousButton.onClick.Invoke();
        Assert.Equal(1f, pages[0].m_canvasGroup.alpha);
        Assert.False(journal.previousButton.gameObject.activeSelf);

        journal.exitButton.onClick.Invoke();
        Assert.False(journal.gameObject.activeSelf);

        // A saved page that is no longer in the journal opens none, and leaves input open.
        m_app.dataController.playerData.journalData.currentPage = 3;
        m_app.viewController.open<Journal>(ViewDefinition.JOURNAL);
        Assert.True(journal.gameObject.activeSelf);
        // With no page to load, input is never blocked.
        Assert.False(journal.inputDisableForeground.blocksRaycasts);
    }

    [Fact]
    public void CharmQuickViewCyclesItsPagesAndMovesThePointerSideways()
    {
        EngineLoop.Step(0f);
        CharmQuickViewPopup popup = Make<CharmQuickViewPopup>("Charm quick view", m_app.viewController);
        popup.m_charmView = Make<CharmView>("Charm", popup);
        popup.m_charmView.m_descriptionLabel = Make<TextMeshProUGUI>("Description", popup.m_charmView);
        // The pointer is a bare object outside the popup.
        popup.m_arrowPointer = TalvenorUtils.getRect(new GameObject("Pointer"));
        popup.m_arrowPointer.position = new Vector3(1, 2, 3);
        popup.initialize();

        popup.setCharm(new GDECharmData(GDEItemKeys.Charm_wingCharm));
        TextMeshProUGUI label = popup.m_charmView.m_descriptionLabel;
        Assert.StartsWith("Jump once more", label.text);
        List<int> shown = new List<int> { label.pageToDisplay };
        for (int i = 0; i < 3; i++)
        {
            Run(2f);
            shown.Add(label.pageToDisplay);
        }
        // The description turns a page every 2 s and wraps from 3 back to 1.
        Assert.Equal(new[] { 1, 2, 3, 1 }, shown);

        popup.setPointerPosition(5f);
        // Only x moves; y and z keep 2 and 3.
        Assert.Equal((5f, 2f, 3f), (popup.m_arrowPointer.position.x, popup.m_arrowPointer.position.y, popup.m_arrowPointer.position.z));
    }

    [Fact]
    public void DailyChallengeBannerSlidesInLightsTheStarAndStaysThreeSeconds()
    {
        GameHud hud = Make<GameHud>("Hud", m_app.viewController);
        hud.m_starNotification = new GameObject("Star");
        hud.m_starNotification.SetActive(false);
        EngineLoop.Step(0f);
        DailyChallengeNotification banner = Make<DailyChallengeNotification>("Banner", hud);
        banner.m_container = TalvenorUtils.getRect(Make<Image>("Container", banner));
        banner.m_container.anchoredPosition = new Vector2(0, 40);
        banner.m_container.sizeDelta = new Vector2(300, 80);
        banner.m_challengeLabel = Make<TextMeshProUGUI>("Label", banner.m_container);
        banner.initialize();
        m_app.viewController.open<GameHud>(ViewDefinition.GAME_HUD);

        banner.onChallengeComplete(new DailyChallengeState { id = "collectSouls" });
        Assert.Equal("Collect 50 souls", banner.m_challengeLabel.text);
        // The banner starts at −80, its own height below zero, and slides to its set 40 within
        // 0.375 s.
        Assert.Equal(-80f, banner.m_container.anchoredPosition.y);
        Run(0.375f);
        Assert.Equal(40f, banner.m_container.anchoredPosition.y);
        Assert.True(hud.m_starNotification.activeSelf);
        Run(3f);
        // It closes 3 s after arriving.
        Assert.False(banner.gameObject.activeSelf);

        banner.open();
        // Reopening replays the same timing: still at 40 after 2.875 s and gone by 3.375 s.
        Run(2.875f);
        Assert.Equal(40f, banner.m_container.anchoredPosition.y);
        Run(0.5f);
        Assert.False(banner.gameObject.activeSelf);
    }

    [Fact]
    public void HeartContainerFlashesTheDamageAndFades()
    {
        EngineLoop.Step(0f);
        HeartContainerSubView heart = Make<HeartContainerSubView>("Hearts", m_app.viewController);
        heart.m_canvas = heart.gameObject.AddComponent<CanvasGroup>();
        heart.m_effectAnimator = Make<Animator>("Effect", heart);
        heart.m_effectBackground = Make<Image>("Background", heart);
        heart.m_effectBackground.gameObject.SetActive(false);
        heart.m_fireDamageBackground = new Sprite();
        heart.initialize();

        heart.OnDamaged(DamageType.FIRE);
        Assert.True(heart.m_effectAnimator.GetCurrentAnimatorStateInfo(0).IsName("FIRE"));
        Assert.Same(heart.m_fireDamageBackground, heart.m_effectBackground.sprite);
        Assert.True(heart.m_effectBackground.gameObject.activeSelf);
        Run(0.125f);
        // The hit shakes the container off zero.
        Assert.NotEqual(Vector2.zero, heart.rect.anchoredPosition);
        Run(0.125f);
        // The damage background flash lasts no more than 0.25 s.
        Assert.False(heart.m_effectBackground.gameObject.activeSelf);
        Run(1f);
        Assert.Equal(Vector2.zero, heart.rect.anchoredPosition);

        heart.fadeOut();
        Run(0.25f);
        Assert.Equal(0f, heart.alpha);
        heart.fadeIn();
        // Fades called in quick succession leave the last one in charge.
        heart.fadeOut();
        heart.fadeIn();
        Run(0.25f);
        Assert.Equal(1f, heart.alpha);
    }

    [Fact]
    public void HeartViewStepsThroughItsSpritesAndStartsOverWhenEmptied()
    {
        HeartView view = Make<HeartView>("Heart");
        Make<Image>("Image", view);
        view.normalHearts = Sprites(3);
        view.initialize(HeartType.NORMAL);
        Image image = view.GetComponentInChildren<Image>();
        Assert.Same(view.normalHearts[0], image.sprite);

        view.incrementHeart();
        view.incrementHeart();
        Assert.Same(view.normalHearts[2], image.sprite);
        view.setAsEmptyHeart();
        // Emptying resets to the first sprite, and counting starts over from there.
        Assert.Same(view.normalHearts[0], image.sprite);
        view.incrementHeart();
        Assert.Same(view.normalHearts[1], image.sprite);
    }
}
