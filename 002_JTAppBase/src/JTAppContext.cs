/*
 * Holds the shared services of one app. The constructor creates the sound, key and accelerometer
 * helpers and the canvas, and hands each of them this context. The level manager and appCore are
 * assigned from outside after construction. Level and scene changes go through here: startLevel
 * caches the level's info, gameOver reports the score against that cached level id, and startScene
 * sizes the canvas before handing the scene to appCore. Most members are virtual, so a game
 * subclass can override creation and behaviour.
 */
using JTCore;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace JTAppBase
{
    public class JTAppContext : JTObject
    {
        private JTSoundHelper soundHelper_;
        private JTAccelerometerHelper accelerometerHelper_;
        private JTLevelInfo levelInfo_;
        private bool debugMode_;

        private JTCanvas canvas_;
        private JTLevelManager levelManager_;
        
        private JTKeyHelper keyHelper_;

        public AppCoreBase appCore;

        public JTAppContext()
        {
            // Stays null until setLevelManager is called, and startLevel depends on it.
            levelManager_ = null;
            soundHelper_ = new JTSoundHelper(this);
            accelerometerHelper_ = new JTAccelerometerHelper(this);
            canvas_ = new JTCanvas(this);
            keyHelper_ = new JTKeyHelper(this);
        }


        public virtual JTTextLabel createTextLabel(JTCanvas gw)
        {
            return new JTTextLabel(gw);
        }

        public virtual JTTextLabel createTextLabel()
        {
            return createTextLabel(getCanvas());
        }

        public virtual JTSoundHelper getSoundHelper()
        {
            return soundHelper_;
        }
        public virtual JTKeyHelper getKeyHelper()
        {
            return keyHelper_;
        }
        public virtual JTAccelerometerHelper getAccelerometerHelper()
        {
            return accelerometerHelper_;
        }

        /// <summary>
        /// Returns null until startLevel has run for the first time.
        /// </summary>
        public virtual JTLevelInfo getLevelInfo() { return levelInfo_; }

        public virtual bool isDebugMode()
        {
            return debugMode_;
        }

        public virtual void setDebugMode(bool debugMode)
        {
            debugMode_ = debugMode;
        }

        public virtual void logD(JTCore.JTString msg)
        {
            isDebugMode();
        }

        public virtual JTCanvas getCanvas()
        {
            return canvas_;
        }

        public virtual void gameOver(int score)
        {
            // The level id comes from the info cached by the most recent startLevel call.
            getLevelManager().onGameOver(getLevelInfo().getLevelId(), score);
        }

        public virtual void startLevel(int levelId)
        {
            // The info is cached before the manager starts the level, so getLevelInfo already
            // returns the new level during that start.
            levelInfo_ = levelManager_.getLevelInfo(levelId);
            levelManager_.startLevel(levelId);
        }

        public virtual void startScene(JTScene scene)
        {
            // A null scene skips the resize and keeps the previous canvas size, but it is still
            // passed on to appCore.
            if (scene != null)
            {
                canvas_.setCanvasSize(scene.getCanvasWidth(), scene.getCanvasHeight());
            }
            appCore.startScene(scene);
        }

        public virtual void setLevelManager(JTLevelManager levelmanager) {
            levelManager_ = levelmanager;
        }
        public virtual JTLevelManager getLevelManager() { return levelManager_; }


        public virtual void showAlertMessage(JTString title, JTString message)
        {
            // Shows a message box with one button and does not wait for it. No callback is given,
            // so nothing runs when the box is closed.
            Guide.BeginShowMessageBox(title.CSString, message.CSString, new string[] { "Ok" }, 0, MessageBoxIcon.None, null, null);
        }

        public virtual void setPauseMenuButtonPos(int x, int y) {
        }

        public virtual void backToTitleMenu() {
            appCore.startTitle();
        }

        public virtual JTObject getProperty(JTString key) {
            // This base version always returns null for any key.
            return null;
        }

        public void logD(string msg)
        {
            isDebugMode();
        }

        public virtual int getFlashColor() {
            return unchecked((int)0xFF808080);
        }
    }

}
