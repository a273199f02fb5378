/*
 * Serializes any object to a JSON string with JavaScriptSerializer, offered as an extension method
 * on every object.
 */
using System.Web.Script.Serialization;

namespace Solelkalkylen.Business.Extensions
{
    public static class JsonExtension
    {
        public static string ToJson(this object currentObject)
        {
            var jsonSerializer = new JavaScriptSerializer();

            var serializedJson = jsonSerializer.Serialize(currentObject);
            return serializedJson;
        }
    }
}
