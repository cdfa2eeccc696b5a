/*
 * Plays the multi-scene intro as a view, driven by the `playCutscene` coroutine. The coroutine
 * walks scenes 0 to 5 through `SetScene` and types one dialogue after another. After each dialogue
 * it polls every frame until the text completes, showing the next arrow when input is awaited.
 * Within a scene it toggles and fades the current display's assets by index and triggers screen
 * shakes. One looping sound handle, `molliShake`, is started only through `PlaySFX` and stopped
 * through `ReleaseSFX`; `OnDisable` also releases it. `Skip` ends the sequence early by fading an
 * overlay to opaque, then stopping the coroutine and setting `finished`.
 */
using System.Collections;
using DG.Tweening;
using GameDataEditor;
using Stem;
using UnityEngine;
using UnityEngine.UI;

public class IntroCutscene : CnCView 
{
    public Cutscene cutscene;
    public CanvasGroup m_overlay;
    public Button m_skipButton;
    public Button nextButton;
    public Animator nextArrow;
    public RectTransform dialogueRect;

    public bool finished = false;

    /// <summary>
    /// The looping shake sound in play, or null when none is held. Only `PlaySFX` assigns it and
    /// only `ReleaseSFX` clears it.
    /// </summary>
    private SoundInstance molliShake;

    private void OnDisable()
    {
        // Releasing here stops the loop when the view is disabled. This covers the case where
        // `Skip` stopped the coroutine before it reached its own release.
        ReleaseSFX();
    }

    private void ReleaseSFX()
    {
        // Turns looping off, stops the sound, hands it back to `SoundManager` and nulls the field,
        // so a second call does nothing.
        if( molliShake != null )
        {
            molliShake.Looped = false;
            molliShake.Stop();
            SoundManager.ReleaseSound( molliShake );
            molliShake = null;
        }
    }

    private void PlaySFX()
    {
        // When sound is disabled nothing is grabbed, and the field keeps its current value.
        if( AudioController.IsSoundEnabled )
        {
            // Releasing first means a repeat call replaces the old instance instead of leaving it
            // playing.
            ReleaseSFX();
            molliShake = SoundManager.GrabSound( "Molly ShakingLoop" );
            // If `GrabSound` yields null, nothing plays and the field stays null.
            if( molliShake != null )
            {
                molliShake.Looped = true;
                molliShake.Play();
            }
        }
    }

    public override void initialize(ApplicationController p_controller) 
    {
        base.initialize(p_controller);

        // The `m_iPhoneX` layout moves the skip button, the dialogue box and the arrow to fixed
        // positions.
        if( m_iPhoneX )
        {
            TalvenorUtils.getRect( m_skipButton ).anchoredPosition = new Vector2( TalvenorUtils.getRect( m_skipButton ).anchoredPosition.x, -14f );
            dialogueRect.anchoredPosition = new Vector2( 0f, 80f );
            TalvenorUtils.getRect( nextArrow ).anchoredPosition = new Vector2( -4f, 20f );
        }

        cutscene.initialize();

        cutscene.ResetText();

        TalvenorUtils.setActive( nextArrow, false );
    }
    
    public override void open() 
    {
        AudioController.PlayMusic( "Intro Seq", true );
        // The lowercase name must match the `StopCoroutine` call in `Skip`.
        StartCoroutine( "playCutscene" );

        m_skipButton.onClick.AddListener( Skip );
        nextButton.onClick.AddListener( Next );
    }

    public override void close() 
    {
        m_skipButton.onClick.RemoveListener( Skip );
        nextButton.onClick.RemoveListener( Next );

        base.close();
    }

    public void Skip()
    {
        m_skipButton.onClick.RemoveListener( Skip );
        nextButton.onClick.RemoveListener( Next );

        TalvenorUtils.setActive( nextArrow, false );
        m_overlay.alpha = 0f;
        m_overlay.blocksRaycasts = true;
        m_overlay.interactable = true;

        // After one second the coroutine stops wherever it is. The shake loop is not released
        // here; it stops when `OnDisable` runs `ReleaseSFX`.
        m_overlay.DOFade( 1f, 1f ).OnComplete( () =>
        {
            StopCoroutine( "playCutscene" );
            finished = true;
        } );
    }

    public void Next()
    {
        // Taps count only while the arrow is visible, and the coroutine shows it only when the
        // cutscene awaits input.
        if( TalvenorUtils.isActive( nextArrow ) )
        {
            cutscene.NextParagraph();
        }
    }

