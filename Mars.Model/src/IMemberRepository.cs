/*
 * Member repository keyed by int, adding single-member lookups by email and by user name.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IMemberRepository : IRepository<Member , int> , IReadOnlyRepository<Member , int>
    {
        Member FindByEmail(string email);
        Member FindByUserName(string userName);
    }
    
}
