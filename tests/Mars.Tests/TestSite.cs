using System.IO;
using Mars.Infrastructure.Cryptography;

namespace Mars.Tests
{
    /// <summary>
    /// Points the tests at the site's own settings: the key pair in 005_MarsWebAPI/App_Data.
    /// </summary>
    public static class TestSite
    {
        public static readonly string WebRoot = Path.GetFullPath(Path.Combine(typeof(TestSite).Assembly.Location, "../../../../../../005_MarsWebAPI"));

        public static void SetKeys()
        {
            Cryptography.PublicKey = Path.Combine(WebRoot, "App_Data", "PublicKey.xml");
            Cryptography.PrivateKey = Path.Combine(WebRoot, "App_Data", "PrivateKey.xml");
        }
    }
}
