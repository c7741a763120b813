namespace Brinetra.Portal.ReportGenerator
{
    /// <summary>A report that draws its sections into a ReportDocument.</summary>
    public interface IReportMaker
    {
        void MakeDocument(ReportDocument reportDocument);
    }
}
