using System;
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Facade
{
    public partial class MemberFacade
    {
        public OperationResult EmailContactForm(ContactFormDTO contactForm)
        {
            throw new NotImplementedException();
        }

        public OperationResult<MemberDTO> GetMemberInfo(int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<MemberDTO> GetMemberToCompleteRegistration(int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<MemberDTO> GetProfileInfo(int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult CreateExternalNewMember(MemberDTO memberDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult UpdateMemberInfo(MemberDTO memberDTO)
        {
            throw new NotImplementedException();
        }

        public IList<OrderDetailDTO> GetTransactionDetail(int memberId)
        {
            throw new NotImplementedException();
        }

        public IList<CityDTO> GetCityList()
        {
            throw new NotImplementedException();
        }

        public IList<CityDTO> GetCityListByProvinceId(int province_Id)
        {
            throw new NotImplementedException();
        }

        public IList<ProvinceDTO> GetProvinceList()
        {
            throw new NotImplementedException();
        }

        public void UpdateStatistic(int memberId, long statisticId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<StatisticsViewModel> GetStatistics()
        {
            throw new NotImplementedException();
        }

        public OperationResult InsertRefferal(ReffererDTO refferalDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult UpdateRefferal(ReffererDTO refferalDTO)
        {
            throw new NotImplementedException();
        }
    }
}
