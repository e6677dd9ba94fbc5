using System;
using System.Collections.Generic;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Facade
{
    public partial class MemberFacade : IMemberFacade
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IAddressRepository _addressRepository;

        public MemberFacade(IUnitOfWork unitOfWork, IAddressRepository addressRepository)
        {
            _unitOfWork = unitOfWork;
            _addressRepository = addressRepository;
        }
    }
}
