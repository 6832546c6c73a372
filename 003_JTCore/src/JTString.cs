/*
 * Immutable wrapper around a .NET string; every operation that changes text returns a new
 * JTString. Equality and hashing use the string contents, so equal texts match in hash-based
 * collections.
 */
using System;

namespace JTCore
{
	public class JTString: JTObject 
	{
		string impl_;

		public JTString()
		{
			impl_ = "";
		}
		public JTString( string s )
		{
			impl_ = s;
		}

		public string CSString
		{
			get { return impl_; }
		}

		public int length()
		{
			return impl_.Length;
		}

		public override String ToString()
		{
			return impl_;
		}

		public override JTString jtToString()
		{
			return this;
		}

		public override bool Equals(object rhs)
		{
			if( rhs is JTString )
			{
				JTString r = (JTString) rhs;
				return impl_.Equals( r.impl_ );
			}
			return base.Equals( rhs );
		}

		public override int GetHashCode()
		{
			return impl_.GetHashCode();
		}

		public JTString concat( JTString rhs )
		{
			return new JTString( impl_ + rhs.impl_ );
		}

		public JTString substring( int b )
		{
			return new JTString( impl_.Substring( b ) );
		}

		/// <summary>
		/// Takes begin and end indexes, not a length: substring(1, 4) of "abcdef" gives "bcd".
		/// </summary>
		public JTString substring( int b, int e )
		{
			return new JTString( impl_.Substring( b, e - b ) );
		}

		public static JTString EMPTY_STRING = new JTString( "" );
	}
}
