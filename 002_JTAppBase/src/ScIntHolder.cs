using System;
using JTCore;

namespace JTAppBase
{
	/** 
	 * 値を暗号化して保持するint型値保持クラス
	 */
	public class ScIntHolder : JTObject {

		/** アプリケーション毎に読み込み時に一度だけ、AppSignatureを用いて設定 */
		static int appKey__ = 0; 

		static Random random__ = new Random();

		/** 実際に保持する値 */
		int value_;
		/** 値を暗号化するキー */
		int key_;

		/** コンストラクタ */
		public ScIntHolder() {
			// Throws if setAppKey has not been called yet.
			initKey();		//値を保持するキーをセットする
			setValue(0);	//生成時の値をKeyとxorしてセットする
		} // ScIntHolder()

		public ScIntHolder(int value) {
			initKey();
			setValue(value);
		} // ScIntHolder()

		/** 値取得 */
		public virtual int getValue() {
			return value_ ^ key_ ^ appKey__;	//Keyによってxorした値を取得する
		} // getValue()
		/** 値設定 */
		public virtual void setValue(int val) {
			// Every set draws a new random key. Stored is val ^ key ^ appKey, and XORing with both
			// keys again returns val.
			changeKey();	//設定の度にxorするKeyを変更する
			value_ = val ^ key_ ^ appKey__;	//Keyによってxorした値をセットする
		} // setValue()

		/** ゲームのAppSignatureKeyをAPP Keyとしてセットする */
		public static void setAppKey(int appKey) {
			// 0 is raised to 1 because initKey treats 0 as not set.
			if (appKey == 0) {
				appKey++;
			} // if
			appKey__ = appKey;
		} // setAppKey()

		/** 値を保持するキーをセットする */
		public virtual void initKey() {
			if (appKey__ == 0) {
				// APP Keyが設定されていない場合は実行を停止する。
				throw new JTRuntimeException();
			} // if
			key_ = 0x55555555;	//単なるマスク
		} // initKey()

		/** 値を次にXORするKeyに変更する */
		public virtual void changeKey() {
			key_ = random__.Next();
		} // changeKey()
	} // ScIntHolder{..}
}
