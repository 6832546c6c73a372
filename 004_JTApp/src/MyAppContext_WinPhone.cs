/*
 * Subclasses MyAppContext with an empty constructor and no other members.
 */
namespace JTApp
{
	using JTCore;
	using JTAppBase;

	/// <summary>
	/// プラットフォーム毎の基底クラスを継承するクラス(WindowsPhone用)
	/// </summary>
	public class MyAppContext_WinPhone : MyAppContext {

		public MyAppContext_WinPhone ()
		{
		}
	}
}
