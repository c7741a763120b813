using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using VDS.Pages.PDI;
using VDS.Utils;

namespace VDS.Core
{
    /// <summary>
    /// Builds the shortcut routines of the identified vehicle from its Config.xml
    /// (Shortcut/&lt;internal model&gt;/Config.xml beside the program). Each Ecu and Action element
    /// names the class to create (Type); every element sets the properties (or text fields) that
    /// its attributes name.
    /// </summary>
    public static class RoutineFactory
    {
        private static readonly HashSet<EShortcut> changed = new HashSet<EShortcut>();

        /// <summary>True once the main window has built its shortcut views.</summary>
        public static bool IsShortcutInited;

        /// <summary>The routines of the vehicle loaded last; null where it has no Config.xml.</summary>
        public static IShortcut Shortcut { get; private set; }

        public static bool IsSupportShortcut
        {
            get { return Shortcut != null; }
        }

        public static bool ContainFeature(List<string> features, string ucString)
        {
            return VDSCore.ContainFeature(features, ucString);
        }

        public static void LoadConfig(string internalModel)
        {
            Shortcut = null;
            string path = Path.Combine(VDSCore.VdsExeDirectory, "Shortcut", internalModel ?? "", "Config.xml");
            if (!File.Exists(path))
                return;

            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            Dictionary<string, IEcu> ecus = new Dictionary<string, IEcu>();
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Ecu"))
            {
                ecus[e.GetAttribute("Name")] = (IEcu)Create(e, null, VDSCore.MiddleWare);
            }

            ShortcutCatalog shortcut = new ShortcutCatalog();
            foreach (XmlElement r in doc.DocumentElement.SelectNodes("Routine"))
            {
                SimpleRoutine routine = (SimpleRoutine)Create(r, typeof(SimpleRoutine));
                IEcu ecu = null;
                ecus.TryGetValue(r.GetAttribute("Ecu"), out ecu);
                routine.ECU = ecu;
                foreach (XmlElement a in r.SelectNodes("Action"))
                {
                    IAction action = (IAction)Create(a, null);
                    if (action is HexaAction)
                        ((HexaAction)action).ECU = ecu;
                    routine.Actions.Add(action);
                }
                routine.Initialize();
                EShortcut catalog = (EShortcut)Enum.Parse(typeof(EShortcut), r.GetAttribute("Catalog"));
                shortcut.AddRoutine(catalog, routine);
            }
            Shortcut = shortcut;
            changed.UnionWith((EShortcut[])Enum.GetValues(typeof(EShortcut)));
        }

        /// <summary>The catalogs whose routines were loaded since the views last asked.</summary>
        public static ICollection<EShortcut> UpdateShortcut(ShortcutView view)
        {
            List<EShortcut> result = new List<EShortcut>(changed);
            changed.Clear();
            return result;
        }

        /// <summary>An instance of type (or else of the element's Type) with the attributes set as its members.</summary>
        private static object Create(XmlElement e, Type type, params object[] args)
        {
            type = type ?? Type.GetType(e.GetAttribute("Type"), true);
            object instance = Activator.CreateInstance(type, args);
            foreach (XmlAttribute attr in e.Attributes)
            {
                PropertyInfo p = type.GetProperty(attr.Name);
                FieldInfo f = type.GetField(attr.Name);
                if (p != null && p.CanWrite && (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string)))
                    p.SetValue(instance, Convert.ChangeType(attr.Value, p.PropertyType), null);
                else if (f != null && f.FieldType == typeof(string))
                    f.SetValue(instance, attr.Value);
            }
            return instance;
        }
    }

    /// <summary>The routines of each catalog, in the order they were added.</summary>
    public class ShortcutCatalog : IShortcut
    {
        private readonly Dictionary<EShortcut, List<IRoutine>> routines = new Dictionary<EShortcut, List<IRoutine>>();

        public ICollection<IRoutine> GetRoutines(EShortcut catalog)
        {
            List<IRoutine> list;
            return routines.TryGetValue(catalog, out list) ? list : new List<IRoutine>();
        }

        public void AddRoutine(EShortcut catalog, IRoutine routine)
        {
            if (!routines.ContainsKey(catalog))
                routines[catalog] = new List<IRoutine>();
            routines[catalog].Add(routine);
        }
    }
}
