/*
 * Gives a List of JTObject subtypes lowercase methods; each one forwards to the private list, so
 * index rules and exceptions are the List's own.
 */
using System.Collections.Generic;

namespace JTCore
{
	public class JTArrayList<T>: JTObject where T : JTObject
	{
		public void add( T obj )
		{
			impl_.Add( obj );
		}

		public void insert( int idx, T obj )
		{
			impl_.Insert( idx, obj );
		}

		public void clear()
		{
			impl_.Clear();
		}

		public T get( int idx )
		{
			return impl_[ idx ];
		}

		public void set( int idx, T obj )
		{
			impl_[ idx ] = obj;
		}

		public int size()
		{
			return impl_.Count;
		}

		public void remove( int idx )
		{
			impl_.RemoveAt( idx );
		}

		public void ensureCapacity( int size )
		{
			// Capacity only grows; smaller requests are ignored.
			if( size > impl_.Capacity )
				impl_.Capacity = size;
		}

		List<T> impl_ = new List<T>();
	}
}
