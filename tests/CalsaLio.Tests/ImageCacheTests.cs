/*
 * Runs the host twice on one data folder to check that an image downloaded in the first run is
 * loaded from a file path in the second, after its server is gone, and that each 404 download
 * reports OnError.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace CalsaLio.Tests
{
    // J24 image cache: ImageCache.Load as a caller makes it.
    public class ImageCacheTests
    {
        [Fact]
        public void ADownloadedImageLoadsFromTheCacheInALaterRunAndAFailedDownloadCallsOnError()
        {
            using (var run = HostRun.WithConsents())
            using (var missing = new LocalServer("Not Found", 404))
            {
                string url;
                string first;
                using (var server = new LocalServer("image bytes"))
                {
                    url = server.Url + "/avatar.png";
                    first = run.Run("wait 3", "image " + url, "wait 1");
                }
                string second = run.Run("wait 3", "image " + url, "wait 1", "image " + missing.Url + "/avatar.png", "wait 1",
                    "image " + missing.Url + "/avatar.png", "wait 1");

                Assert.Contains("ImageCache.Load: OnSuccess", first);
                Assert.Contains("Loading texture from path: 'file://", second);
                // The callback names are taken in log order, so the repeated 404 must fail again
                // rather than load anything from the cache.
                Assert.Equal(new[] { "OnSuccess", "OnError", "OnError" }, Regex.Matches(second, "ImageCache.Load: (\\w+)")
                    .Select(match => match.Groups[1].Value));
            }
        }
    }
}
