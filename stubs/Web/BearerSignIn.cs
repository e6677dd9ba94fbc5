// Stand-in for the sign-in service (the OAuth server that set the request's user is not here).
// Registered in Web.config: when "Authorization: Bearer <member token>" decrypts through the project's
// own Cryptography to a member id, the request principal becomes that member, so [Authorize] and
// AuthorizeApiController let the action run; otherwise the request stays anonymous (401).
using System.Security.Principal;
using System.Web;
using Mars.Infrastructure.Cryptography;

namespace Mars.WebAPI.Stubs
{
    public class BearerSignIn : IHttpModule
    {
        public void Init(HttpApplication app)
        {
            app.AuthenticateRequest += (s, e) =>
            {
                var header = app.Request.Headers["Authorization"];
                if (header == null || !header.StartsWith("Bearer ")) return;
                var memberId = Cryptography.DecryptAsymmetric(header.Substring(7).Trim());
                if (int.TryParse(memberId, out _))
                    app.Context.User = new GenericPrincipal(new GenericIdentity(memberId, "Bearer"), new string[0]);
            };
        }

        public void Dispose() { }
    }
}
