/*
 * Reads Address rows through an object set built on the context shared for the current request or
 * thread. FindBy returns null when no row has that id.
 */
using System.Collections.Generic;
using System.Linq;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class AddressRepository : Repository<Address, int>, IAddressRepository
    {
        public AddressRepository(EFUnitOfWork uow) : base(uow) { }

        public override Address FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Address_Id == Id);
        }

        public List<Address> GetMemberAddress(int Id)
        {
            // Matches through each address's Member link; a member with no addresses gives an
            // empty list.
            return GetObjectSet().Where(it => it.Member.Member_Id == Id).ToList();
        }
        public override string GetEntitySetName()
        {
            return "Address";
        }

        public override IQueryable<Address> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Address>();
        }
    }
}
