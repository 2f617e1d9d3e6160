// Stand-in for UnityEngine.AudioSource: plays nothing but keeps what would be heard (the clip,
// whether it plays, looping, mute), so the player can name the music playing. A clip
// plays for its length in game time unless it loops.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        [System.NonSerialized] bool m_playing;
        [System.NonSerialized] float m_playEnd, m_oneShotEnd = float.MinValue;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying
        {
            get
            {
                if (!isActiveAndEnabled) return false;
                return m_playing && clip != null && (loop || Time.time < m_playEnd) || Time.time < m_oneShotEnd;
            }
        }

        public void Play()
        {
            m_playing = true;
            m_playEnd = Time.time + (clip != null ? clip.length : 0f);
        }
        public void Stop() { m_playing = false; }
        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null && isActiveAndEnabled) m_oneShotEnd = Mathf.Max(m_oneShotEnd, Time.time + clip.length);
        }
    }
}