    /// <summary>
    /// Every dialogue below is followed by the same wait loop. The arrow is hidden again only after
    /// first-scene text and at scene changes, so between dialogues of one scene it can stay
    /// visible.
    /// </summary>
    IEnumerator playCutscene()
    {
        finished = false;
        yield return new WaitForSeconds( 1f );

        // Back at house
        cutscene.TypeDialogue( new GDEDialogueData( GDEItemKeys.Dialogue_introCutscene_1 ) );
        // This first dialogue plays before any `SetScene` call in this coroutine.
        while( !cutscene.DialogueComplete() )
        {
            if( cutscene.IsWaitingForInput() && !TalvenorUtils.isActive( nextArrow ) )
            {
                TalvenorUtils.setActive( nextArrow, true );
            }
            yield return null;
        }
        TalvenorUtils.setActive( nextArrow, false );

        // From here on, `currentDisplay.m_assets` indices refer to scene 0's display until the
        // next `SetScene`.
        cutscene.SetScene( 0, Cutscene.AnchorMode.LOWER_LEFT, Cutscene.Transition.FADE_IN );

        // Anjo Battle
        float panDuration = 4f;
        cutscene.panScene( Cutscene.AnchorMode.UPPER_LEFT, panDuration, Ease.OutQuad );
        // Waiting the full pan duration means the next dialogue starts only when the camera has
        // stopped.
        yield return new WaitForSeconds( panDuration );
        cutscene.TypeDialogue( new GDEDialogueData( GDEItemKeys.Dialogue_introCutscene_4 ) );
        while( !cutscene.DialogueComplete() )
        {
            if( cutscene.IsWaitingForInput() && !TalvenorUtils.isActive( nextArrow ) )
            {
                TalvenorUtils.setActive( nextArrow, true );
            }
            yield return null;
        }
        cutscene.TypeDialogue( new GDEDialogueData( GDEItemKeys.Dialogue_introCutscene_5 ) );
        while( !cutscene.DialogueComplete() )
        {
            if( cutscene.IsWaitingForInput() && !TalvenorUtils.isActive( nextArrow ) )
            {
                TalvenorUtils.setActive( nextArrow, true );
            }
            yield return null;
        }
        
        // when kid is hit
        m_effectsController.ScreenShake();
        
        // The asset indices depend on how each scene's display is populated. Here 0 through 5 are
        // used while scene 0 is current.
        cutscene.currentDisplay.m_assets[0].SetActive( true );
        
        // add molli running here - fade in faster then actual running anim
        GameObject molliRun = cutscene.currentDisplay.m_assets[1];
        molliRun.SetActive( true );
        // Alpha is forced to 0 before `DOFade`, so the fade always starts from transparent
        // whatever the image's stored alpha.
        molliRun.GetComponent<Image>().color = new Color( 1f, 1f, 1f, 0f );
        molliRun.GetComponent<Image>().DOFade( 1f, 0.5f );

        cutscene.TypeDialogue( new GDEDialogueData( GDEItemKeys.Dialogue_introCutscene_6 ) );
        while( !cutscene.DialogueComplete() )
        {
            if( cutscene.IsWaitingForInput() && !TalvenorUtils.isActive( nextArrow ) )
            {
                TalvenorUtils.setActive( nextArrow, true );
            }
            yield return null;
        }

        // fade out molli running
        molliRun.GetComponent<Image>().DOFade( 0f, 0.25f );

        // add args yelling here - fade out faster then actual args yelling anim
        GameObject kidYelling = cutscene.currentDisplay.m_assets[2];
        kidYelling.SetActive( true );
        kidYelling.GetComponent<Image>().color = new Color( 1f, 1f, 1f, 0f );
        kidYelling.GetComponent<Image>().DOFade( 1f, 0.5f );

        GameObject molliRideBike = cutscene.currentDisplay.m_assets[5];
        molliRideBike.SetActive( true );
        molliRideBike.GetComponent<Image>().color = new Color( 1f, 1f, 1f, 0f );
        molliRideBike.GetComponent<Image>().DOFade( 1f, 0.5f );

        // The 0.25 s wait matches the running image's 0.25 s fade-out before the pan begins.
        yield return new WaitForSeconds( 0.25f );

        // panning
        panDuration = 4f;
        cutscene.panScene( Cutscene.AnchorMode.LOWER_RIGHT, panDuration, Ease.InQuad, Vector2.left * 50f );
        // The bike image moves 150 units left using the pan's 4 s duration and `InQuad` ease, so
        // both accelerate together.
        TalvenorUtils.getRect( molliRideBike ).DOAnchorPosX( TalvenorUtils.getRect( molliRideBike ).anchoredPosition.x - 150f, panDuration ).SetEase( Ease.InQuad );
        // switch over to other molli
        cutscene.currentDisplay.m_assets[3].SetActive( true );
        // Remove off screen molli from scene
        cutscene.currentDisplay.m_assets[4].SetActive( false );

        cutscene.TypeDialogue( new GDEDialogueData( GDEItemKeys.Dialogue_introCutscene_7 ) );
        while( !cutscene.DialogueComplete() )
        {
            if( cutscene.IsWaitingForInput() && !TalvenorUtils.isActive( nextArrow ) )
            {
                TalvenorUtils.setActive( nextArrow, true );
            }
            yield return null;
        }

        // Each scene change is followed by clearing the text, hiding the arrow and a two-second
        // wait, so the next dialogue starts after the transition.
        cutscene.SetScene( 1, Cutscene.AnchorMode.MIDDLE_CENTER, Cutscene.Transition.FADE_OUT_IN );
        cutscene.ResetText();
        TalvenorUtils.setActive( nextArrow, false );

        yield return new WaitForSeconds( 2f );
        
        // at haunted house
        cutscene.TypeDialogue( new GDEDialogueData( GDEItemKeys.Dialogue_introCutscene_8 ) );
        while( !cutscene.DialogueComplete() )
        {
            if( cutscene.IsWaitingForInput() && !TalvenorUtils.isActive( nextArrow ) )
            {
                TalvenorUtils.setActive( nextArrow, true );
            }
            yield return null;
        }

        cutscene.SetScene( 2, Cutscene.AnchorMode.MIDDLE_CENTER, Cutscene.Transition.FADE_OUT_IN );
        cutscene.ResetText();
        TalvenorUtils.setActive( nextArrow, false );

        yield return new WaitForSeconds( 2f );

        // Show molli
        cutscene.startTypingDialogue( new GDEDialogueData( GDEItemKeys.Dialogue_introCutscene_9 ), -1f, true, true );
        while( !cutscene.DialogueComplete() )
        {
            if( cutscene.IsWaitingForInput() && !TalvenorUtils.isActive( nextArrow ) )
            {
                TalvenorUtils.setActive( nextArrow, true );
            }
            yield return null;
        }

        cutscene.SetScene( 3, Cutscene.AnchorMode.LOWER_CENTER, Cutscene.Transition.FADE_OUT_IN );
        cutscene.ResetText();
        TalvenorUtils.setActive( nextArrow, false );

        yield return new WaitForSeconds( 2f );

        // back to start of chase
        cutscene.panScene( Cutscene.AnchorMode.UPPER_CENTER, 16f, Ease.Linear );
        cutscene.TypeDialogue( new GDEDialogueData( GDEItemKeys.Dialogue_introCutscene_10 ) );
        while( !cutscene.DialogueComplete() )
        {
            if( cutscene.IsWaitingForInput() && !TalvenorUtils.isActive( nextArrow ) )
            {
                TalvenorUtils.setActive( nextArrow, true );
            }
            yield return null;
        }

        cutscene.SetScene( 4, Cutscene.AnchorMode.MIDDLE_CENTER, Cutscene.Transition.FADE_OUT_IN );
        cutscene.ResetText();
        TalvenorUtils.setActive( nextArrow, false );

        yield return new WaitForSeconds( 2f );      

        // Argh
        cutscene.TypeDialogue( new GDEDialogueData( GDEItemKeys.Dialogue_introCutscene_11 ) );
        while( !cutscene.DialogueComplete() )
        {
            if( cutscene.IsWaitingForInput() && !TalvenorUtils.isActive( nextArrow ) )
            {
                TalvenorUtils.setActive( nextArrow, true );
            }
            yield return null;
        }

        // Index 0 here is scene 4's asset, since `SetScene(4, …)` ran above.
        GameObject molliOpen = cutscene.currentDisplay.m_assets[0];
        molliOpen.SetActive( true );
        molliOpen.GetComponent<Image>().color = new Color( 1f, 1f, 1f, 0f );
        molliOpen.GetComponent<Image>().DOFade( 1f, 0.5f );

        cutscene.TypeDialogue( new GDEDialogueData( GDEItemKeys.Dialogue_introCutscene_12 ) );
        while( !cutscene.DialogueComplete() )
        {
            if( cutscene.IsWaitingForInput() && !TalvenorUtils.isActive( nextArrow ) )
            {
                TalvenorUtils.setActive( nextArrow, true );
            }
            yield return null;
        }

        // Falls
        cutscene.TypeDialogue( new GDEDialogueData( GDEItemKeys.Dialogue_introCutscene_13 ) );
        while( !cutscene.DialogueComplete() )
        {
            if( cutscene.IsWaitingForInput() && !TalvenorUtils.isActive( nextArrow ) )
            {
                TalvenorUtils.setActive( nextArrow, true );
            }
            yield return null;
        }
         
        // when Molli hits the ground
        m_effectsController.ScreenShake( 2f );
        // Asset 1 is shown and `molliOpen` is hidden in the same frame, swapping one image for the
        // other as the shake starts.
        cutscene.currentDisplay.m_assets[1].SetActive( true );

        molliOpen.SetActive( false );

        // Asks if anyone is there
        cutscene.TypeDialogue( new GDEDialogueData( GDEItemKeys.Dialogue_introCutscene_14 ) );
        while( !cutscene.DialogueComplete() )
        {
            if( cutscene.IsWaitingForInput() && !TalvenorUtils.isActive( nextArrow ) )
            {
                TalvenorUtils.setActive( nextArrow, true );
            }
            yield return null;
        }

        cutscene.SetScene( 5, Cutscene.AnchorMode.MIDDLE_CENTER, Cutscene.Transition.FADE_OUT_IN );
        cutscene.ResetText();
        TalvenorUtils.setActive( nextArrow, false );

        yield return new WaitForSeconds( 2f );

        // warning
        cutscene.TypeDialogue( new GDEDialogueData( GDEItemKeys.Dialogue_introCutscene_15 ) );
        while( !cutscene.DialogueComplete() )
        {
            if( cutscene.IsWaitingForInput() && !TalvenorUtils.isActive( nextArrow ) )
            {
                TalvenorUtils.setActive( nextArrow, true );
            }
            yield return null;
        }
        
        // These indices refer to scene 5's display.
        GameObject molliHead = cutscene.currentDisplay.m_assets[0];
        GameObject ghostEyes = cutscene.currentDisplay.m_assets[1];
        GameObject ghosts = cutscene.currentDisplay.m_assets[2];

        AudioController.Play( "Spawn-Ghost" );
        // Captured by the `OnComplete` lambda below and read when the two-second fade ends, which
        // can be after the following dialogue has finished.
        bool shakeReleased = false;
        
        ghostEyes.SetActive( true );
        ghostEyes.GetComponent<Image>().color = new Color( 1f, 1f, 1f, 0f );
        // The laugh, scared animation and ghosts wait until the eyes have faded in over two seconds,
        // even if the dialogue has moved on; the shake loop starts only if it is still wanted then.
        ghostEyes.GetComponent<Image>().DOFade( 1f, 2f ).OnComplete( () =>
        {
            AudioController.Play( "GhostKing-Laugh-Nonloop" );

            // `isActiveAndEnabled` guards against starting a loop after `OnDisable` has already
            // released the sound, which would leave nothing to stop it.
            if( !shakeReleased && isActiveAndEnabled )
            {
                PlaySFX();
            }

            molliHead.GetComponent<Animator>().Play( "scared" );

            ghosts.SetActive( true );
            ghosts.GetComponent<Image>().color = new Color( 1f, 1f, 1f, 0f );
            // The ghosts fade to 0.8 alpha, not to full opacity.
            ghosts.GetComponent<Image>().DOFade( 0.8f, 2f );
        } );

        cutscene.TypeDialogue( new GDEDialogueData( GDEItemKeys.Dialogue_introCutscene_16 ) );
        while( !cutscene.DialogueComplete() )
        {
            if( cutscene.IsWaitingForInput() && !TalvenorUtils.isActive( nextArrow ) )
            {
                TalvenorUtils.setActive( nextArrow, true );
            }
            yield return null;
        }

        // Stops the shake loop before the final fade, and keeps a later OnComplete from starting it.
        shakeReleased = true;
        ReleaseSFX();

        // Final fade-out, then a two-second wait before `finished` is set.
        cutscene.SetScene( -1, Cutscene.AnchorMode.MIDDLE_CENTER, Cutscene.Transition.FADE_OUT );
        cutscene.ResetText();
        TalvenorUtils.setActive( nextArrow, false );

        yield return new WaitForSeconds( 2f );
        finished = true;
    }
}
