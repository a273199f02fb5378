// Stand-in for Microsoft.AspNet.WebApi.Cors (not served here): for a request with an Origin header to an
// action or controller marked [EnableCors] that allows the origin, answers a preflight itself and adds
// Access-Control-Allow-Origin to the actual response. Other requests pass untouched.
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Controllers;

namespace System.Web.Http.Cors
{
    internal class CorsMessageHandler : DelegatingHandler
    {
        private readonly HttpConfiguration _httpConfiguration;

        public CorsMessageHandler(HttpConfiguration httpConfiguration)
        {
            _httpConfiguration = httpConfiguration;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var origin = HeaderValue(request, "Origin");
            if (origin == null)
            {
                return await base.SendAsync(request, cancellationToken);
            }

            var requestedMethod = HeaderValue(request, "Access-Control-Request-Method");
            var isPreflight = request.Method == HttpMethod.Options && requestedMethod != null;
            var policy = FindPolicy(request, isPreflight ? new HttpMethod(requestedMethod) : request.Method);
            // In this stub, a preflight whose origin is not allowed goes on down the pipeline. The
            // Web API CORS handler instead answers such a preflight with 400 Bad Request.
            if (policy == null || !policy.AllowsOrigin(origin))
            {
                return await base.SendAsync(request, cancellationToken);
            }

            HttpResponseMessage response;
            if (isPreflight)
            {
                response = new HttpResponseMessage(HttpStatusCode.OK) { RequestMessage = request };
                // This stub does not check the requested method and headers against the policy.
                // The Web API CORS handler rejects a preflight that asks for a method or header
                // the policy does not list.
                response.Headers.Add("Access-Control-Allow-Methods", policy.Methods == "*" ? requestedMethod : policy.Methods);
                var requestedHeaders = HeaderValue(request, "Access-Control-Request-Headers");
                if (requestedHeaders != null)
                {
                    response.Headers.Add("Access-Control-Allow-Headers", policy.Headers == "*" ? requestedHeaders : policy.Headers);
                }
            }
            else
            {
                response = await base.SendAsync(request, cancellationToken);
            }

            response.Headers.Add("Access-Control-Allow-Origin", policy.Origins == "*" ? "*" : origin);
            return response;
        }

        private static string HeaderValue(HttpRequestMessage request, string name)
        {
            return request.Headers.Contains(name) ? request.Headers.GetValues(name).First() : null;
        }

        /// <summary>
        /// Selects the action that the request would reach with the given method, and returns its
        /// [EnableCors], else its controller's, else null.
        /// </summary>
        private EnableCorsAttribute FindPolicy(HttpRequestMessage request, HttpMethod method)
        {
            var routeData = request.GetRouteData() ?? _httpConfiguration.Routes.GetRouteData(request);
            if (routeData == null)
            {
                return null;
            }

            using (var target = new HttpRequestMessage(method, request.RequestUri))
            {
                target.SetConfiguration(_httpConfiguration);
                target.SetRouteData(routeData);
                try
                {
                    var controllerDescriptor = _httpConfiguration.Services.GetHttpControllerSelector().SelectController(target);
                    var controllerContext = new HttpControllerContext(_httpConfiguration, routeData, target) { ControllerDescriptor = controllerDescriptor };
                    var actionDescriptor = _httpConfiguration.Services.GetActionSelector().SelectAction(controllerContext);
                    return actionDescriptor.GetCustomAttributes<EnableCorsAttribute>().FirstOrDefault()
                        ?? controllerDescriptor.GetCustomAttributes<EnableCorsAttribute>().FirstOrDefault();
                }
                catch (HttpResponseException)
                {
                    return null;
                }
            }
        }
    }
}
