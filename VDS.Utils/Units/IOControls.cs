using System.Collections.Generic;
using VDS.Ctrls;
using VDS.RTDComponent;

namespace VDS.Units
{
    /// <summary>
    /// An IO control of an ECU: how it is adjusted (on/off or in steps), the routine steps it runs,
    /// the parameters shown while it runs and the texts that describe it.
    /// </summary>
    public class IOControl
    {
        public string Name { get; set; }
        public string ShowLabel { get; set; }
        public ECU Ecu { get; set; }
        public ParaStyle ParaStyle { get; set; }
        /// <summary>True where an on/off control is run without the user's open/close.</summary>
        public bool Automatic { get; set; }
        /// <summary>Time (ms) the control waits between reads.</summary>
        public int Wait { get; set; }
        public string Min { get; set; } = "";
        public string Max { get; set; } = "";
        public string MinLabel { get; set; } = "";
        public string MaxLabel { get; set; } = "";
        public ScreenP Screen { get; set; }
        public List<IOCStep> IOCSteps { get; } = new List<IOCStep>();
        /// <summary>The step that ends the control.</summary>
        public IOCStep StopStep { get; set; }
        /// <summary>The controls grouped under this one; null where it is a control of its own.</summary>
        public List<IOControl> SubControls { get; set; }
        public string IOCTitle { get; set; }
        public string IOCFunctionInformation { get; set; }
        public string IOCOperationalCondition { get; set; }
        public string IOCProcessInformation { get; set; }
        public string IOCSafetyInstruction { get; set; }
    }

    /// <summary>A step of an IO control, run by its name (its request), with the value and label the adjust control shows for it.</summary>
    public class IOCStep
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Label { get; set; }
    }

    /// <summary>A named screen of an ECU's parameters (e.g. "ECU_All_Parameters"), by parameter name.</summary>
    public class ScreenP
    {
        public ScreenP(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public Dictionary<string, IParameter> DataParameters { get; } = new Dictionary<string, IParameter>();

        /// <summary>Adds the parameter under its name; a second one of the same name replaces it.</summary>
        public void addDataParameter(IParameter parameter)
        {
            DataParameters[parameter.Name] = parameter;
        }
    }

    /// <summary>A group of an ECU's IO controls: its sub-groups, its controls by name and its texts.</summary>
    public class Group
    {
        public List<Group> Groups { get; } = new List<Group>();
        public List<string> IOControls { get; } = new List<string>();
        public string GLabel { get; set; }
        public string GTitle { get; set; }
        public string GFunctionInformation { get; set; }
        public string GOperationalCondition { get; set; }
        public string GProcessInformation { get; set; }
        public string GSafetyInstruction { get; set; }
    }
}
