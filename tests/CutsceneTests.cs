using System;
using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using Stem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the cutscene views through their own buttons on a hand-built view tree, stepping time in
/// eighths of a second.
/// </summary>
public class CutsceneTests : Scene
{
    static ApplicationController makeApp()
    {
        ApplicationController app = Make<ApplicationController>("App");
        app.enabled = false; // its Start is not run: the test opens the view
        app.effectsController = Make<EffectsController>("Effects");
        app.effectsController.m_shakeRect = Make<RectTransform>("Shake");
        app.viewController = Make<ViewController>("Views");
        return app;
    }

    // A 100x200 viewport; picture i is 300x400 with p_assets[i] images.
    static T open<T>(ViewDefinition p_definition, params int[] p_assets) where T : CnCView, new()
    {
        ApplicationController app = makeApp();
        T view = Make<T>(typeof(T).Name, app.viewController);
        view.definition = p_definition;
        Cutscene cutscene = Make<Cutscene>("Cutscene", view);
        TalvenorUtils.getRect(cutscene).sizeDelta = new Vector2(100, 200);
        cutscene.m_dialogueLabel = Make<TextMeshProUGUI>("Dialogue", view);
        // There is one display per entry of p_assets. Each asset is named "Asset" + j, so getAsset
        // can look it up by that name.
        cutscene.m_displays = p_assets.Select((count, i) =>
        {
            CutsceneDisplay display = Make<CutsceneDisplay>("Scene" + i, cutscene);
            display.gameObject.AddComponent<CanvasGroup>();
            TalvenorUtils.getRect(display).sizeDelta = new Vector2(300, 400);
            display.m_assets = Enumerable.Range(0, count).Select(j => Make<Image>("Asset" + j, display).gameObject).ToList();
            return display;
        }).ToList();
        // GetField gives null for a field the view type lacks, and ?. then skips it. That lets one
        // helper fill both IntroCutscene and IntroCCCutscene.
        void set(string p_field, object p_value) => typeof(T).GetField(p_field)?.SetValue(view, p_value);
        set("cutscene", cutscene);
        set("m_overlay", Make<CanvasGroup>("Overlay", view));
        set("m_skipButton", Make<Button>("Skip", view));
        set("nextButton", Make<Button>("Next", view));
        set("nextArrow", Make<Animator>("NextArrow", view));
        app.viewController.initialize(app);
        return app.viewController.open<T>(p_definition);
    }

    static SoundInstance shake(IntroCutscene p_view) => Field<SoundInstance>(p_view, "molliShake");

    // The six-scene intro played until p_until holds.
    static IntroCutscene playIntro(Func<IntroCutscene, bool> p_until, List<string> p_read)
    {
        // Display 5 has three assets. Asset0 carries the "scared" Animator, the alpha of Asset1
        // marks the ghost eyes fading in, and Asset2 is checked at 0.8 alpha.
        IntroCutscene view = open<IntroCutscene>(ViewDefinition.INTRO_CUTSCENE, 6, 0, 0, 0, 2, 3);
        view.cutscene.m_displays[5].m_assets[0].AddComponent<Animator>();
        play(view, () => p_until(view), p_read);
        return view;
    }

    /// <summary>
    /// The molliShake field stays null until the shaking loop starts.
    /// </summary>
    static IntroCutscene playToShake(List<string> p_read) => playIntro(view => shake(view) != null, p_read);

    // Played until the ghost eyes start fading in, after the second last dialogue.
    static IntroCutscene playToGhostEyes() => playIntro(view => view.cutscene.m_displays[5].m_assets[1].GetComponent<Image>().color.a < 1f, new List<string>());

    // Taps Next a second after the arrow shows on typed text, noting the text read.
    static void play(IntroCutscene p_view, Func<bool> p_until, List<string> p_read)
    {
        float waited = 0f;
        // 5000 steps of 0.125 s cap a run at 625 s, so a cutscene that stalls ends the loop
        // instead of hanging the test.
        for (int i = 0; i < 5000 && !p_until(); i++)
        {
            EngineLoop.Step(0.125f);
            // The && short-circuits, so waited only grows while the arrow shows and input is
            // awaited. Eight steps of 0.125 s make the one-second wait.
            if (TalvenorUtils.isActive(p_view.nextArrow) && p_view.cutscene.IsWaitingForInput() && (waited += 0.125f) >= 1f)
            {
                // The text is read before the tap, since the tap moves the label on to the next
                // paragraph.
                p_read.Add(p_view.cutscene.m_dialogueLabel.text);
                p_view.nextButton.onClick.Invoke();
                waited = 0f;
            }
        }
    }

