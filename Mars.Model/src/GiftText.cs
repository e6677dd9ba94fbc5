using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A ready-made gift message offered at checkout.
    /// </summary>
    public class GiftText : BaseEntity<int>, IAggregateRoot
    {
        public int GiftText_Id { get; set; }

        public string Text { get; set; }
    }
}
