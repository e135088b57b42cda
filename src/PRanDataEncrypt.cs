/*
 * Turns a string of character pairs back into bytes with the 62-character table randStr, then into
 * text with the default code page. In each pair, the first character's table index is the low
 * value; the second's index is split into index / 8, a multiplier of 62, and index % 8, an XOR
 * mask. A null or odd-length input throws and returns an empty string.
 */
using System;
using System.Text;

namespace Update
{
    public static class PRanDataEncrypt
    {
        private static string randStr = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789abcdefghijklmnopqrstuvwxyz";
        public static string DecodeString(string str)
        {
            try
            { 
                int idx, tmp, l;
                int c = 0;
                int count = randStr.Length;
                byte[] res = new byte[str.Length / 2];
                for (int i = 0; i < str.Length; i += 2)
                {
                    tmp = randStr.IndexOf(str[i]);
                    l = randStr.IndexOf(str[i + 1]);
                    idx = l / 8;
                    l -= idx * 8;
                    // For the pair "BJ": tmp is 1 and l is 9, so idx is 1 and l is 1, giving 62 +
                    // 1 = 63, then 63 XOR 1 = 62.
                    res[c] = (byte)(idx * count + tmp);
                    res[c] = (byte)(res[c] ^ l);
                    c++;
                }
                return Encoding.Default.GetString(res);
            }
            catch {
                return "";
            }
        }
    }
}
