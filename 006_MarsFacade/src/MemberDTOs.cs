namespace Mars.Facade
{
    public class MemberDTO
    {
    }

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
        public int DistanceType_Id { get; set; }
        public string CityName { get; set; }
    }

    public class ProvinceDTO
    {
    }

    public class ReffererDTO
    {
        public int Member_Id { get; set; }
        public string memberToken { get; set; }
    }

    public class ContactFormDTO
    {
    }

    public class StatisticsViewModel
    {
    }
}
