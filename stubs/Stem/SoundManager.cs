// Stand-in for the Stem audio plug-in: audio is a device, so nothing is heard. Sound instances
// come from a small pool, and the names asked for are kept so a run can show what was played.
using System.Collections.Generic;

namespace Stem
{
    public class SoundInstance
    {
        public string Name { get; internal set; }
        public bool Looped;
        public bool IsPlaying { get; private set; }
        public void Play() { IsPlaying = true; }
        public void Stop() { IsPlaying = false; }
    }

    public static class SoundManager
    {
        const int POOL_SIZE = 8;
        static readonly List<SoundInstance> s_free = new List<SoundInstance>();
        static int s_created;
        public static readonly List<string> Played = new List<string>();

        /// <summary>A pooled instance for the named sound, or null when the pool is used up.</summary>
        public static SoundInstance GrabSound(string p_name)
        {
            SoundInstance instance = null;
            if (s_free.Count > 0)
            {
                instance = s_free[s_free.Count - 1];
                s_free.RemoveAt(s_free.Count - 1);
            }
            else if (s_created < POOL_SIZE)
            {
                s_created++;
                instance = new SoundInstance();
            }
            if (instance != null) instance.Name = p_name;
            return instance;
        }

        public static void ReleaseSound(SoundInstance p_instance)
        {
            p_instance.Stop();
            p_instance.Name = null;
            s_free.Add(p_instance);
        }

        public static void Play(string p_name)
        {
            Played.Add(p_name);
        }
    }
}
