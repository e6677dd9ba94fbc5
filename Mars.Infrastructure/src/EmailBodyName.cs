/*
 * Names three email body kinds, numbered implicitly 0, 1 and 2.
 */
namespace Mars.Infrastructure
{
    public enum EmailBodyName
    { ChangePassword, Factor,RegisterConfirmation}
}
