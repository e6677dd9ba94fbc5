using System;
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Facade
{
    public partial class MemberFacade : IMemberFacade
    {
        private readonly IUnitOfWork _unitOfWork;

        public MemberFacade(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }
    }
}
