/*
 * Notification triggers numbered implicitly from 0 in declaration order, so inserting or
 * reordering members changes the values of the members after them.
 */
namespace Mars.Infrastructure
{
    public enum NotificationFor
    {Send_RegisterConfirmation,
        Send_ChangePassword,
        Send_Payment,
        Send_Payment_CashOnDelivery,
        Send_AfterLogin,
        Send_AfterReplayComment,
        Send_ItemToFriends,
        Send_NewPassWord,
        Send_ContactForm,
        Send_OrderBook,
        Send_BonCard,
        Send_RefferalLink,
        Send_AfterRegister,
        Send_AfterRegisterForAdmin,
    }
}
