/*
 * Holds the versionCode and increment strings of the version reply.
 */
namespace AutoUpdate
{
    public class PCVersion
    {
        public string versionCode { get; set; }
        public string increment { get; set; }
    }
}
