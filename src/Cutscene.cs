using System.Collections.Generic;
using DG.Tweening;
using GameDataEditor;
using TMPro;
using UnityEngine;

/// <summary>
/// Shows one illustration at a time in its own viewport (this rect), fading and panning it, and
/// types dialogue into the label letter by letter.
/// </summary>
public class Cutscene : MonoBehaviour
{
    public enum AnchorMode { UPPER_LEFT, UPPER_CENTER, MIDDLE_CENTER, LOWER_LEFT, LOWER_CENTER, LOWER_RIGHT }
    public enum Transition { FADE_IN, FADE_OUT, FADE_OUT_IN }

    private const float DEFAULT_CHARACTER_DELAY = 0.03f;
    private const float TRANSITION_DURATION = 2f;

    public List<CutsceneDisplay> m_displays;
    public TextMeshProUGUI m_dialogueLabel;

    public CutsceneDisplay currentDisplay;

    private GDEDialogueData m_dialogue;
    private int m_paragraph;
    private int m_letters;
    private float m_timer;
    private float m_characterDelay;
    private bool m_waitForInput;
    // Text kept in front of the typed paragraph when typing started without resetting the label.
    private string m_prefix = "";

    public void initialize()
    {
        foreach (CutsceneDisplay display in m_displays)
        {
            display.initialize();
            display.GetComponent<CanvasGroup>().alpha = 0f;
        }
        currentDisplay = null;
    }

    public void ResetText()
    {
        m_dialogueLabel.text = "";
    }

    /// <summary>
    /// Makes display p_index (-1 for none) current at once, placed at p_anchor. The old display
    /// fades out first (FADE_OUT: 2 s, FADE_OUT_IN: 1 s, FADE_IN: hidden at once), then the new one
    /// fades in for the rest of the two seconds.
    /// </summary>
    public void SetScene(int p_index, AnchorMode p_anchor, Transition p_transition)
    {
        CutsceneDisplay old = currentDisplay;
        currentDisplay = p_index < 0 ? null : m_displays[p_index];
        if (currentDisplay != null)
        {
            TalvenorUtils.getRect(currentDisplay).anchoredPosition = anchorPosition(currentDisplay, p_anchor);
        }

        float fadeOut = p_transition == Transition.FADE_IN ? 0f : p_transition == Transition.FADE_OUT ? TRANSITION_DURATION : TRANSITION_DURATION / 2f;
        fade(old, 0f, fadeOut, 0f);
        fade(currentDisplay, 1f, TRANSITION_DURATION - fadeOut, fadeOut);
    }

    public void panScene(AnchorMode p_anchor, float p_duration, Ease p_ease, Vector2 p_offset = default, float p_delay = 0f)
    {
        TalvenorUtils.getRect(currentDisplay).DOAnchorPos(anchorPosition(currentDisplay, p_anchor) + p_offset, p_duration).SetEase(p_ease).SetDelay(p_delay);
    }

    public void TypeDialogue(GDEDialogueData p_dialogue)
    {
        startTypingDialogue(p_dialogue, -1f, true, true);
    }

    public void startTypingDialogue(GDEDialogueData p_dialogue, float p_characterDelay, bool p_waitForInput, bool p_resetText)
    {
        if (p_resetText)
        {
            ResetText();
        }
        m_prefix = m_dialogueLabel.text;
        m_dialogue = p_dialogue;
        m_characterDelay = p_characterDelay < 0f ? DEFAULT_CHARACTER_DELAY : p_characterDelay;
        m_waitForInput = p_waitForInput;
        m_paragraph = 0;
        m_letters = 0;
        m_timer = 0f;
    }

    public bool IsWaitingForInput()
    {
        return m_waitForInput && !DialogueComplete() && m_letters == m_dialogue.paragraphs[m_paragraph].Length;
    }

    /// <summary>
    /// Shows the rest of a paragraph still being typed, else moves on to the next paragraph.
    /// </summary>
    public void NextParagraph()
    {
        if (DialogueComplete())
        {
            return;
        }
        if (m_letters < m_dialogue.paragraphs[m_paragraph].Length)
        {
            m_letters = m_dialogue.paragraphs[m_paragraph].Length;
            showText();
        }
        else
        {
            m_paragraph++;
            m_letters = 0;
            m_timer = 0f;
        }
    }

    public bool DialogueComplete()
    {
        return m_dialogue == null || m_paragraph >= m_dialogue.paragraphs.Count;
    }

    void Update()
    {
        if (DialogueComplete())
        {
            return;
        }
        if (m_letters < m_dialogue.paragraphs[m_paragraph].Length)
        {
            m_timer += Time.deltaTime;
            while (m_timer >= m_characterDelay && m_letters < m_dialogue.paragraphs[m_paragraph].Length)
            {
                m_timer -= m_characterDelay;
                m_letters++;
            }
            showText();
        }
        else if (!m_waitForInput)
        {
            NextParagraph();
        }
    }

    private void showText()
    {
        m_dialogueLabel.text = m_prefix + m_dialogue.paragraphs[m_paragraph].Substring(0, m_letters);
    }

    /// <summary>
    /// Pivots and anchors are at the centre, so the picture's edge meets the viewport's when it is
    /// moved by half their size difference: LEFT moves it right (+x), UPPER moves it down (-y).
    /// </summary>
    private Vector2 anchorPosition(CutsceneDisplay p_display, AnchorMode p_anchor)
    {
        Vector2 half = (TalvenorUtils.getRect(p_display).sizeDelta - TalvenorUtils.getRect(this).sizeDelta) / 2f;
        float x = p_anchor == AnchorMode.UPPER_LEFT || p_anchor == AnchorMode.LOWER_LEFT ? half.x : p_anchor == AnchorMode.LOWER_RIGHT ? -half.x : 0f;
        float y = p_anchor == AnchorMode.UPPER_LEFT || p_anchor == AnchorMode.UPPER_CENTER ? -half.y : p_anchor == AnchorMode.MIDDLE_CENTER ? 0f : half.y;
        return new Vector2(x, y);
    }

    private void fade(CutsceneDisplay p_display, float p_alpha, float p_duration, float p_delay)
    {
        if (p_display != null)
        {
            p_display.GetComponent<CanvasGroup>().DOFade(p_alpha, p_duration).SetDelay(p_delay);
        }
    }
}
