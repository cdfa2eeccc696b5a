using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays named frame clips on the SpriteRenderer beside it, advancing as Update runs. A clip that
/// does not loop holds its last frame once done.
/// </summary>
public class SpriteAnimation : MonoBehaviour
{
    [Serializable]
    public class Clip
    {
        public string name;
        public List<Sprite> sprites;
        public float framesPerSecond;
        public bool loop;
    }

    public List<Clip> clips = new List<Clip>();

    public string CurrentAnimationName { get; private set; }
    public int CurrentFrame { get; private set; }

    private Clip m_clip;
    private float m_time;
    private Action m_onComplete;

    public void Play(string p_name)
    {
        Play(p_name, null);
    }

    /// <summary>p_onComplete runs once a clip that does not loop has shown its last frame.</summary>
    public void Play(string p_name, Action p_onComplete)
    {
        m_clip = clips.Find(c => c.name == p_name);
        m_onComplete = p_onComplete;
        m_time = 0;
        CurrentAnimationName = p_name;
        showFrame(0);
    }

    void Update()
    {
        if (m_clip == null)
        {
            return;
        }
        m_time += Time.deltaTime;
        int frame = (int)(m_time * m_clip.framesPerSecond);
        if (m_clip.loop)
        {
            showFrame(frame % m_clip.sprites.Count);
        }
        else if (frame < m_clip.sprites.Count)
        {
            showFrame(frame);
        }
        else if (m_onComplete != null)
        {
            // Cleared first: the callback may play the next clip.
            Action onComplete = m_onComplete;
            m_onComplete = null;
            onComplete();
        }
    }

    void showFrame(int p_frame)
    {
        CurrentFrame = p_frame;
        GetComponent<SpriteRenderer>().sprite = m_clip.sprites[p_frame];
    }
}
