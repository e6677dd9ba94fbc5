/*
 * Member image kinds, where the default value 0 is NotValid.
 */
namespace Mars.Infrastructure
{
   public enum MemberImageType
    {
        NotValid,
        Profile,
        Small
    }
}
