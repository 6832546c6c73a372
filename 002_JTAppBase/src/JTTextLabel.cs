/*
 * Draws one line of text through the app core's shared SpriteBatch and font1 at a requested size,
 * with optional drop shadow. setTextStyle fixes color, size, alignment and a box that draw
 * positions against, and setText or the builder from getStringBuilder supplies the text. The label
 * reaches the SpriteBatch and font through its canvas's app context, and a null text draws
 * nothing.
 */
using System;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using JTCore;

namespace JTAppBase
{
	/**
	 * キャンバスのTEXTクラス
	 * 
	 * シーンのcanvasに紐づけて、SpriteBatchを用いて文字列を描画する。
	 */
	public class JTTextLabel : JTObject {
		/// <summary>
		/// Alignment values are also used as multipliers of half a width: 0, 1 and 2 halves.
		/// </summary>
		public const int ALIGN_LEFT = 0;
		public const int ALIGN_CENTER = 1;
		public const int ALIGN_RIGHT = 2;

		/* テキストカラー */
		Color textColor_ = Color.White;

		/* 影色 */
		Color shadowColor_ = Color.Black;

		/* 親クラスCanvasのインスタンス(コンテキスト) */
		protected JTCanvas canvas_;

		/* 文字列表現(java.lang) */
		protected JTStringBuilder stringBuilder_;

		/* 文字列表現 */
		String text_;

		/* フォントサイズ */
		float fontSize_;

		/* テキスト表現整列位置 0:Left, 1: Center, 2: Right */
		int textAlign_;

		/* テキスト表示枠横幅 */
		float boxW_;

		/* テキスト表示枠高さ */
		float boxH_;

		/* テキスト表示枠オフセット(X軸) */
		float boxOffsetX_;

		/* テキスト表示枠オフセット(Y軸) */
		float boxOffsetY_;

		/* 影付き状態フラグ */
		bool hasShadow_;

		/* 影表示オフセット(X軸) */
		float shadowOffsetX_;

		/* 影表示オフセット(Y軸) */
		float shadowOffsetY_;



		/**コンストラクタ */
		public JTTextLabel(JTCanvas canvas) {
			canvas_ = canvas;
		}  // JTTextLabel()

		/** テキストスタイルの設定を行う */
		public virtual void setTextStyle(int textColorArgb, float fontSize, int textAlign, float boxW, float boxH) {
			// setTextStyle should be called before draw, because fontSize_ starts at 0 and text
			// would be scaled to nothing.
			textColor_ = JTAppUtil.getColorOfARGB(textColorArgb);
			fontSize_ = fontSize;
			textAlign_ = textAlign;
			boxW_ = boxW;
			boxH_ = boxH;
			boxOffsetY_ = 0;
			// Moves the anchor inside the box by alignment: 0 for left, boxW/2 for center, boxW
			// for right.
			boxOffsetX_ = boxW_ * textAlign_ / 2.0f;
		} // setTextStyle()


		/** 影のスタイルを設定を行う */
		public virtual void setShadowStyle(int shadowColorArgb, float shadowOffsetX, float shadowOffsetY) {
			shadowColor_ = JTAppUtil.getColorOfARGB(shadowColorArgb);
			hasShadow_ = true;
			shadowOffsetX_ = shadowOffsetX;
			shadowOffsetY_ = shadowOffsetY;
		} // setShadowStyle()

		/** 影のスタイルを設定をクリアする */
		public virtual void clearShadowStyle() {
			hasShadow_ = false;
		} // clearShadowStyle()

		/** テキスト内容の設定を行う */
		public virtual void setText(JTString text) {
			// A null argument clears the text, the same as clear().
			setTextSub(text != null ? text.CSString : null);
		} // setText()


		/** テキスト(StringBuffer)内容の設定を行う */
		public virtual void setText(JTStringBuilder text) {
			setTextSub(text != null ? text.ToString() : null);
		} // setText()

		/**
		 * ラベル表示文字列を設定するための StringBuilder インスタンスを得る
		 * 
		 * @param clear 宣言済み StringBuilder インスタンスのクリアを行う場合は true、なにもしない場合は false
		 * @return 文字列描画対象 StringBuilder インスタンス
		 */
		public virtual JTStringBuilder getStringBuilder(bool clear) {
			if (stringBuilder_ == null) {
				stringBuilder_ = new JTStringBuilder();
			} // if
			if (clear) {
				// The same builder is returned every time, so its contents are shown only after
				// being passed to setText.
				stringBuilder_.setLength(0);
			} // if
			return stringBuilder_;
		} // getStringBuilder()

		/** テキストの消去を行う */
		public virtual void clear() {
			setTextSub(null);
		} // clear()

		/**テキストの描画を行う */
		public virtual void draw(float x, float y, float centerX, float centerY) {
			if (text_ == null) {
				return;
			} // if

			// 拡大率と整列位置を考慮して描画位置を求める。
			var font = appCore.getFont1();
			Vector2 actualStringSize = font.MeasureString( text_ );
			// Scales font1 from its base size: a fontSize of 33.6 gives a zoom of 0.5 and halves
			// the measured width.
			float zoom = fontSize_ / AppCoreBase.FONT1_SIZE;
			actualStringSize *= zoom;
			// centerX and centerY shift the box by a fraction of its size, and alignment subtracts
			// half the scaled width per step; centered text of scaled width 100 moves 50 left of
			// the box center.
			float stringX = x + boxOffsetX_ - boxW_ * centerX - actualStringSize.X * textAlign_ / 2f;
			float stringY = y + boxOffsetY_ - boxH_ * centerY;
			if( hasShadow_ ) {
				// The shadow is drawn first so the main text overlays it.
				spriteBatch.DrawString( font, text_, new Vector2( stringX + shadowOffsetX_, stringY + shadowOffsetY_ ), shadowColor_, 0, new Vector2(), zoom, SpriteEffects.None, 0 );
			} // if
			spriteBatch.DrawString( font, text_, new Vector2( stringX, stringY ), textColor_, 0, new Vector2(), zoom, SpriteEffects.None, 0 );
		} // draw()

		/** テキストの設定を行う(サブ) */
		protected void setTextSub(String text) {
			text_ = text;
		} // setTextSub()

		JTAppContext appContext {
			get {
				return canvas_.getAppContext();
			} // appContext
		}


		SpriteBatch spriteBatch { 
			get {
				return appContext.appCore.spriteBatch;
			} // spriteBatch
		} // spriteBatch

		AppCoreBase appCore { 
			get {
				return appContext.appCore;
			} // appCore
		} // appCore

	} // JTTextLabel{..}
} // end of namespace
