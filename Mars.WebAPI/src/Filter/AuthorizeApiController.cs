using System.Web.Http;

namespace Mars.WebAPI.Filter
{
    /// <summary>
    /// Lets the action run for a signed-in caller (the request principal is authenticated);
    /// otherwise the request ends with 401 Unauthorized.
    /// </summary>
    public class AuthorizeApiController : AuthorizeAttribute
    {
    }
}
