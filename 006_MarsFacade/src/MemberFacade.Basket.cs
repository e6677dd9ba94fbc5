using System;
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Facade
{
    public partial class MemberFacade
    {
        public OperationResult<IList<AddressDTO>> GetAddresses(int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult RemoveAddress(AddressDTO addressDTO)
        {
            throw new NotImplementedException();
        }
    }
}
