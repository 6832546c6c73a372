/*
 * Exception types whose message comes from a JTString; the runtime variant just forwards both
 * constructors.
 */
using System;

namespace JTCore
{
	public class JTException: System.Exception
	{

		public JTException(): base() {}

		public JTException( JTString s ): base( s.CSString ) {}
	}

	public class JTRuntimeException: JTException {

		public JTRuntimeException(): base() {}

		public JTRuntimeException( JTString s ): base( s ) {}
	}
}
