/*
 * Provides the shared frame for a game scene: an integer state machine, a score with a cached
 * label, a timed message label and a delayed game-over step. A subclass calls tickStateHolder from
 * its tick. That call counts scene ticks and sends ST_GAMEMAIN to tickGameMain and ST_GAMEOVER to
 * tickGameOverLabel. All timings are in ticks measured against sceneCount_. Each init*Label method
 * must run before its matching render method, because the labels are created there.
 */
namespace JTApp
{
	using JTCore;
	using JTAppBase;

	/// <summary>
	/// Base of a game scene.
	/// Holds a simple state machine, the score label, the message label
	/// and the game over label.
	/// </summary>
	public abstract class GameSceneBase : JTScene
	{
		/// <summary>
		/// State ids. ST_UNDEFINED is the starting state, and changeState skips the dispose and
		/// init hooks for it. ST_APP has no case in tickState here.
		/// </summary>
		public const int ST_UNDEFINED = -1;
		public const int ST_GAMEMAIN = 0;
		public const int ST_GAMEOVER = 1;
		public const int ST_APP = 2;

		/// <summary>
		/// Fixed logical canvas size, returned by getCanvasWidth and getCanvasHeight and used to
		/// centre the message and game-over images.
		/// </summary>
		public const int CANVAS_WIDTH = 480;
		public const int CANVAS_HEIGHT = 320;

		private JTCanvas canvas_;
		private int levelId_;

		private int sceneCount_;
		/// <summary>
		/// Scene tick at the last changeState; getStateCount subtracts it from sceneCount_.
		/// </summary>
		private int stateChangedAt_;
		private int state_ = ST_UNDEFINED;

		private ScIntHolder scoreHolder_ = new ScIntHolder(0);
		private JTTextLabel scoreLabel_;
		/// <summary>
		/// Starts true so the first renderScoreLabel builds the text. addScore sets it again, so
		/// the string is rebuilt only after a change.
		/// </summary>
		private bool scoreLabelUpdated_ = true;

		private JTTextLabel msgLabel_;
		/// <summary>
		/// Scene tick up to which the message is drawn; 0 keeps it hidden.
		/// </summary>
		private int msgLabelShowsUntil_;

		/// <summary>
		/// Ticks spent in ST_GAMEOVER before the context's gameOver is called; set by
		/// initGameOverLabel.
		/// </summary>
		private int gameOverLabelDelay_;

		/// <summary>
		/// Creates a new instance of GameSceneBase.
		/// </summary>
		public GameSceneBase(JTAppContext ctx)
			: base(ctx)
		{
			// Caches the canvas and level id from the context once; the getters return these
			// cached values.
			canvas_ = getAppContext().getCanvas();
			levelId_ = ctx.getLevelInfo().getLevelId();
		}

		/// <summary>
		/// Called each tick while in ST_GAMEMAIN.
		/// </summary>
		protected abstract void tickGameMain();

		public JTCanvas getCanvas()
		{
			return canvas_;
		}

		public int getLevelId()
		{
			return levelId_;
		}

		public JTSoundHelper getSoundHelper()
		{
			return getAppContext().getSoundHelper();
		}

		#region State

		public int getState()
		{
			return state_;
		}

		/// <summary>
		/// Ticks since this scene started.
		/// </summary>
		public int getSceneCount()
		{
			return sceneCount_;
		}

		/// <summary>
		/// Ticks since the current state started.
		/// </summary>
		public int getStateCount()
		{
			// Example: a change at scene tick 100 followed by 5 ticks gives 105 - 100 = 5. The
			// first tick after a change reads 1, because tickStateHolder increments before it
			// ticks the state.
			return sceneCount_ - stateChangedAt_;
		}

		/// <summary>
		/// Leaves the current state and enters the given one.
		/// </summary>
		public virtual void changeState(int newState)
		{
			// The old state's disposeState runs before the switch and the new state's initState
			// runs after it. Changing to the same state still runs both hooks and resets the state
			// count to zero.
			if (state_ != ST_UNDEFINED) {
				disposeState(state_);
			}
			state_ = newState;
			stateChangedAt_ = sceneCount_;
			if (state_ != ST_UNDEFINED) {
				initState(state_);
			}
		}

		/// <summary>
		/// Advances the scene count and ticks the current state.
		/// </summary>
		protected void tickStateHolder()
		{
			// The counter advances even while state_ is ST_UNDEFINED, which tickState then
			// ignores.
			sceneCount_++;
			tickState(state_);
		}

		protected virtual void initState(int state) {}

		protected virtual void disposeState(int state) {}

		protected virtual void tickState(int state)
		{
			switch (state) {
			case ST_GAMEMAIN:
				tickGameMain();
				break;
			case ST_GAMEOVER:
				tickGameOverLabel();
				break;
			}
		}

		#endregion

		#region Score

		public int getScore()
		{
			return scoreHolder_.getValue();
		}

