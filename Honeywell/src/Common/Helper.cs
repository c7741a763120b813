using System;
using System.Windows.Forms;

namespace Honeywell.Common
{
    public static class Helper
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static long DateTimeToUnixTimeStamp(DateTime dateTime)
        {
            return (long)(dateTime.ToUniversalTime() - Epoch).TotalSeconds;
        }

        /// <summary>
        /// Local time text of a Unix time in seconds; 0 (not set) gives "-".
        /// </summary>
        public static string UnixTimeStampToDateTime(double unixTimeStamp)
        {
            if (unixTimeStamp <= 0)
            {
                return "-";
            }
            return Epoch.AddSeconds(unixTimeStamp).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static string GetFaultConditionStateChinese(string stateName)
        {
            switch (stateName)
            {
                case "IN_PROGRESS":
                    return LanguageManager.GetByKey("State.IN_PROGRESS", "进行中");
                case "RESOLVED":
                    return LanguageManager.GetByKey("State.RESOLVED", "已解决");
                case "UNRESOLVED":
                    return LanguageManager.GetByKey("State.UNRESOLVED", "未解决");
                default:
                    return stateName;
            }
        }

        /// <summary>
        /// Collapses a column to width 0; hideControls also hides the controls in it.
        /// </summary>
        public static void HideTableLayoutColumn(TableLayoutPanel panel, int column, bool hideControls)
        {
            SetColumn(panel, column, 0, hideControls, false);
        }

        /// <summary>
        /// Gives a column a fixed width; showControls also shows the controls in it.
        /// </summary>
        public static void ShowTableLayoutColumn(TableLayoutPanel panel, int column, int width, bool showControls)
        {
            SetColumn(panel, column, width, showControls, true);
        }

        private static void SetColumn(TableLayoutPanel panel, int column, int width, bool controls, bool visible)
        {
            if (column >= panel.ColumnStyles.Count)
            {
                return;
            }
            panel.ColumnStyles[column].SizeType = SizeType.Absolute;
            panel.ColumnStyles[column].Width = width;
            if (controls)
            {
                foreach (Control control in panel.Controls)
                {
                    if (panel.GetColumn(control) == column)
                    {
                        control.Visible = visible;
                    }
                }
            }
        }
    }
}
