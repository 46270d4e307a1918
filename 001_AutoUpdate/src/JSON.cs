/*
 * Turns a JSON string into a T with a new JavaScriptSerializer on each call.
 */
using System.Web.Script.Serialization;

namespace AutoUpdate
{
    public static class JSON
    {
        public static T parse<T>(string jsonString)
        {
            return new JavaScriptSerializer().Deserialize<T>(jsonString);
        }
    }
}
