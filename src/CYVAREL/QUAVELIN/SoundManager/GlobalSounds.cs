/*
 * Process-wide static flags for audio and music, both starting enabled.
 */
using CYVAREL.QUAVELIN.SoundManager;

namespace CYVAREL.QUAVELIN.SoundManager
{
    class GlobalSounds
    {
        public static bool IsAudioActive = true;
        public static bool IsMusicActive = true;
    }
}
