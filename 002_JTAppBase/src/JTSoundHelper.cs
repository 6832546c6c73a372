/*
 * Plays sound effects fetched from appCore by index, honoring appCore's sound-enabled switch. The
 * music methods do nothing and report music as disabled, and subclasses can override any of them.
 */
using JTCore;
using Microsoft.Xna.Framework.Audio;
using System.Runtime;

namespace JTAppBase
{
    public class JTSoundHelper : JTObject
    {
        protected JTAppContext appContext_;

        public JTSoundHelper(JTAppContext appContext)
        {
            this.appContext_ = appContext;
        }

        public virtual void playSound(int sndIdx)
        {
            SoundEffect snd = this.appCore.getSound(sndIdx);
            // A missing sound or a disabled sound setting makes this return quietly, so callers
            // need no checks.
            if (snd == null || !this.appCore.soundEnabled)
            {
                return;
            }
            snd.Play();
        }
        public virtual void playSE(int sndIdx)
        {
            // Sound effects take the same path as playSound.
            this.playSound(sndIdx);
        }
        public virtual void playMusic(int bgmIdx)
        {
        }
        public virtual void stopMusic()
        {
        }
        public virtual bool isMusicEnabled()
        {
            return false;
        }
        private AppCoreBase appCore
        {
            get
            {
                return this.appContext_.appCore;
            }
        }
    }

}
