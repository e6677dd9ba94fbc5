/*
 * Byte-backed delivery progress: not sent is 0, sent is 1 and delivered is 2.
 */
namespace Mars.Infrastructure
{
    public enum SendingStatus : byte
    {
        NOTSENT = 0,
        SENT = 1,
        DELIVERED = 2,
    }
}
