/*
 * Reads Refferal rows by id, referral code or signed member. Each lookup returns the first match
 * or null.
 */
using System.Linq;

using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class RefferalRepository : Repository<Refferal, int>, IRefferalRepository
    {
        public RefferalRepository(EFUnitOfWork uow) : base(uow) { }

        public override Refferal FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Refferal_id == Id);
        }

        public Refferal FindByRefCode(string refCode)
        {
            // Only rows whose Status is 0 can match. A code present only with another status
            // yields null.
            return GetObjectSet().FirstOrDefault(it => it.RefCode == refCode && it.Status == 0);
        }

        public Refferal FindBySigndMember(int signedMember_Id)
        {
            // Matches on the SignedMember_Id column; with several rows for one member, the first
            // is returned.
            return GetObjectSet().FirstOrDefault(it => it.SignedMember_Id == signedMember_Id);
        }

        public override string GetEntitySetName()
        {
            return "Refferal";
        }

        public override System.Linq.IQueryable<Refferal> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Refferal>();
        }
    }
}
