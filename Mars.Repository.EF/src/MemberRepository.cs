/*
 * Looks up Member rows for the generic Repository base, by Member_Id, email or user name. Each
 * lookup returns the first match or null.
 */
using System.Linq;

using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class MemberRepository : Repository<Member, int>, IMemberRepository
    {
        public MemberRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "Member";
        }

        public override System.Linq.IQueryable<Member> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Member>();
        }

        public override Member FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Member_Id == Id);
        }

        /// <summary>
        /// Uses exact equality on Email. If several members share an address, the first row the
        /// query yields is returned.
        /// </summary>
        public Member FindByEmail(string email)
        {
            return GetObjectSet().FirstOrDefault(it => it.Email == email);
        }

        /// <summary>
        /// Uses exact equality on UserName. It returns null when no member has that name.
        /// </summary>
        public Member FindByUserName(string userName)
        {
            return GetObjectSet().FirstOrDefault(it => it.UserName == userName);
        }
    }
}
