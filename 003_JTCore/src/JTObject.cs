/*
 * Base type whose text, equality and hash methods default to the .NET object overrides.
 */
namespace JTCore
{
	public class JTObject
	{
		public virtual JTString jtToString()
		{
			return new JTString( ToString() );
		}

		public virtual bool jtEquals( JTObject rhs )
		{
			return Equals( rhs );
		}

		public virtual int hashCode()
		{
			return GetHashCode();
		}
	}
}
