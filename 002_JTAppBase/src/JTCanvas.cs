/*
 * Wraps the app core's SpriteBatch and integer-indexed texture table in a drawing API, and holds
 * the canvas size, touch state and one current tint. Every image and rectangle draw is tinted by
 * that tint, so callers set it with setColor before drawing and reset it with clearColor
 * afterwards. Draw calls must come between beginRender and endRender, which begin and end the
 * SpriteBatch. When a texture index resolves to null, the image draw methods return without
 * drawing. Anchors are fractions of the image size, so 0.5 puts the image's middle on the given
 * point.
 */
using JTCore;
using Microsoft.Xna.Framework.Graphics;

using Color = Microsoft.Xna.Framework.Color;
using Vector2 = Microsoft.Xna.Framework.Vector2;

namespace JTAppBase
{
	public class JTCanvas : JTObject
	{
		public const float CENTER_LO= 0.0f, CENTER_MID= 0.5f, CENTER_HI= 1.0f; 
	
		protected JTAppContext appContext_; 
	
		/// <summary>
		/// Both stay 1 until setCanvasSize is called.
		/// </summary>
		protected int canvasWidth_= 1, canvasHeight_= 1;
		protected JTTouchInfo touchInfo_= new JTTouchInfo(); 
		protected bool useMultiTouch_ = false; 
		protected JTArrayList<JTTouchInfo> multiTouchInfos_ = new JTArrayList<JTTouchInfo>(); 

		/// <summary>
		/// Passed as the SpriteBatch tint; white leaves texture colors unchanged.
		/// </summary>
		private Color color_ = Color.White; 			

		//------------------------------------
	
		public JTCanvas( JTAppContext appContext )
		{
			appContext_= appContext; 
		}

		public virtual void setCanvasSize( int canvasWidth, int canvasHeight )
		{
			canvasWidth_= canvasWidth; 
			canvasHeight_= canvasHeight; 
		}

		public virtual int getCanvasHeight()
		{
			return canvasHeight_; 	
		}
		public virtual int getCanvasWidth()
		{
			return canvasWidth_; 	
		}

		//------------------------------------

		public virtual JTAppContext getAppContext()
		{
			return appContext_; 
		}

		//------------------------------------

		public static int toARGB( int a, int r, int g, int b )
		{
			// Each component is masked to 8 bits, so 256 wraps to 0; toARGB(255,255,0,0) gives
			// 0xFFFF0000, a negative int.
			return ((a & 0xff) << 24) | ((r & 0xff) << 16) | ((g & 0xff) << 8) | (b & 0xff);
		}
		
		public virtual void setColor( int argb )
		{
			color_ = JTAppUtil.getColorOfARGB( argb ); 
		}
		public virtual void clearColor()
		{
			color_ = Color.White; 
		}

		public virtual void setFlashColor()
		{
			// clearFlashColor only restores white, the same as clearColor, rather than restoring
			// any earlier color.
			setColor( appContext_.getFlashColor() ); 
		}
		public virtual void clearFlashColor()
		{
			clearColor(); 
		}

		//imageの幅・高さを取得。
		public virtual int getImageWidth( int imgIndex ) 
		{
			Texture2D tex = appCore.getTexture( imgIndex ); 
			// Gives 0 for a missing texture, like getImageHeight below.
			return tex == null ? 0 : tex.Width; 
		}

		public virtual int getImageHeight( int imgIndex ) 
		{
			Texture2D tex = appCore.getTexture( imgIndex ); 
			return tex == null ? 0 : tex.Height; 
		}

		///<summary>
		//セットされているカラーと合成して貼り付ける。 
		//@centerX 0の場合はx下端が座標に、0.5は中央が座標に、1なら上端右端が座標になります。 
		//@centerY 0の場合はy下端が座標に、0.5は中央が座標に、1なら上端右端が座標になります。 
		//</summary>
		public virtual void drawImage( int imgIndex, float x, float y, float centerX, float centerY )
		{
			Texture2D tex = appCore.getTexture( imgIndex ); 
			if ( tex == null )
			{
				return; 
			}
			
			int w = tex.Width, h = tex.Height; 
			// Top-left equals the point minus the anchor fraction of the size: a 64-wide image at
			// x 100 with centerX 0.5 starts at x 68.
			spriteBatch.Draw( tex, new Vector2( 
				x - w * centerX, 
				y - h * centerY ), color_ );
        } 
		
