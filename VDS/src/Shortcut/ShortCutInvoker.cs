using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using VDS.Ctrls;
using VDS.Units;
using VDS.Utils;

namespace VDS.Shortcut
{
    /// <summary>
    /// The shortcut pages' configured buttons: AddComponent adds one button per Panel element of
    /// the page's catalog in Shortcut/&lt;internal model&gt;/Panels.xml beside the program, named
    /// by the element's Name (the pages read some by name, e.g. PDI's btnPDIprint); each
    /// button's Tag is a PanelMessage whose properties the element's attributes (and its
    /// SecurityData child) set. RunBackProcess runs the routine of the Shortcut engines that the
    /// panel's BackProcessName names: a method taking (out string), (StringBuilder) or the panel's
    /// (FamilyName, SecurityData, StringBuilder), returning bool.
    /// </summary>
    public class ShortCutInvoker
    {
        public Dictionary<int, LongButton> dButtonGroup = new Dictionary<int, LongButton>();

        /// <summary>The panel's row count after the last AddComponent.</summary>
        private int lastRowCount = -1;

        public void AddComponent(TableLayoutPanel panel, LongButtonGroup buttonGroup, EventHandler click, string catalog)
        {
            // The pages call this each time they are shown: the last call's buttons make way (with
            // their rows, where the page has not set its row count since), and the rows the page
            // added to the panel since then get their styles.
            foreach (LongButton old in dButtonGroup.Values)
            {
                panel.Controls.Remove(old);
            }
            if (panel.RowCount == lastRowCount)
            {
                panel.RowCount -= dButtonGroup.Count;
            }
            dButtonGroup.Clear();
            while (panel.RowStyles.Count < panel.RowCount)
            {
                panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 65));
            }
            string path = Path.Combine(VDSCore.VdsExeDirectory, "Shortcut", VDSCenter.Vehicle == null ? "" : VDSCenter.Vehicle.InternalModel ?? "", "Panels.xml");
            if (!File.Exists(path))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            foreach (XmlElement panelElement in doc.DocumentElement.SelectNodes("Panel"))
            {
                if (panelElement.GetAttribute("Catalog") != catalog)
                {
                    continue;
                }
                PanelMessage message = new PanelMessage();
                SetMembers(message, panelElement);
                XmlElement security = panelElement["SecurityData"];
                if (security != null)
                {
                    SecurityProperty sp = new SecurityProperty();
                    SetMembers(sp, security);
                    SetMember(message, "SecurityData", sp);
                }
                LongButton button = new LongButton { Name = panelElement.HasAttribute("Name") ? panelElement.GetAttribute("Name") : catalog + "Panel" + dButtonGroup.Count, Text = panelElement.GetAttribute("TitleMessage"), Tag = message, Anchor = AnchorStyles.Top };
                buttonGroup.AddButton(button);
                button.Click += click;
                panel.RowCount++;
                panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 65));
                panel.Controls.Add(button, 0, panel.RowCount - 1);
                dButtonGroup.Add(dButtonGroup.Count, button);
            }
            lastRowCount = panel.RowCount;
        }

        public void ResizeButtons(Size size)
        {
            foreach (LongButton button in dButtonGroup.Values)
            {
                button.Size = size;
            }
        }

        public bool RunBackProcess(PanelMessage panelMessage, StringBuilder result)
        {
            foreach (Type type in typeof(ShortCutInvoker).Assembly.GetTypes())
            {
                if (type.Namespace != typeof(ShortCutInvoker).Namespace || type.IsAbstract && !type.IsSealed)
                {
                    continue;
                }
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    bool panelForm = parameters.Length == 3 && parameters[0].ParameterType == typeof(string) && parameters[1].ParameterType == typeof(SecurityProperty);
                    if (method.Name != panelMessage.BackProcessName || method.ReturnType != typeof(bool) || parameters.Length != 1 && !panelForm)
                    {
                        continue;
                    }
                    bool outString = parameters[0].ParameterType == typeof(string).MakeByRefType();
                    if (!outString && parameters[parameters.Length - 1].ParameterType != typeof(StringBuilder))
                    {
                        continue;
                    }
                    object target = method.IsStatic ? null : Activator.CreateInstance(type, true);
                    object[] args = panelForm ? new object[] { panelMessage.FamilyName, panelMessage.SecurityData, result } : new[] { outString ? null : (object)result };
                    bool success;
                    try
                    {
                        success = (bool)method.Invoke(target, args);
                    }
                    catch (TargetInvocationException ex)
                    {
                        throw ex.InnerException;
                    }
                    if (outString)
                    {
                        result.Append((string)args[0]);
                    }
                    return success;
                }
            }
            result.Append(panelMessage.BackProcessName);
            return false;
        }

        private static void SetMembers(object target, XmlElement element)
        {
            foreach (XmlAttribute attribute in element.Attributes)
            {
                SetMember(target, attribute.Name, attribute.Value);
            }
        }

        private static void SetMember(object target, string name, object value)
        {
            PropertyInfo property = target.GetType().GetProperty(name);
            FieldInfo field = target.GetType().GetField(name);
            Type type = property != null ? property.PropertyType : field != null ? field.FieldType : null;
            if (type == null)
            {
                return;
            }
            object converted = type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);
            if (property != null)
            {
                property.SetValue(target, converted, null);
            }
            else
            {
                field.SetValue(target, converted);
            }
        }
    }
}
