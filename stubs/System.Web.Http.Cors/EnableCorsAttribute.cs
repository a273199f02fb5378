// Stand-in for Microsoft.AspNet.WebApi.Cors (not served here): marks a controller or action whose
// cross-origin requests CorsMessageHandler answers. Each argument is "*" or a comma-separated list.
using System.Linq;

namespace System.Web.Http.Cors
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class EnableCorsAttribute : Attribute
    {
        public EnableCorsAttribute(string origins, string headers, string methods)
        {
            Origins = origins;
            Headers = headers;
            Methods = methods;
        }

        internal string Origins { get; }
        internal string Headers { get; }
        internal string Methods { get; }

        internal bool AllowsOrigin(string origin)
        {
            return Origins == "*" || Origins.Split(',').Any(allowed => allowed.Trim() == origin);
        }
    }
}
