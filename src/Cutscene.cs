using System.Collections.Generic;
using DG.Tweening;
using GameDataEditor;
using TMPro;
using UnityEngine;

// SKELETON: to be written for real.
public class Cutscene : MonoBehaviour
{
    public enum AnchorMode { UPPER_LEFT, UPPER_CENTER, MIDDLE_CENTER, LOWER_LEFT, LOWER_CENTER, LOWER_RIGHT }
    public enum Transition { FADE_IN, FADE_OUT, FADE_OUT_IN }

    public List<CutsceneDisplay> m_displays;
    public TextMeshProUGUI m_dialogueLabel;

    public CutsceneDisplay currentDisplay;

    public void initialize() { }
    public void ResetText() { }
    public void SetScene(int p_index, AnchorMode p_anchor, Transition p_transition) { }
    public void panScene(AnchorMode p_anchor, float p_duration, Ease p_ease, Vector2 p_offset = default, float p_delay = 0f) { }
    public void TypeDialogue(GDEDialogueData p_dialogue) { }
    public void startTypingDialogue(GDEDialogueData p_dialogue, float p_characterDelay, bool p_waitForInput, bool p_resetText) { }
    public bool IsWaitingForInput() { return false; }
    public void NextParagraph() { }
    public bool DialogueComplete() { return true; }
}
