using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Valtara.ElsaVia.Shared.Shared.Managers
{
    /// <summary>
    /// Gets files from embedded resources.
    /// </summary>
    public static class ResourceManager
    {
        public static string StripGarbageXMLValues(string value)
        {
            // Only these exact newline-plus-indent runs are removed, and Trim then clears the
            // ends. Other spacing inside the value is kept.
            return value.Replace("\r\n        ", "").Replace("\n      ", "").Trim();
        }

        #region Using resource name
        /// <summary>
        /// Gets the embedded resource stream.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <param name="resourceFileName">Name of the resource file.</param>
        public static Stream GetEmbeddedResourceStream(Assembly assembly, string resourceFileName)
        {
            string[] resources = assembly.GetManifestResourceNames();
            
            // A suffix match lets callers pass a bare file name, because manifest names carry a
            // namespace and folder prefix. For example, "logo.png" matches "App.Images.logo.png".
            var resource = resources.Where(x => x.EndsWith(resourceFileName, StringComparison.CurrentCultureIgnoreCase)).ToArray();

            // Handle odd issue from XML parsing instances where single ending quotes get garbaged and removed
            // The stripped name is kept, so the loop below looks for the name that matched.
            if (!resource.Any())
            {
                resourceFileName = StripGarbageXMLValues(resourceFileName);
                resource = resources.Where(x => x.EndsWith(resourceFileName, StringComparison.CurrentCultureIgnoreCase)).ToArray();
            }

            // Both the raw name and the stripped name have found nothing at this point.
            if (!resource.Any())
                throw new Exception(string.Format("MIDWEST DEVELOPER NOTE: Resource ending with {0} not found.", resourceFileName));

            // A suffix such as "logo.png" also matches "App.biglogo.png". The loop keeps only a
            // name where the match follows a '.'. For "App.Images.logo.png" the text left is
            // "App.Images.", so that resource is chosen.
            if (resource.Count() > 1)
            {
                // We know our vendor never uses periods right before file extension
                foreach (var r in resource)
                {
                    int start = r.LastIndexOf(resourceFileName, StringComparison.CurrentCultureIgnoreCase);
                    string possibleMatch = r.Remove(start, resourceFileName.Length);

                    // The first resource that passes wins, so the order of
                    // GetManifestResourceNames decides between several that pass.
                    if (possibleMatch[possibleMatch.Length - 1] == '.')
                        return assembly.GetManifestResourceStream(r);
                }
                
                throw new Exception(string.Format("MIDWEST DEVELOPER NOTE: Multiple resources ending with {0} found and can't determine which to use: {1}{2}", resourceFileName, Environment.NewLine, string.Join(Environment.NewLine, resource)));
            }
            // At this point exactly one resource matched, so Single cannot throw.
            return assembly.GetManifestResourceStream(resource.Single());
        }

        /// <summary>
        /// Gets the embedded resource bytes.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <param name="resourceFileName">Name of the resource file.</param>
        public static byte[] GetEmbeddedResourceBytes(Assembly assembly, string resourceFileName)
        {
            // Both helpers throw the same exceptions as GetEmbeddedResourceStream when the name is
            // missing or ambiguous.
            using (Stream resourceStream = GetEmbeddedResourceStream(assembly, resourceFileName))
            using (var memoryStream = new MemoryStream())
            {
                resourceStream.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
                
        }

        /// <summary>
        /// Gets the embedded resource string.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <param name="resourceFileName">Name of the resource file.</param>
        public static string GetEmbeddedResourceString(Assembly assembly, string resourceFileName)
        {
            using (var reader = new StreamReader(GetEmbeddedResourceStream(assembly, resourceFileName)))
            {
                return reader.ReadToEnd();
            }
        }
        #endregion
    }
}
