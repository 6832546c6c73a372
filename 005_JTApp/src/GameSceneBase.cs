/*
 * Shared base for game scenes: a tick-counted state machine, the score, a timed message label and
 * a game-over label on the app's canvas. A subclass's tick must call tickStateHolder once per
 * frame. That call bumps the scene count and dispatches to tickState, which runs tickGameMain in
 * ST_GAMEMAIN and the game-over countdown in ST_GAMEOVER. changeState tears down the old state,
 * records the count and sets up the new one, so getStateCount measures ticks in the current state.
 * The init label methods must run before the matching render methods.
 */
using JTCore;

using JTAppBase;


namespace JTApp
{
	public abstract class GameSceneBase : JTScene
	{
		private JTCanvas canvas_;
		private int levelId_;
		
		protected abstract void tickGameMain();
		
		public GameSceneBase( JTAppContext ctx ) : base(ctx)
		{
			this.canvas_ = base.getAppContext().getCanvas();
			levelId_ = ctx.getLevelInfo().getLevelId();
		}
		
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
			return base.getAppContext().getSoundHelper();
		}
		
		////////////////////////////////////////
		// state
		
		public const int ST_UNDEFINED = -1;
		public const int ST_GAMEMAIN = 0;
		public const int ST_GAMEOVER = 1;
		public const int ST_APP = 2;
		
		private int state_ = ST_UNDEFINED;
		
		/// <summary>
		/// sceneCount_ counts tickStateHolder calls; stateChangedAt_ holds its value at the last
		/// changeState.
		/// </summary>
		private int sceneCount_ = 0;
		private int stateChangedAt_ = 0;
		
		// get
		
		public int getState()
		{
			return state_;
		}
		
		// get scene count
		
		public int getSceneCount()
		{
			return sceneCount_;
		}
		
		// get state count
		
		public int getStateCount()
		{
			return sceneCount_ - stateChangedAt_;
		}
		
		/// <summary>
		/// The undefined state is neither disposed nor initialised, so the first call only sets up
		/// the new state.
		/// </summary>
		public virtual void changeState( int newState )
		{
			if( state_ != ST_UNDEFINED )
			{
				disposeState(state_);
			}
			
			state_ = newState;
			stateChangedAt_ = sceneCount_;
			
			if( state_ != ST_UNDEFINED )
			{
				initState(state_);
			}
		}
		
		protected void tickStateHolder()
		{
			// Incrementing before dispatch means a state entered between ticks sees a state count
			// of 1, not 0, on its first tickState.
			sceneCount_ ++;
			
			tickState(state_);
		}
		
		protected virtual void initState( int state )
		{
			// OVERRIDE
		}
		
		protected virtual void disposeState( int state )
		{
			// OVERRIDE
		}
		
		protected virtual void tickState( int state )
		{
			switch( state )
			{
				case ST_GAMEMAIN:
					tickGameMain();
					break;
				
				case ST_GAMEOVER:
					tickGameOverLabel();
					break;
				
				default:
					break;
			}
		}
		
		////////////////////////////////////////
		// score
		
		private ScIntHolder scoreHolder_ = new ScIntHolder(0);
		/// <summary>
		/// Starts true so the first renderScoreLabel builds the text; addScore sets it again, so
		/// the string is rebuilt only after the score changes.
		/// </summary>
		private bool scoreLabelUpdated_ = true;
		
		public int getScore()
		{
			return scoreHolder_.getValue();
		}
		
		public void addScore( int dsc )
		{
			scoreHolder_.setValue( scoreHolder_.getValue() + dsc );
			scoreLabelUpdated_ = true;
		}
		
		////////////////////////////////////////
		// score label
		
		private JTTextLabel scoreLabel_;
		
		protected void initScoreLabel( int fontSize, int color, int shadowColor, int shadowOffset )
		{
			scoreLabel_ = getAppContext().createTextLabel(getCanvas());
			
			scoreLabel_.setTextStyle( color, fontSize, JTTextLabel.ALIGN_LEFT, 256, 32 );
			
			// A zero offset leaves the label without a shadow.
			if( shadowOffset != 0 )
			{
				scoreLabel_.setShadowStyle( shadowColor, shadowOffset, shadowOffset );
			}
		}
		
