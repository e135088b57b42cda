/*
 * Two-valued outcome of a process: success or failure.
 */
namespace Update
{
    // 过程结果
    public enum ProcessResults
    {
        /// <summary>
        /// First member, so default(ProcessResults) is Success.
        /// </summary>
        Success,
        Failed
    }
}
