/*
 * Address repository keyed by int, adding a lookup of one member's addresses.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface IAddressRepository : IRepository<Address, int> , IReadOnlyRepository<Address,int>
    {
        List<Address> GetMemberAddress(int Id);
    }
}
