namespace Update
{
    // 压缩结果枚举
    public enum CompressResults
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success,

        /// <summary>
        /// 被压缩的对象不存在
        /// </summary>
        SourceObjectNotExist,

        /// <summary>
        /// 未知错误
        /// </summary>
        UnKnown
    };
}