    [Fact]
    public void CcIntroPansTypesWaitsForNextAndFadesOut()
    {
        IntroCCCutscene view = open<IntroCCCutscene>(ViewDefinition.INTRO_CC_CUTSCENE, 0);
        Cutscene cutscene = view.cutscene;
        List<string> text = new GDEDialogueData(GDEItemKeys.Dialogue_intro_cc_cutscene_1).paragraphs;
        CanvasGroup scene = cutscene.m_displays[0].GetComponent<CanvasGroup>();
        RectTransform picture = TalvenorUtils.getRect(scene);
        Run(2f);
        Assert.Equal(100f, picture.anchoredPosition.y); // lower edges meet
        Assert.False(TalvenorUtils.isActive(view.nextArrow));

        Run(2f);
        Assert.Equal(1f, scene.alpha);
        Assert.True(TalvenorUtils.isActive(view.nextArrow));
        Assert.Equal(text[0], cutscene.m_dialogueLabel.text);
        view.nextButton.onClick.Invoke();
        Run(9f);
        Assert.Equal(text[1], cutscene.m_dialogueLabel.text);
        Assert.InRange(picture.anchoredPosition.y, -100f, 99f); // panning up for 1 s

        view.nextButton.onClick.Invoke();
        Run(1f);
        // The fade-out after the last tap ends between 1 s and 2.25 s.
        Assert.False(view.finished);
        Run(1.25f);
        Assert.True(view.finished);
        Assert.Equal(0f, scene.alpha);
    }

    [Fact]
    public void CcIntroSkipFadesTheOverlayInThenFinishes()
    {
        IntroCCCutscene view = open<IntroCCCutscene>(ViewDefinition.INTRO_CC_CUTSCENE, 0);
        Run(3f);
        view.m_skipButton.onClick.Invoke();
        // Skipping finishes between 0.875 s and 1.125 s after the tap, with the overlay fully
        // opaque.
        Run(0.875f);
        Assert.False(view.finished);
        Run(0.25f);
        Assert.True(view.finished);
        Assert.Equal(1f, view.m_overlay.alpha);
    }

    [Fact]
    public void SixSceneIntroReadsEveryDialogueInOrderAndReleasesTheShake()
    {
        List<string> read = new List<string>();
        IntroCutscene view = playToShake(read);
        SoundInstance loop = shake(view);
        Assert.Equal("Molly ShakingLoop", loop.Name);
        Assert.True(loop.Looped && loop.IsPlaying);
        Assert.True(view.cutscene.currentDisplay.getAsset<Animator>("Asset0").GetCurrentAnimatorStateInfo(0).IsName("scared"));

        play(view, () => view.finished, read);
        // introCutscene_2 and _3 are not in the expected order. This list must change with any
        // change to which dialogues play.
        Assert.Equal(new[] { 1, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 }.SelectMany(n => new GDEDialogueData("introCutscene_" + n).paragraphs), read);
        // The released loop instance is left without a name.
        Assert.Null(loop.Name);
    }

    [Fact]
    public void ClosingTheSixSceneIntroMidwayReleasesTheShake()
    {
        IntroCutscene view = playToShake(new List<string>());
        SoundInstance loop = shake(view);
        view.close();
        Assert.Null(loop.Name);
        // Closing also clears the view's reference to the loop.
        Assert.Null(shake(view));
    }

    [Fact]
    public void TheGhostEyesFadeStartsNoShakeOnceTheIntroHasLetItGo()
    {
        // Tapped through the last dialogue before the eyes have faded in.
        IntroCutscene view = playToGhostEyes();
        // At most 16 taps, one every 0.25 s, get through the rest of the dialogue while the eyes
        // are still fading.
        for (int i = 0; i < 16 && !view.cutscene.DialogueComplete(); i++)
        {
            Run(0.25f);
            view.nextButton.onClick.Invoke();
        }
        Run(3f);
        Assert.True(view.finished);
        Assert.Null(shake(view));
        Assert.Equal(0.8f, view.cutscene.m_displays[5].m_assets[2].GetComponent<Image>().color.a, 3);

        // Skipped, and closed as it finishes, while the eyes fade in.
        view = playToGhostEyes();
        view.m_skipButton.onClick.Invoke();
        Run(1.125f);
        view.close();
        // These 2 s let the eyes' fade run on after the close; it must still start no shake.
        Run(2f);
        Assert.Null(shake(view));
    }

    [Fact]
    public void DisplayFindsAnAssetComponentByName()
    {
        makeApp();
        CutsceneDisplay display = Make<CutsceneDisplay>("Scene");
        Image eyes = Make<Image>("GhostEyes", display);
        Animator head = Make<Animator>("MolliHead", display);
        display.m_assets = new List<GameObject> { eyes.gameObject, head.gameObject };
        display.initialize();

        Assert.Same(head, display.getAsset<Animator>("MolliHead"));
        // A name that matches no asset gives null, not an exception.
        Assert.Null(display.getAsset<Image>("Ghosts"));
    }
}
