/*
 * Declares three plain request models that carry member ids, tokens, passwords and text, plus an
 * ApiController subclass that defines no actions of its own.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Http;
using System.Web.Http.Cors;
using Mars.Facade;
using Mars.Infrastructure;
using Mars.Model;
using Mars.WebAPI.Filter;
using Newtonsoft.Json;
using Mars.Infrastructure.Cryptography;
using System.Web.Http.Description;
using System.Net.NetworkInformation;


namespace Mars.WebAPI.Controllers
{
    /// <summary>
    /// Pairs a LetMeKnow entity with a list of integer type ids and a member token string.
    /// </summary>
    public class LetMeKnowViewModel
    {
        public LetMeKnow LetMeKnow { set; get; }
        public IList<int> LetMeKnowTypes { set; get; }

        public string MemberToken { set; get; }
    }

    /// <summary>
    /// Carries the member id as a string with the current, new and confirmation passwords; no
    /// validation happens here.
    /// </summary>
    public class PasswordViewModel
    {
        public string Member_Id { set; get; }
        public string CurrentPassword { set; get; }
        public string NewPassword { set; get; }
        public string ConfirmPassword { set; get; }
    }

    public class PersonalSentenceViewModel
    {
        public string Member_Id { set; get; }
        public string Sentence { set; get; }
    }

    public class HomeController : ApiController
    {
    }
}
