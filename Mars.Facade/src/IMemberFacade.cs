/*
 * Defines the member operations of the facade: profile reads and writes, registration, addresses,
 * orders, city and province lists, visit statistics and referral codes. Most calls report failures
 * as OperationResult errors, while the list calls and the statistic update return plain values.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Facade
{
    public interface IMemberFacade
    {
        OperationResult EmailContactForm(ContactFormDTO contactForm);
        OperationResult<MemberDTO> GetMemberInfo(int memberId);
        OperationResult<MemberDTO> GetMemberToCompleteRegistration(int memberId);
        OperationResult<MemberDTO> GetProfileInfo(int memberId);
        OperationResult CreateExternalNewMember(MemberDTO memberDTO);
        OperationResult UpdateMemberInfo(MemberDTO memberDTO);
        IList<OrderDetailDTO> GetTransactionDetail(int memberId);
        IList<CityDTO> GetCityList();
        IList<CityDTO> GetCityListByProvinceId(int province_Id);
        IList<ProvinceDTO> GetProvinceList();
        OperationResult<IList<AddressDTO>> GetAddresses(int memberId);
        OperationResult RemoveAddress(AddressDTO addressDTO);
        /// <summary>
        /// Returns nothing, so an unknown statistic id goes unreported.
        /// </summary>
        void UpdateStatistic(int memberId, long statisticId);
        OperationResult<StatisticsViewModel> GetStatistics();
        OperationResult InsertRefferal(ReffererDTO refferalDTO);
        OperationResult UpdateRefferal(ReffererDTO refferalDTO);
    }
}
