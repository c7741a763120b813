using System;
using System.ComponentModel;
using System.Drawing.Printing;

namespace Brinetra.Portal.ReportGenerator
{
    /// <summary>
    /// The print command of a report: Print is the handler of a print button and prints the
    /// Document on its printer settings.
    /// </summary>
    public class PrintLogic : Component
    {
        public PrintDocument Document { get; set; }

        public void Print(object sender, EventArgs e)
        {
            Document.Print();
        }
    }
}
