// Stand-in for Microsoft.AspNet.WebApi.Cors (not served here): EnableCors() registers CorsMessageHandler.
using System.Web.Http.Cors;

namespace System.Web.Http
{
    public static class CorsHttpConfigurationExtensions
    {
        public static void EnableCors(this HttpConfiguration httpConfiguration)
        {
            // A null configuration throws NullReferenceException here, while WebApi.Cors throws
            // ArgumentNullException.
            httpConfiguration.MessageHandlers.Add(new CorsMessageHandler(httpConfiguration));
        }
    }
}
