/*
 * A rectangular touch button that polls the canvas's single touch each frame through a three-phase
 * state machine and reports a click only when a press that started inside its rectangle is
 * released while still inside. It draws either a centered image, with a translucent overlay while
 * pressed, or a bordered filled box, plus an optional centered text label. Call tick or
 * tickAndReturnTagIfClicked once per frame before isClicked, and call render afterwards so the
 * pressed look matches the current phase.
 */
using JTCore;
using Microsoft.Xna.Framework;

namespace JTAppBase
{
	public class JTButton : JTObject
	{
		private const int COLOR_TEXT      = unchecked((int)0xff000000); 
		private const int COLOR_BG_PRESSED= unchecked((int)0xff7070ff); 
		private const int COLOR_BG_IDLE   = unchecked((int)0xffa0a0a0); 
		private const int COLOR_BORDER    = unchecked((int)0xffffffff); 
		private const int COLOR_IMAGE_PRESSED= unchecked((int)0x80ffffff); 

		private const int BORDER_WIDTH = 3; 

		private JTCanvas canvas_; 
		private JTTextLabel textLabel_; 
		/// <summary>
		/// A negative value means no image, so render falls back to the bordered box.
		/// </summary>
		private int image_ = -1; 

		private float left_, top_, width_, height_; 
		/// <summary>
		/// Starts at 0 so that a touch already held down when the button is created cannot press
		/// it; the finger must lift first.
		/// </summary>
		private int phase_; 

		/// <summary>
		/// True only for the single tick in which the release happened, because tick clears it
		/// first.
		/// </summary>
		private bool touchUpInside_; 
		private int tag_; 

		public JTButton( JTScene scene, int tag, float l, float t, float w, float h ) 
		{
			canvas_ = scene.getAppContext().getCanvas(); 
			tag_ = tag; 
			left_ = l; 
			top_ = t; 
			width_ = w; 
			height_ = h; 
		}

		/// <summary>
		/// The label is as wide as the button and boxHeight tall; setText needs this call to have
		/// run first, since it writes to the label created here.
		/// </summary>
		public JTButton withText( float fontSize, float boxHeight, JTString text ) 
		{
			textLabel_ = new JTTextLabel( canvas_ ); 
			textLabel_.setTextStyle( COLOR_TEXT, fontSize, JTTextLabel.ALIGN_CENTER, width_, boxHeight );
			textLabel_.setText( text ); 
			return this; 
		}

		public void setText( JTString text ) 
		{
			textLabel_.setText( text ); 
		}

		public JTButton withImage( int image )
		{
			image_ = image; 
			return this; 
		}

		/// <summary>
		/// Returns -1 when there is no click, so a tag of -1 cannot be told apart from no click.
		/// </summary>
		public int tickAndReturnTagIfClicked() 
		{
			tick(); 
			return isClicked() ? tag_ : -1; 
		}

		public void tick()
		{
			touchUpInside_ = false; 
			JTTouchInfo touch = canvas_.getTouchInfo(); 
			bool down = touch.isDown(); 
			// Bounds are inclusive: with left 10 and width 100, x from 10 through 110 counts as
			// inside.
			bool inside = 
					touch.getX() >= left_ && touch.getX() <= left_+width_
					&& touch.getY() >= top_ && touch.getY() <= top_+height_; 

			switch ( this.phase_ )
			{
			case 0:
				if ( !down )
				{
					this.phase_ = 1; //<- wait for released. 
				}
				break;

			case 1:
				if ( down )
				{
					if ( inside )
					{
						this.phase_ = 2; //<- pressed. 
					}
				}
				break;

			// Sliding out while held cancels without a click; lifting inside clicks. Both cases go
			// back to waiting for a new press.
			case 2:
				if ( !inside ) 
				{
					this.phase_ = 1; //<- didn't released. 
				}
				else if ( !down )
				{
					this.phase_ = 1; //<- clicked. 
					touchUpInside_ = true; 
				}
				break;
			}
		}

		public bool isClicked()
		{
			return this.touchUpInside_; 
		}

		public void render()
		{
			bool pushed = ( phase_ == 2 ); 
			if ( image_ >= 0 ) 
			{
				canvas_.drawImage( image_, left_ + width_/2, top_ + height_/2, 0.5f, 0.5f ); 
				if ( pushed ) 
				{
					// by the half-transparent rect. 
					canvas_.setColor( COLOR_IMAGE_PRESSED ); 
					canvas_.fillRect( left_, top_, width_, height_ ); 
					// Resets the tint so later draws on the shared canvas are not tinted.
					canvas_.clearColor(); 
				}
			}
			else 
			{
				canvas_.setColor( COLOR_BORDER ); 
				canvas_.fillRect( left_, top_, width_, height_ ); 
				canvas_.setColor( pushed ? COLOR_BG_PRESSED : COLOR_BG_IDLE ); 
				// Inset by BORDER_WIDTH on every side: a 100x40 button gets a 94x34 fill, leaving
				// a 3-pixel frame in COLOR_BORDER.
				canvas_.fillRect( left_ + BORDER_WIDTH, top_ + BORDER_WIDTH, width_ - BORDER_WIDTH * 2, height_ - BORDER_WIDTH * 2 ); 
				canvas_.clearColor(); 
			}
			if ( textLabel_ != null ) 
			{
				textLabel_.draw( left_ + width_/2, top_ + height_/2, 0.5f, 0.5f ); 
			}
		}

		public int getTag()
		{
			return tag_; 
		}
	}
}
