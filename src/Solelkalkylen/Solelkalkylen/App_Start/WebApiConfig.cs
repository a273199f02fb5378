/*
 * Sets up Web API at startup: enables CORS, maps attribute routes, and adds a convention route
 * api/{controller}/{action}/{id} whose action defaults to CalculateResult.
 */
using System.Net.Http.Headers;
using System.Web.Http;

namespace Solelkalkylen
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.EnableCors();
            config.MapHttpAttributeRoutes();
            // Lets the JSON formatter answer requests that accept text/html, so a browser calling
            // the GET action gets JSON back.
            config.Formatters.JsonFormatter.SupportedMediaTypes.Add(new MediaTypeHeaderValue("text/html"));

            // Web API routes
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{action}/{id}",
                defaults: new {action = "CalculateResult", id = RouteParameter.Optional}
            );
        }
    }
}
