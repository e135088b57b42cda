namespace Update
{
    // 解压结果枚举
    public enum UnCompressResults
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success,

        /// <summary>
        /// 被解压的对象不存在
        /// </summary>
        SourceObjectNotExist,

        /// <summary>
        /// 密码错误
        /// </summary>
        PasswordError,

        /// <summary>
        /// 未知错误
        /// </summary>
        UnKnown
    };
}
