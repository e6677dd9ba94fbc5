/*
 * Byte-backed status for pending, registered or rejected, valued 0 to 2.
 */
namespace Mars.Infrastructure
{
    public enum LocalStatus : byte
    {
        PENDING=0,
        REGISTERED=1,
        REJECTED=2
    }
}
