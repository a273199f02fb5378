/*
 * Registers the Web API configuration at application start; the assembly attribute makes log4net
 * load its XML configuration.
 */
using System.Web;
using System.Web.Http;

[assembly: log4net.Config.XmlConfigurator]

namespace Solelkalkylen
{
    public class WebApiApplication : HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
        }
    }
}
