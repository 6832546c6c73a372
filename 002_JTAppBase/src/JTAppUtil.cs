/*
 * Static helpers. They compute a CRC-32 over text or bytes, count seconds since the Unix epoch,
 * turn packed ARGB integers into premultiplied XNA colours, format bytes as upper-case hex, and
 * URL-encode strings.
 */
using System;
using System.Text;

using JTCore;

using Microsoft.Xna.Framework;

namespace JTAppBase
{
    public class JTAppUtil : JTObject
    {
        private const string hexChars__ = "0123456789ABCDEF";

        public static void append(JTStringBuilder sb, int v)
        {
            sb.append(v);
        }

        public static UInt32 calcCrc32(string s)
        {
            // Text is hashed as its UTF-8 bytes.
            return calcCrc32(Encoding.UTF8.GetBytes(s));
        }

        public static UInt32 calcCrc32(byte[] data)
        {
            // Bitwise reflected CRC-32: the register starts at all ones, each byte's bits are
            // shifted out from the low end, and the result is inverted at the end.
            UInt32 crc = 0xffffffff;
            foreach (byte b in data)
            {
                crc = crc ^ b;
                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 0x01) != 0)
                    {
                        crc = (crc >> 1) ^ 0xEDB88320;
                    }
                    else
                    {
                        crc = crc >> 1;
                    }
                }
            }
            return crc ^ 0xffffffff;
        }

        public static long getSecondsAfter1970(DateTime d)
        {
            DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Local and unspecified times are converted to UTC first. The cast then drops the
            // fractional seconds.
            return (long)(d.ToUniversalTime() - origin).TotalSeconds;
        }

        public static Color getColorOfARGB(int argb)
        {
            // The mask after each shift undoes sign extension when the alpha byte is 0x80 or more.
            int alpha = (argb >> 24) & 0xff;
            int red = (argb >> 16) & 0xff;
            int green = (argb >> 8) & 0xff;
            int blue = (argb) & 0xff;

            // Full alpha skips premultiplication so 255 stays exact. Other alphas scale with >> 8:
            // 0x80FF0000 gives red 255*128>>8 = 127 at alpha 128.
            if (alpha == 255) return new Color(red, green, blue, 255);
            else return new Color((red * alpha) >> 8, (green * alpha) >> 8, (blue * alpha) >> 8, alpha);
        }

        public static string byteToHexString(byte b) {
            // The high nibble comes first, so 0x0F gives "0F".
            return hexChars__.Substring((b >> 4) & 0xf, 1) + hexChars__.Substring(b & 0xf, 1);
        }
        public static string bytesToHexString(byte[] bytes) {
            string ret = "";
            foreach (byte b in bytes) {
                ret += byteToHexString(b);
            }
            return ret;
        }

        public static string urlencode(string v) {
            return System.Net.HttpUtility.UrlEncode(v);
        }
    }
}
