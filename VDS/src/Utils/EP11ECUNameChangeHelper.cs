/*
 * Rewrites ECU names in displayed text for the EP11 model and sizes a label to fit such text. For
 * any other model both rename methods return their input unchanged. lblReSet builds its text from
 * VdsString entries and passes it through the MCU rename, then widens the label to the pixel width
 * of its longest line.
 */
using System.Drawing;
using System.Windows.Forms;
using VDS.Dico;


namespace VDS.Utils
{
    public class EP11ECUNameChangeHelper
    {
        /// <summary>
        /// Replacements run in order and are ordinal and case-sensitive, so "EMS" and "ECM" both
        /// become "MCU" (for example "ECM fault" gives "MCU fault"). vehicle must not be null,
        /// because Equals is called on it.
        /// </summary>
        public static string ChangingReplaceECUNameEMS2MCU(string vehicle, string strOldName)
        {
            if (vehicle.Equals("EP11"))
            {
                return
                    strOldName.Replace("EMS", "MCU").Replace(VDS.Dico.VdsString.GetVdsString(801), VDS.Dico.VdsString.GetVdsString(812))
                              .Replace(VDS.Dico.VdsString.GetVdsString(1861), VDS.Dico.VdsString.GetVdsString(1860)).Replace("ECM", "MCU");
            }
            else
            {
                return strOldName;
            }
        }

        public static string ChangingReplaceECUNameEMS2VCU(string vehicle, string strOldName)
        {
            if (vehicle.Equals("EP11"))
            {
                return strOldName.Replace("EMS", "VCU").Replace("ECM", "VCU");
            }
            else
            {
                return strOldName;
            }
        }

        public static void lblReSet(Label controlCtrl)
        {
            string line = string.Empty;
            string maxLengthStr = string.Empty;
            int iMaxStrCount = 0;     // 初期化長さ
            float iMaxStrLength = 0; // 初期化ピクセル長さ
            // The model is read from VDSCenter, not passed in; for any other model the label keeps
            // its text and size.
            if (VDSCenter.Vehicle.InternalModel == "EP11")
            {
                var sb = new System.Text.StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(2087));
                sb.AppendLine();
                sb.AppendLine(VdsString.GetVdsString(2064));
                sb.AppendLine(VdsString.GetVdsString(2065));
                sb.AppendLine("3." + VdsString.GetVdsString(2089));
                sb.AppendLine(VdsString.GetVdsString(2067));
                sb.AppendLine(VdsString.GetVdsString(2068));
                controlCtrl.Text = sb.ToString();

                string newText = EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(VDSCenter.Vehicle.InternalModel, controlCtrl.Text);

                // The longest line is chosen by character count, not pixel width, and only a
                // strictly longer line replaces it, so ties keep the first. With lines of 10 and
                // 14 characters, the 14-character line is measured.
                foreach (var item in newText.Split('\n'))
                {
                    // 改行されたテキストを処理する
                    line = item;
                    if (line.Length > iMaxStrCount)
                    {
                        iMaxStrCount = line.Length;
                        maxLengthStr = line;
                    }
                    Graphics g = controlCtrl.CreateGraphics();

                    iMaxStrLength = g.MeasureString(maxLengthStr, controlCtrl.Font).Width;

                    g.Dispose();
                }
                // Only the width changes. Convert.ToInt32 rounds the float width, so 120.6 pixels
                // gives 121.
                controlCtrl.Size = new System.Drawing.Size(System.Convert.ToInt32(iMaxStrLength), controlCtrl.Size.Height);
                controlCtrl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                controlCtrl.Text = newText;
            }
        }

    }
}
