/*
 * Mutable text buffer over StringBuilder; append overloads return the builder so calls chain,
 * while insert and setLength modify it in place.
 */
using System.Text;

namespace JTCore
{
	public class JTStringBuilder: JTObject 
	{
		StringBuilder impl_ = new StringBuilder();

		public JTStringBuilder append( JTString p )
		{
			// A null JTString appends nothing, since the null-conditional yields null and
			// StringBuilder ignores a null string.
			impl_.Append( p?.CSString );
			return this;
		}

		public JTStringBuilder append( string p )
		{
			impl_.Append( p );
			return this;
		}

		public JTStringBuilder append( int p )
		{
			impl_.Append( p );
			return this;
		}

		public JTStringBuilder append( float p )
		{
			impl_.Append( p );
			return this;
		}

		public JTStringBuilder append( double p )
		{
			impl_.Append( p );
			return this;
		}

		public JTStringBuilder append( bool p )
		{
			impl_.Append( p );
			return this;
		}

		public JTStringBuilder append( char p )
		{
			impl_.Append( p );
			return this;
		}

		/// <summary>
		/// Unlike the JTString overload, a null argument throws here because ToString is called on
		/// it.
		/// </summary>
		public JTStringBuilder append( object p )
		{
			impl_.Append( p.ToString() );
			return this;
		}

		public void insert( int idx, JTString str )
		{
			impl_.Insert( idx, str.CSString );
		}

		public int length()
		{
			return impl_.Length;
		}

		public void setLength( int p )
		{
			impl_.Length = p;
		}

		public override string ToString()
		{
			return impl_.ToString();
		}
	}
}
