using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A referral code and the member who signed up with it; Status 0 means the code is open.
    /// </summary>
    public class Refferal : BaseEntity<int>, IAggregateRoot
    {
        public int Refferal_id { get; set; }

        public string RefCode { get; set; }

        public int Status { get; set; }

        public int SignedMember_Id { get; set; }
    }
}
