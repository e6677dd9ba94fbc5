// Stand-in for System.Web.Http.Cors's EnableCors attribute (the package is not served here):
// adds the CORS headers named by the attribute to the responses of the controller's actions.
using System.Web.Http.Filters;

namespace System.Web.Http.Cors
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class EnableCorsAttribute : ActionFilterAttribute
    {
        private readonly string origins, headers, methods;

        public EnableCorsAttribute(string origins, string headers, string methods)
        {
            this.origins = origins; this.headers = headers; this.methods = methods;
        }

        public override void OnActionExecuted(HttpActionExecutedContext context)
        {
            if (context.Response == null) return;
            context.Response.Headers.Add("Access-Control-Allow-Origin", origins);
            context.Response.Headers.Add("Access-Control-Allow-Headers", headers);
            context.Response.Headers.Add("Access-Control-Allow-Methods", methods);
        }
    }
}
