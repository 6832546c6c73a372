/*
 * Static numeric helpers for game logic: a value that shrinks as t grows, a jump-related quotient,
 * random integers built on JTMath.random, clamping for three numeric types, and a bit test of a
 * packed key state. Only the random helpers read anything beyond their arguments.
 */
using JTCore;

namespace JTAppBase
{
    public class GameLogicUtil : JTObject
    {
        /// <summary>
        /// Computes start*k/(k+t) with integer division. For example start=100, k=10, t=10 gives
        /// 50, and t=0 gives start back.
        /// </summary>
        public static int zenkin(int start, int k, int t)
        {
            return start * k / (k + t);
        }

        public static float fzenkin(float start, float k, float t)
        {
            return start * k / (k + t);
        }

        public static double fzenkin(double start, double k, double t)
        {
            return start * k / (k + t);
        }

        /// <summary>
        /// d is 2s - v0, and when it is zero the method returns 0 instead of dividing. Example:
        /// v0=10, s=10 gives d=10 and a result of -10.
        /// </summary>
        public static double calcJumpA_Top(double v0, double s)
        {
            double d = -v0 + 2.0 * s;
            if (d == 0.0)
            {
                return 0.0;
            }
            return -v0 * v0 / d;
        }

        public static int random(int end)
        {
            return (int)(JTMath.random() * end);
        }

        public static int random(int begin, int end)
        {
            // Shifts the value from random(end - begin) up by begin, so the width of the range is
            // end - begin.
            return begin + GameLogicUtil.random(end - begin);
        }

        public static float getFloatRandom()
        {
            return (float)JTMath.random();
        }

        /// <summary>
        /// Clamps val into min..max. When min &gt; max the lower check runs first, so values below
        /// min return min.
        /// </summary>
        public static int getMinMax(int val, int min, int max)
        {
            if (val < min)
            {
                return min;
            }
            if (val > max)
            {
                return max;
            }
            return val;
        }

        public static float getMinMax(float val, float min, float max)
        {
            if (val < min)
            {
                return min;
            }
            if (val > max)
            {
                return max;
            }
            return val;
        }

        public static double getMinMax(double val, double min, double max)
        {
            if (val < min)
            {
                return min;
            }
            if (val > max)
            {
                return max;
            }
            return val;
        }

        public static bool keyIsDown(int keyState, int keyIndex)
        {
            // Shift binds tighter than &, so this tests bit keyIndex alone. keyState 0b1010 reads
            // as down for KEY_DOWN (1) and as up for KEY_UP (0).
            return (keyState & 1 << keyIndex) != 0;
        }
    }

}