		protected void renderScoreLabel( int x, int y )
		{
			if( scoreLabelUpdated_ )
			{
				JTStringBuilder sb = scoreLabel_.getStringBuilder(true);
				
				sb.append("Score: ");
				sb.append(getScore());
				
				scoreLabel_.setText(sb);
				
				scoreLabelUpdated_ = false;
			}
			
			scoreLabel_.draw( x, y, 0, 0 );
		}
		
		public JTTextLabel getScoreLabel()
		{
			return scoreLabel_;
		}
		
		
		////////////////////////////////////////
		// message label
		
		private int msgLabelShowsUntil_ = 0;
		private JTTextLabel msgLabel_;
		
		protected void initMessageLabel( int fontSize, int color, int shadowColor, int shadowOffset )
		{
			msgLabelShowsUntil_ = 0;
			msgLabel_ = getAppContext().createTextLabel(getCanvas());
			
			msgLabel_.setTextStyle( color, fontSize, JTTextLabel.ALIGN_CENTER, getCanvasWidth(), 32 );
			
			if( shadowOffset != 0 )
			{
				msgLabel_.setShadowStyle( shadowColor, shadowOffset, shadowOffset );
			}
		}
		
		protected void renderMessageLabel( float y )
		{
			if( msgLabelShowsUntil_ > getSceneCount() )
			{
				msgLabel_.draw( getCanvasWidth()/2, y, 0.5f, 0.5f );
			}
		}
		
		/// <summary>
		/// Ignores null or empty text and calls made before initMessageLabel. At scene count 300
		/// with count 120, the expiry is 420, so the label is drawn through count 419.
		/// </summary>
		public void showMessageLabel( JTString s, int count )
		{
			if( s == null || s.length() == 0 || msgLabel_ == null )
			{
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
		
		
		////////////////////////////////////////
		// game over label
		
		private int gameOverLabelDelay_;
		
		
		protected virtual void initGameOverLabel( int delayMs )
		{
			// Converts milliseconds to ticks, at least 1; 1500 ms at a 10 ms tick gives 150.
			gameOverLabelDelay_ = JTMath.max( 1, (int)(delayMs / getTickIntervalMillisFloat()) );
		}
		
		protected virtual void tickGameOverLabel()
		{
			// Testing equality makes the score report to the app context happen once, on exactly
			// that tick of ST_GAMEOVER.
			if( getStateCount() == gameOverLabelDelay_ )
			{
				getAppContext().gameOver(getScore());
			}
		}
		
		protected virtual void renderGameOverLabel( int y )
		{
			if( getState() == GameSceneBase.ST_GAMEOVER )
			{
				// The vertical offset comes from GameLogicUtil.fzenkin, with the progress argument
				// capped at half the delay.
				getCanvas().drawImage( MyResource.IMAGE_GAME_OVER, getCanvasWidth()/2, y - GameLogicUtil.fzenkin( y, gameOverLabelDelay_ / 20f, JTMath.min( gameOverLabelDelay_ / 2f, getStateCount() ) ), 0.5f, 0.5f );
			}
		}
		
		
		///////////////////////////////
		///////////////////////////////
		// SCENE
		
		public const int CANVAS_WIDTH = 320;
		public const int CANVAS_HEIGHT = 480;
		
		protected virtual void initScene()
		{
			getCanvas().setUseMultiTouch(false);
		}
		
		// canvas width (logical)
		public override int getCanvasWidth()
		{
			return CANVAS_WIDTH;
		}
		
		// canvas height (logical)
		public override int getCanvasHeight()
		{
			return CANVAS_HEIGHT;
		}

		// clear screen
		public void clearCanvas( int bgColor )
		{
			getCanvas().clearCanvas(bgColor);
		}
		
		// count -> time
		
		public virtual float getSceneCountMillis()
		{
			// Count times tick interval: 100 ticks at 10 ms give 1000 ms.
			return getSceneCount() * getTickIntervalMillisFloat();
		}
		
		// count -> time
		
		public virtual float getStateCountMillis()
		{
			return getStateCount() * getTickIntervalMillisFloat();
		}
	}
}
