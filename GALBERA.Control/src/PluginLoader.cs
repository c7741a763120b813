using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace GALBERA_Control
{
    /// <summary>Loads a control that another program provides: ClassName from FileName in PluginPath.</summary>
    public class PluginLoader
    {
        public string PluginPath { get; set; }

        public string FileName { get; set; }

        public string ClassName { get; set; }

        public Control LoadPluginControl()
        {
            Assembly assembly = Assembly.LoadFrom(Path.Combine(PluginPath, FileName));
            return (Control)assembly.CreateInstance(ClassName);
        }
    }
}
