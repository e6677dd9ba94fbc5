/*
 * Payment methods are numbered from 1, so 0 names no member.
 */
namespace Mars.Infrastructure
{
    public enum PaymentTypeValue
    {
        cashOnDelivery = 1,
        OnlinePayment = 2,
        cashOnDelivery_pos = 3

    }
}
