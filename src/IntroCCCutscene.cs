/*
 * Plays a one-scene intro sequence as a view. `initialize` prepares the cutscene and hides the
 * next arrow. `open` starts the music and the `PlayCutscene` coroutine, then hooks up the skip and
 * next buttons. The coroutine and `Skip` both end by setting `finished`, for outside code to read.
 * `Next` only advances text while the arrow is showing.
 */
using System.Collections;
using DG.Tweening;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class IntroCCCutscene : CnCView 
{
    public Cutscene cutscene;
    public CanvasGroup m_overlay;
    public Button m_skipButton;
    public Button nextButton;
    public Animator nextArrow;

    public bool finished = false;

    public override void initialize( ApplicationController p_controller ) 
    {
        base.initialize( p_controller );

        if( m_iPhoneX )
        {
            TalvenorUtils.getRect( m_skipButton ).anchoredPosition = new Vector2( TalvenorUtils.getRect( m_skipButton ).anchoredPosition.x, -14f );
        }

        cutscene.initialize();

        cutscene.ResetText();

        TalvenorUtils.setActive( nextArrow, false );
    }
    
    public override void open() 
    {
        AudioController.PlayMusic( "Intro Seq", true );
        // The coroutine is started by name so that `Skip` can stop it with the same string; the
        // two names must match exactly.
        StartCoroutine( "PlayCutscene" );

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
        // Unhooking both buttons first means a second tap cannot restart the fade or advance text
        // while the overlay darkens.
        m_skipButton.onClick.RemoveListener( Skip );
        nextButton.onClick.RemoveListener( Next );

        TalvenorUtils.setActive( nextArrow, false );
        m_overlay.alpha = 0f;
        // The overlay blocks raycasts from the moment the fade begins, so nothing underneath can
        // be tapped during or after it.
        m_overlay.blocksRaycasts = true;
        m_overlay.interactable = true;

        m_overlay.DOFade( 1f, 1f ).OnComplete( () =>
        {
            // The coroutine is stopped only once the overlay is fully opaque, so the scene keeps
            // playing under the one-second fade.
            StopCoroutine( "PlayCutscene" );
            finished = true;
        } );
    }

    public void Next()
    {
        // The arrow doubles as the gate: the coroutine shows it only when the cutscene waits for
        // input, so taps while text is still typing are ignored.
        if( TalvenorUtils.isActive( nextArrow ) )
        {
            cutscene.NextParagraph();
        }
    }

    IEnumerator PlayCutscene()
    {
        finished = false;
        yield return new WaitForSeconds( 2f );

        cutscene.SetScene( 0, Cutscene.AnchorMode.LOWER_CENTER, Cutscene.Transition.FADE_IN );

        cutscene.panScene( Cutscene.AnchorMode.UPPER_CENTER, 30f, Ease.Linear, Vector2.zero, 10f );

        // Charlie thinks about Molli as soon as he wakes up.
        cutscene.TypeDialogue( new GDEDialogueData( GDEItemKeys.Dialogue_intro_cc_cutscene_1 ) );
        // Polls once per frame until the dialogue reports completion, showing the arrow on the
        // first frame input is awaited.
        while( !cutscene.DialogueComplete() )
        {
            if( cutscene.IsWaitingForInput() && !TalvenorUtils.isActive( nextArrow ) )
            {
                TalvenorUtils.setActive( nextArrow, true );
            }
            yield return null;
        }

        cutscene.SetScene( -1, Cutscene.AnchorMode.MIDDLE_CENTER, Cutscene.Transition.FADE_OUT );
        cutscene.ResetText();
        TalvenorUtils.setActive( nextArrow, false );

        // The two-second wait gives the fade-out time to play before `finished` is set.
        yield return new WaitForSeconds( 2f );
        finished = true;
    }
}
