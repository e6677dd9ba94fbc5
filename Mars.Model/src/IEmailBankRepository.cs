/*
 * EmailBank repository keyed by int, with an added lookup of one entry by email address.
 */
using Mars.Infrastructure;
using System;

namespace Mars.Model
{
    public interface IEmailBankRepository : IRepository<EmailBank,int> , IReadOnlyRepository<EmailBank , int>
    {
        EmailBank FindByEmail(String email);
    }
}
