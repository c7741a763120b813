/*
 * Plain settable string properties describing an installation package download by brand, country,
 * engine, gearbox, model, platform and VIN, plus a local path; nothing here is validated or
 * defaulted.
 */
namespace VDS3.Controls.Entity
{
    /// <summary>
    /// 安装包下载实体
    /// </summary>
    public class DownloadEntity
    {
        public string Brands { get; set; }

        public string Countries { get; set; }

        public string Engines { get; set; }

        public string GearBox { get; set; }

        public string LocalPath { get; set; }

        public string Models { get; set; }

        public string Platform { get; set; }

        public string VIN { get; set; }
    }

}