		public void addScore(int dsc)
		{
			// The score becomes the sum, so a negative dsc lowers it. The flag makes the next
			// renderScoreLabel rebuild the text.
			scoreHolder_.setValue(scoreHolder_.getValue() + dsc);
			scoreLabelUpdated_ = true;
		}

		protected void initScoreLabel(int fontSize, int color, int shadowColor, int shadowOffset)
		{
			scoreLabel_ = getAppContext().createTextLabel(getCanvas());
			scoreLabel_.setTextStyle(color, fontSize, JTTextLabel.ALIGN_LEFT, 256, 32);
			// A zero offset leaves the label without a shadow style.
			if (shadowOffset != 0) {
				scoreLabel_.setShadowStyle(shadowColor, shadowOffset, shadowOffset);
			}
		}

		protected void renderScoreLabel(int x, int y)
		{
			// Reuses the label's string builder and resets the text only after the score changed,
			// so an unchanged score skips the string work each frame.
			if (scoreLabelUpdated_) {
				JTStringBuilder sb = scoreLabel_.getStringBuilder(true);
				sb.append("Score: ");
				JTAppUtil.append(sb, getScore());
				scoreLabel_.setText(sb);
				scoreLabelUpdated_ = false;
			}
			scoreLabel_.draw(x, y, 0, 0);
		}

		public JTTextLabel getScoreLabel()
		{
			return scoreLabel_;
		}

		#endregion

		#region Message

		protected void initMessageLabel(int fontSize, int color, int shadowColor, int shadowOffset)
		{
			msgLabelShowsUntil_ = 0;
			msgLabel_ = getAppContext().createTextLabel(getCanvas());
			msgLabel_.setTextStyle(color, fontSize, JTTextLabel.ALIGN_CENTER, getCanvasWidth(), 32);
			if (shadowOffset != 0) {
				msgLabel_.setShadowStyle(shadowColor, shadowOffset, shadowOffset);
			}
		}

		protected void renderMessageLabel(float y)
		{
			// Example: showMessageLabel(s, 60) at scene tick 100 draws the label on ticks 100 to
			// 159.
			if (getSceneCount() < msgLabelShowsUntil_) {
				msgLabel_.draw(getCanvasWidth() / 2, y, 0.5f, 0.5f);
			}
		}

		/// <summary>
		/// Shows the message for the given number of ticks.
		/// </summary>
		public void showMessageLabel(JTString s, int count)
		{
			// Null or empty text, or a call before initMessageLabel, is ignored and leaves any
			// current message running.
			if (s == null || s.length() == 0 || msgLabel_ == null) {
				return;
			}
			msgLabel_.setText(s);
			msgLabelShowsUntil_ = getSceneCount() + count;
		}

		public JTTextLabel getMessageLabel()
		{
			return msgLabel_;
		}

		public int getMessageLabelExpires()
		{
			return msgLabelShowsUntil_;
		}

		#endregion

		#region Game over

		protected virtual void initGameOverLabel(int delayMs)
		{
			// Converts milliseconds to whole ticks; for example, 2000 ms at 8.333333 ms per tick
			// gives 240. The floor of 1 is needed because the state count is never 0 when
			// tickGameOverLabel runs, so a delay of 0 would never fire.
			int delayTicks = (int)(delayMs / getTickIntervalMillisFloat());
			gameOverLabelDelay_ = JTMath.max(1, delayTicks);
		}

		protected virtual void tickGameOverLabel()
		{
			// Equality fires gameOver exactly once, on the tick the state count reaches the delay.
			if (getStateCount() == gameOverLabelDelay_) {
				getAppContext().gameOver(getScore());
			}
		}

		protected virtual void renderGameOverLabel(int y)
		{
			if (getState() != ST_GAMEOVER) {
				return;
			}
			// t follows the state count but stops at half the delay (120 of 240 ticks), after
			// which the image holds a fixed offset.
			float t = JTMath.min(gameOverLabelDelay_ / 2f, getStateCount());
			float dy = GameLogicUtil.fzenkin(y, gameOverLabelDelay_ / 20f, t);
			// The image is centred horizontally and drawn dy above y.
			getCanvas().drawImage(MyResource.IMAGE_GAME_OVER, getCanvasWidth() / 2, y - dy, 0.5f, 0.5f);
		}

		#endregion

		protected virtual void initScene()
		{
			// Subclasses that override this call the base so that multi-touch stays off.
			getCanvas().setUseMultiTouch(false);
		}

		public override int getCanvasWidth()
		{
			return CANVAS_WIDTH;
		}

		public override int getCanvasHeight()
		{
			return CANVAS_HEIGHT;
		}

		public void clearCanvas(int bgColor)
		{
			getCanvas().clearCanvas(bgColor);
		}

		public virtual float getSceneCountMillis()
		{
			// Converts ticks to milliseconds using the subclass's tick interval.
			return getSceneCount() * getTickIntervalMillisFloat();
		}

		public virtual float getStateCountMillis()
		{
			return getStateCount() * getTickIntervalMillisFloat();
		}
	}
}
