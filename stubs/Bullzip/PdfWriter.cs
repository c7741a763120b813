// Stand-in for Bullzip.PdfWriter (the Bullzip PDF printer's .NET library): the printer to print a
// report to, and the settings the printer is given.
using System.Drawing.Printing;

namespace Bullzip.PdfWriter
{
    public static class PdfUtil
    {
        /// <summary>The printer reports go to: this machine's default printer.</summary>
        public static string DefaultPrinterName
        {
            get { return new PrinterSettings().PrinterName; }
        }
    }

    /// <summary>The settings of a print to the PDF printer.</summary>
    public class PdfSettings
    {
        public string PrinterName { get; set; }
    }
}
