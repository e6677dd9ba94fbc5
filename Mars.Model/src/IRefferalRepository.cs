/*
 * Refferal repository keyed by int, adding single lookups by ref code and by signed member id.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IRefferalRepository : IRepository<Refferal,int> , IReadOnlyRepository<Refferal , int>
    {
        Refferal FindByRefCode(string refCode);
        Refferal FindBySigndMember(int signedMember_Id);
        
    }
}
