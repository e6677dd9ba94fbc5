/*
 * Sends requests through an in-memory Web API server set up by the site's own registration, and
 * checks which routes need a signed-in caller. Also checks the captcha comparison in both
 * controllers and the cache-clearing action.
 */
using System.Net;
using System.Net.Http;
using System.Runtime.Caching;
using System.Security.Principal;
using System.Web.Http;
using System.Web.Http.Controllers;
using Mars.Infrastructure.Cryptography;
using Mars.WebAPI;
using Mars.WebAPI.Controllers;
using Xunit;

namespace Mars.Tests
{
    public class WebTests
    {
        /// <summary>
        /// Builds a fresh configuration with WebApiApplication.Register each time. The principal is
        /// placed straight on the request context, so authorization sees it without any token. No
        /// network is used.
        /// </summary>
        private static HttpResponseMessage Get(string url, IPrincipal user, string method = "GET")
        {
            var config = new HttpConfiguration();
            WebApiApplication.Register(config);
            using (var client = new HttpClient(new HttpServer(config)))
            {
                var request = new HttpRequestMessage(new HttpMethod(method), "http://127.0.0.1" + url);
                request.SetRequestContext(new HttpRequestContext { Principal = user, Configuration = config });
                return client.SendAsync(request).Result;
            }
        }

        [Fact]
        public void Values_AnswerASignedInCallerOnly()
        {
            // A request without a principal is refused with 401 before the controller runs.
            Assert.Equal(HttpStatusCode.Unauthorized, Get("/api/values", null).StatusCode);

            // A GenericIdentity with a non-empty name counts as authenticated, so this caller is
            // let in.
            var response = Get("/api/values", new GenericPrincipal(new GenericIdentity("7", "Bearer"), new string[0]));

            Assert.Equal("[\"value1\",\"value2\"]", response.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void CheckCorrectCaptchaCode_ComparesTheDecryptedCode()
        {
            var digitCode = Cryptography.EncryptASymmetric("4821");

            Assert.Equal("کد امنیتی وارد شده صحیح نمی باشد.", new GeneralController().CheckCorrectCaptchaCode("4822", digitCode).Errors[0].Description);
            Assert.True(new GeneralController().CheckCorrectCaptchaCode("4821", digitCode).Result);
            // The Cryptography helper accepts plus signs turned into spaces, but with this changed
            // code GeneralController's check does not succeed.
            Assert.False(new GeneralController().CheckCorrectCaptchaCode("4821", digitCode.Replace("+", " ")).Success);
            // After the checks above, ProductController refuses the same code and token.
            Assert.False(new ProductController().CheckCorrectCaptchaCode("4821", digitCode).Result);

            digitCode = Cryptography.EncryptASymmetric("4821");
            // With a fresh token, ProductController refuses a wrong code, accepts the right one
            // once, and refuses the same pair on the next call.
            Assert.False(new ProductController().CheckCorrectCaptchaCode("4822", digitCode).Result);
            Assert.True(new ProductController().CheckCorrectCaptchaCode("4821", digitCode).Result);
            Assert.False(new ProductController().CheckCorrectCaptchaCode("4821", digitCode).Result);
        }

        [Fact]
        public void RemoveCache_EmptiesTheCacheForASignedInCaller()
        {
            // Seeds the default cache so the test can see whether the action empties it.
            MemoryCache.Default.Set("home", "sections", new CacheItemPolicy());

            Assert.Equal(HttpStatusCode.Unauthorized, Get("/api/General/RemoveCache", null, "POST").StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, Get("/api/Product/clearCache", null).StatusCode);
            // Refused calls leave the cache untouched.
            Assert.True(MemoryCache.Default.Contains("home"));
            // A signed-in POST answers with the body "1" and removes the seeded entry.
            Assert.Equal("1", Get("/api/General/RemoveCache", new GenericPrincipal(new GenericIdentity("7", "Bearer"), new string[0]), "POST").Content.ReadAsStringAsync().Result);
            Assert.False(MemoryCache.Default.Contains("home"));
        }
    }
}
