/*
 * Data carriers for members and what belongs to them: addresses, cities, provinces, referral
 * codes, the contact form and site-wide counts. MemberFacade fills and reads them; they hold no
 * rules of their own.
 */
namespace Mars.Facade
{
    /// <summary>
    /// MemberResult fills every field except MemberToken and Password; UpdateMemberInfo finds the
    /// member through MemberToken and ignores Email, UserName and Password.
    /// </summary>
    public class MemberDTO
    {
        public string MemberToken { get; set; }
        public string Name { get; set; }
        public string Family { get; set; }
        public string Email { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Mobile { get; set; }
        public string Tell { get; set; }
        public string BirthDate { get; set; }
        public string RegisterDate { get; set; }
    }

    /// <summary>
    /// GetAddresses sets Member_Id from its argument and leaves EncryptMember_Id null;
    /// RemoveAddress reads only Member_Id and Address_Id.
    /// </summary>
    public class AddressDTO
    {
        public int Address_Id { get; set; }
        public int Member_Id { get; set; }
        public string EncryptMember_Id { get; set; }
        public string Person { get; set; }
        public string PostalCode { get; set; }
        public string Mobile { get; set; }
        public string Phone { get; set; }
        public string Address1 { get; set; }
        public CityDTO CityDTO { get; set; }
    }

    public class CityDTO
    {
        public int City_Id { get; set; }
        public string CityName { get; set; }
        /// <summary>
        /// Holds 0 when the city's distance type is unset.
        /// </summary>
        public int DistanceType_Id { get; set; }
    }

    public class ProvinceDTO
    {
        public int Province_Id { get; set; }
        public string ProvinceName { get; set; }
    }

    /// <summary>
    /// InsertRefferal and UpdateRefferal key on Member_Id and read RefCode.
    /// </summary>
    public class ReffererDTO
    {
        public int Member_Id { get; set; }
        public string memberToken { get; set; }
        public string RefCode { get; set; }
    }

    public class ContactFormDTO
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
    }

    public class StatisticsViewModel
    {
        /// <summary>
        /// Each count is nullable and is copied as it comes from the statistic repository.
        /// </summary>
        public int? MemberCount { get; set; }
        public int? ItemCount { get; set; }
        public int? SumStoreQuantity { get; set; }
        public int? SoldItemCount { get; set; }
        public int? VisitorTodayCount { get; set; }
        public int? AllVisitorCount { get; set; }
    }
}
