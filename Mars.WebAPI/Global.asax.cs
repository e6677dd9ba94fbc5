/*
 * Starts the Web API: it registers attribute routes and the conventional api/{controller}/{id}
 * route, drops XML output, then points Cryptography at the two key files under App_Data and sets
 * the Cpanel path from the CpanelAddress app setting.
 */
using System.Web;
using System.Web.Configuration;
using System.Web.Http;
using Mars.Infrastructure.Cpanel;
using Mars.Infrastructure.Cryptography;

namespace Mars.WebAPI
{
    public class WebApiApplication : HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(Register);

            Cryptography.PublicKey = Server.MapPath("~/App_Data/PublicKey.xml");
            Cryptography.PrivateKey = Server.MapPath("~/App_Data/PrivateKey.xml");
            Cpanel.SetCpanelPath(WebConfigurationManager.AppSettings["CpanelAddress"]);
        }

        public static void Register(HttpConfiguration config)
        {
            config.MapHttpAttributeRoutes();
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{id}", new { id = RouteParameter.Optional });
            // With the XML formatter gone, responses come back as JSON even when a client asks for
            // XML.
            config.Formatters.Remove(config.Formatters.XmlFormatter);
        }
    }
}
