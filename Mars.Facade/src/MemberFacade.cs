/*
 * Declares the constructor of the partial MemberFacade: the unit of work, every repository and the
 * email service arrive through it and are kept in readonly fields that the other partial
 * declarations use. Those methods read and change entities through the repositories and save
 * changes by calling _unitOfWork.Commit.
 */
using System;
using System.Collections.Generic;
using Mars.Infrastructure;
using Mars.Infrastructure.Email;
using Mars.Model;

namespace Mars.Facade
{
    public partial class MemberFacade : IMemberFacade
    {
        /// <summary>
        /// Shared by every write in the facade; each write that saves ends with a Commit on it.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly IAddressRepository _addressRepository;
        private readonly IMemberRepository _memberRepository;
        private readonly IIOHeaderRepository _ioHeaderRepository;
        private readonly ICityRepository _cityRepository;
        private readonly IProvinceRepository _provinceRepository;
        private readonly IStatisticRepository _statisticRepository;
        private readonly IRefferalRepository _refferalRepository;
        private readonly IEmailService _emailService;

        /// <summary>
        /// Stores each dependency as given; the facade creates none of them itself.
        /// </summary>
        public MemberFacade(IUnitOfWork unitOfWork, IAddressRepository addressRepository, IMemberRepository memberRepository, IIOHeaderRepository ioHeaderRepository, ICityRepository cityRepository, IProvinceRepository provinceRepository, IStatisticRepository statisticRepository, IRefferalRepository refferalRepository, IEmailService emailService)
        {
            _unitOfWork = unitOfWork;
            _addressRepository = addressRepository;
            _memberRepository = memberRepository;
            _ioHeaderRepository = ioHeaderRepository;
            _cityRepository = cityRepository;
            _provinceRepository = provinceRepository;
            _statisticRepository = statisticRepository;
            _refferalRepository = refferalRepository;
            _emailService = emailService;
        }
    }
}
