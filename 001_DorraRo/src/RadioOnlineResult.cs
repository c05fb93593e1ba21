/*
 * Outcome of bringing a radio online; zero means success, nonzero means failure.
 */
namespace DorraRo
{
    public enum RadioOnlineResult
    {
        PASSWORD_ERROR = 2,
        FAILURES = 1,
        SUCCESS = 0
    }
}