		public virtual void drawScaledImage( int imgIndex , float x, float y, float centerX, float centerY, float scaleX, float scaleY )
		{
			Texture2D tex = appCore.getTexture( imgIndex ); 
			if ( tex == null )
			{
				return; 
			}
			
			// The scaled size and position are truncated to whole pixels for the destination
			// rectangle, so fractions are dropped.
			float w = tex.Width * scaleX, h = tex.Height * scaleY; 
			spriteBatch.Draw( tex, new Microsoft.Xna.Framework.Rectangle( 
				(int)( x - w * centerX ), 
				(int)( y - h * centerY ),
				(int) w,
				(int) h), 
				null,
				color_ );
        }

		public virtual void drawRotatedImage( int imgIndex , float x, float y, float centerX, float centerY, float scaleX, float scaleY, float rotate )
		{
			Texture2D tex = appCore.getTexture( imgIndex ); 
			if ( tex == null )
			{
				return; 
			}
			
			int w = tex.Width, h = tex.Height; 
			// The origin is in unscaled texture pixels, and rotate is negated because XNA turns
			// clockwise on screen, so a positive rotate turns counterclockwise.
			spriteBatch.Draw( tex, new Vector2( x, y ),
					null,
					color_, 
					-rotate,
					new Vector2( w * centerX, h * centerY ), 
					new Vector2( scaleX, scaleY ),
					Microsoft.Xna.Framework.Graphics.SpriteEffects.None,
					0 );
        }
		
		///<summary>
		// 画像の部分を切り出して貼りつける。 
		//</summary>
		public virtual void drawPartialImage( int imgIndex, float srcX, float srcY, float srcW, float srcH, float destX, float destY, float destW, float destH )
		{
			Texture2D tex = appCore.getTexture( imgIndex ); 
			if ( tex == null )
			{
				return; 
			}
			
			// Both rectangles are truncated to ints; the source area is stretched when its size
			// differs from the destination's.
			spriteBatch.Draw( tex, 
				new Microsoft.Xna.Framework.Rectangle( (int)destX, (int)destY, (int)destW, (int)destH), 
				new Microsoft.Xna.Framework.Rectangle( (int)srcX, (int)srcY, (int)srcW, (int)srcH ), 
				color_ ); 
        }
		
	//------------------------------
	// 図形の描画
	//------------------------------

	// not centered.、左上が座標になります。 
	public virtual void fillRect( float x, float y, float w, float h )
	{
		// Stretches appCore.texWhiteDot over the rectangle, so the fill color comes entirely from
		// the current tint.
		appCore.spriteBatch.Draw( appCore.texWhiteDot, 
			new Microsoft.Xna.Framework.Rectangle( (int)x, (int)y, (int)w, (int)h ), 
			color_ ); 
	}
	
		//! 指定色でクリアします。 
		public virtual void clearCanvas( int argb )
		{
			// Ignores the tint and clears the whole graphics device.
			appCore.GraphicsDevice.Clear( JTAppUtil.getColorOfARGB( argb ) );
		}

	//------------------------------
	// タッチ情報。
	//------------------------------

		///<summary>
		//タッチ情報
		//</summary>
		public virtual JTTouchInfo getTouchInfo()
		{
			return touchInfo_;
		}

		///<summary>
		//内部用です。  
		//</summary>
		public virtual void setTouchInfo( JTTouchInfo touchInfo)
		{
			// Replaces the reference that JTButton reads through getTouchInfo on every tick.
			touchInfo_ = touchInfo;
		}

	//------------------------------
	// マルチタッチ情報。
	//------------------------------

		public virtual JTArrayList<JTTouchInfo>
		getMultiTouchInfos()
		{
			return multiTouchInfos_;
		}

		//! 使うかどうかをセットする。 
		public virtual void setUseMultiTouch( bool useMultiTouch )
		{
			useMultiTouch_ = useMultiTouch;
			// Also forwards the flag to the app core, which owns the input handling.
			appCore.useMultiTouch = useMultiTouch;
		}

	//------------------------------
	// 画面描画
	//------------------------------

		public virtual void beginRender()
		{
			// Uses SpriteBatch default settings.
			spriteBatch.Begin( ); 
		}
		
		public virtual void endRender()
		{
			spriteBatch.End(); 
		}

	//! 処理開始。 
	public virtual void beginTick()
	{
	}
	
	//! 処理終了。 
	public virtual void endTick()
	{
	}

	//--------------------------------------

	private Microsoft.Xna.Framework.Graphics.SpriteBatch
	spriteBatch
	{
		get
		{
			// Resolved through appContext_ on every access, so the canvas holds no batch of its
			// own.
			return appContext_.appCore.spriteBatch; 
		}
	}

	private AppCoreBase
	appCore
	{
		get
		{
			return appContext_.appCore; 
		}
	}
	}
}
