using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.Checksums;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using GALBERA.VDS.Utils;

namespace GALBERA.VDS.Web.Untils
{
    /// <summary>
    /// Selects the archive format; GZip, BZip2 and Zip map to gz, bz2 and zip files.
    /// </summary>
    public enum CompressionType
    {
        /// <summary>
        /// gz
        /// </summary>
        GZip,
        /// <summary>
        /// bz2
        /// </summary>
        BZip2,
        /// <summary>
        /// zip
        /// </summary>
        Zip
    }
}
