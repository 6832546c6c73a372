/*
 * Boxes an int as a JTObject, with decimal text conversion both ways and value-based equality
 * against other JTInteger instances.
 */
namespace JTCore
{
	public class JTInteger: JTObject 
	{
		public const int MAX_VALUE = 0x7fffffff;
		public const int MIN_VALUE = unchecked((int)0x80000000);

		int	value_;

		public JTInteger( int value )
		{
			value_ = value;
		}

		public override JTString jtToString()
		{
			return jtToString( value_ );
		}

		public static JTString jtToString( int a )
		{
			return new JTString( a.ToString() );
		}

		public static int parseInt( JTString a )
		{
			// int.Parse throws on non-numeric or out-of-range text rather than returning a
			// default.
			return int.Parse( a.CSString );
		}

		public int intValue()
		{
			return value_;
		}


		public override bool jtEquals( JTObject rhs )
		{
			return ( rhs is JTInteger ) && ( value_ == ((JTInteger) rhs).value_ );
		}

	}
}
