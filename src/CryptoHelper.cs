/// <summary>
/// Holds one shared key, decoded once by PRanDataEncrypt.DecodeString when the class is first used,
/// and hands it to DESCrypt to encrypt text into hex and decrypt it back; a null input returns null
/// without calling DESCrypt.
/// </summary>
public static class CryptoHelper
{
    public static string Password = Update.PRanDataEncrypt.DecodeString("CEnxoNEY4FsOERnnoGgnwhLxHjUD8WYy1TbqWcsJ8D8tL4jkgjWiGUGOJXvLH3hxy7cjiZ7G");
    /// <summary>
    /// DES方式加密数据
    /// </summary>
    /// <param name="QStr">加密字符串</param>
    public static string Encrypt(string QStr)
    {
        if (QStr != null)
            return Update.DESCrypt.string_Encrypt(QStr, Password);
        return null;
    }
    /// <summary>
    /// DES方式解密
    /// </summary>
    /// <param name="QStr">解密字符串</param>
    public static string Decrypt(string QStr)
    {
        if (QStr != null)
            return Update.DESCrypt.string_Decrypt(QStr, Password);
        return null;
    }
}
