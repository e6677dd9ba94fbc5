/*
 * Exposes general endpoints under api/General: a captcha check, a contact-form relay and a full
 * cache purge. The captcha check decrypts the submitted digit code and compares it with the typed
 * code. It then records the encrypted value in the process-wide MemoryCache so that value is
 * refused on a repeat. RemoveCache empties that same cache, so it also forgets which codes were
 * already used.
 */
using Mars.Facade;
using Mars.Infrastructure;
using Mars.Infrastructure.Cryptography;
using Mars.WebAPI.Filter;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web.Http;

namespace Mars.WebAPI.Controllers
{
    [RoutePrefix("api/General")]
    [System.Web.Http.Cors.EnableCors(origins: "*", headers: "*", methods: "*")]
    public class GeneralController : ApiController
    {
        private readonly IMemberFacade memberFacade = ObjectFactory.Container.GetInstance<MemberFacade>();

        [HttpGet]
        [Route("CheckCorrectCaptchaCode")]
        public OperationResult<bool> CheckCorrectCaptchaCode(string captchaCode, string digitCode)
        {
            OperationResult<bool> resultFacade = new OperationResult<bool>();
            try
            {
                // The encrypted digitCode holds the expected answer. Spaces are turned back into
                // '+' before the Base64 round trip, because a '+' in a query string arrives as a
                // space. The cache insert runs only after the codes match, and Add returns false
                // when the key already exists.
                string result = Cryptography.DecryptAsymmetric(digitCode);

                // a solved code passes once: it is remembered for a day and a repeat is refused
                if (result == captchaCode && System.Runtime.Caching.MemoryCache.Default.Add("CheckCorrectCaptchaCode" + Convert.ToBase64String(Convert.FromBase64String(digitCode.Replace(" ", "+"))), captchaCode, DateTimeOffset.UtcNow.AddDays(1)))
                {
                    resultFacade.Result = true;
                }
                else
                {
                    resultFacade.AddError(new Error { Description = "کد امنیتی وارد شده صحیح نمی باشد." });
                }

            }
            catch (Exception error)
            {
                // Takes the line number of the top stack frame, which is 0 when no symbol file is
                // loaded.
                var line = new StackTrace(error, true).GetFrame(0).GetFileLineNumber();
                resultFacade.AddError(new Error { Description = line + error.Message + (error.InnerException) });
            }

            return resultFacade;
        }


        [HttpPost]
        [Route("contactForm")]
        public OperationResult contactForm(ContactFormDTO contactForm)
        {
            var result = new OperationResult();
            // A null body returns an empty result without calling the facade.
            if (contactForm != null)
                result = memberFacade.EmailContactForm(contactForm);

            return result;
        }

        [Route("RemoveCache")]
        [HttpPost]
        [AuthorizeApiController]
        public int RemoveCache()
        {
            //Get all cached keys
            var cache = System.Runtime.Caching.MemoryCache.Default;
            // The keys are copied to a list first, so entries are removed without changing the
            // cache while it is being enumerated.
            var allKeys = cache.Select(kvp => kvp.Key).ToList();

            // delete all cached keys
            foreach (var key in allKeys)
            {
                cache.Remove(key);
            }
            // Always returns 1.
            return 1;
        }
    }
}
