// Stand-in for the Mellat bank payment gateway (its web service's verify call, not reachable here): a payment is
// verified only when the caller (a test) has set Paid; otherwise the bank answers unpaid.
namespace Mars.Facade.Stubs
{
    public static class MellatGateway
    {
        public static bool Paid { get; set; }

        public static bool Verify(long saleOrderId, long saleReferenceId)
        {
            return Paid;
        }
    }
}
