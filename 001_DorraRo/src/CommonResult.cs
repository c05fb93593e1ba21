namespace DorraRo
{
    /// <summary>
    /// Result of an answer: 0 is success, as with StateBase._result.
    /// </summary>
    public enum CommonResult
    {
        SUCCESS = 0,
        FAILURE = 1
    }
}
