/*
 * Compile-time app identity constants and the background color, which MyAppCore exposes through
 * its overridden properties.
 */
using JTCore;
using JTAppBase;

namespace JTApp
{
	public class MyAppConfig
	{
		
		
		// app configs
		public const string appVersionString = "1.0";
		public const string appCopyrightString = "Copyright (c) Torrilia";
		public const int appGameId = 0;
		public const string appWebSecretKey = "YOUR_WEB_SECRET_KEY";
		public const string appDescName = "PapiStep";
		public const uint colorBackground = 0xFF285795;
		
	}
}
