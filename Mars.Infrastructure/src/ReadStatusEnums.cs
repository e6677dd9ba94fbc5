/*
 * Reading states start at 1, so the default value 0 matches no member.
 */
namespace Mars.Infrastructure
{
    public enum ReadStatusEnums
    {
        ReadBook = 1,
        UnReadBook = 2,
        WishToRead = 3
    }
}
