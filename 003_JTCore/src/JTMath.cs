/*
 * Static math helpers that forward to System.Math, overloaded for int, float and double, plus a
 * uniform random value from one shared generator.
 */
using System;

namespace JTCore
{
	public class JTMath
	{
		public const double PI = System.Math.PI;


		public static int max( int lhs, int rhs )
		{
			return System.Math.Max( lhs, rhs );
		}
		public static float max( float lhs, float rhs )
		{
			return System.Math.Max( lhs, rhs );
		}
		public static double max( double lhs, double rhs )
		{
			return System.Math.Max( lhs, rhs );
		}

		public static int min( int lhs, int rhs )
		{
			return System.Math.Min( lhs, rhs );
		}
		public static float min( float lhs, float rhs )
		{
			return System.Math.Min( lhs, rhs );
		}
		public static double min( double lhs, double rhs )
		{
			return System.Math.Min( lhs, rhs );
		}

		/// <summary>
		/// For int, Math.Abs of MIN_VALUE throws OverflowException because its positive value does
		/// not fit.
		/// </summary>
		public static int abs( int v )
		{
			return System.Math.Abs( v );
		}
		public static float abs( float v )
		{
			return System.Math.Abs( v );
		}
		public static double abs( double v )
		{
			return System.Math.Abs( v );
		}

		public static double pow( double x, double y )
		{
			return System.Math.Pow( x, y );
		}

		public static double sin( double v )
		{
			return System.Math.Sin( v );
		}
		public static double cos( double v )
		{
			return System.Math.Cos( v );
		}
		public static double tan( double v )
		{
			return System.Math.Tan( v );
		}
		/// <summary>
		/// Arguments are y first, then x; the result is the angle in radians, e.g. atan2(1, 1) is
		/// PI/4.
		/// </summary>
		public static double atan2( double y, double x )
		{
			return System.Math.Atan2( y, x );
		}
		public static double sqrt( double v )
		{
			return System.Math.Sqrt( v );
		}

		public static Random random_ = new Random();
		/// <summary>
		/// Returns a value in [0, 1) from the single shared generator, so successive calls continue
		/// one sequence.
		/// </summary>
		public static double random()
		{
			return random_.NextDouble();
		}

	}
}
