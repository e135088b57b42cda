/*
 * Encrypts a string with DES into uppercase hex and decrypts such hex back into a string. Both
 * methods normalize the key to exactly eight characters in the same way and use those bytes as
 * both key and IV, so text can only be read back with a key that normalizes to the same eight
 * characters. Text is converted with the system default code page on both sides.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Update
{
    public class DESCrypt
    {
        /// <summary> 
        /// DES加密算法 
        /// </summary> 
        /// <param name="pToEncrypt">加密字符串</param> 
        /// <param name="sKey">密钥,取前8位</param> 
        public static string string_Encrypt(string pToEncrypt, string sKey)
        {
            // Empty input gives an empty string here, while string_Decrypt gives null for empty
            // input.
            if (pToEncrypt == "")
                return "";
            // Short keys get a fixed eight-character suffix and are then cut to eight, so a key
            // "abc" becomes "abcKEY_P".
            if (sKey.Length < 8)
                sKey += "KEY_PAD_";
            if (sKey.Length > 8)
                sKey = sKey.Substring(0, 8);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt);
            des.Key = Encoding.Default.GetBytes(sKey);
            des.IV = Encoding.Default.GetBytes(sKey);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                // Each cipher byte becomes two uppercase hex digits; with DES's 8-byte blocks the
                // output length is a multiple of 16 characters.
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();
        }

        /// <summary> 
        /// DES解密 
        /// </summary> 
        /// <param name="pToDecrypt">解密字符串</param> 
        /// <param name="sKey">密钥,取前8位</param> 
        public static string string_Decrypt(string pToDecrypt, string sKey)
        {
            if (pToDecrypt == "")
                return null;
            if (sKey.Length < 8)
                sKey += "KEY_PAD_";
            if (sKey.Length > 8)
                sKey = sKey.Substring(0, 8);
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // Hex pairs are read back into bytes; an odd trailing character is ignored, and a
                // non-hex pair throws, which returns null.
                byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
                for (int x = 0; x < pToDecrypt.Length / 2; x++)
                {
                    inputByteArray[x] = (byte)Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16);
                }
                des.Key = Encoding.Default.GetBytes(sKey);
                des.IV = Encoding.Default.GetBytes(sKey);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock checks and strips the padding; a wrong key usually fails here
                // and the catch returns null.
                cs.FlushFinalBlock();

                return Encoding.Default.GetString(ms.ToArray());
            }
            catch
            {
                return null;
            }
        }
    }
}
