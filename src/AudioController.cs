/*
 * Plays named sounds through Stem's SoundManager only while IsSoundEnabled is set, and keeps one
 * music instance that each PlayMusic call releases before grabbing the next.
 */
using Stem;

public static class AudioController
{
    public static bool IsSoundEnabled = true;

    private static SoundInstance m_music;

    public static void Play(string p_name)
    {
        if (IsSoundEnabled)
        {
            SoundManager.Play(p_name);
        }
    }

    public static void PlayMusic(string p_name, bool p_loop)
    {
        if (m_music != null)
        {
            SoundManager.ReleaseSound(m_music);
        }
        // A null grab leaves no music playing until the next call.
        m_music = SoundManager.GrabSound(p_name);
        if (m_music != null)
        {
            m_music.Looped = p_loop;
            m_music.Play();
        }
    }
}
