/*
 * Gathers the result lists of one response: parts, two labor lists, manuals, special tools,
 * circuit diagrams and check steps. Every list stays null until assigned, so readers must check
 * each one separately.
 */
namespace PrisaTia.Entitys.VDS_MXYM_01
{
    public class VDS_MXYM_01
    {
        /// <summary>
        /// Each Part inside can carry its own pictureGroup list, which is also null until set.
        /// </summary>
        private System.Collections.Generic.List<Part> _part;

        public System.Collections.Generic.List<Part> part
        {
            get { return _part; }
            set { _part = value; }
        }

        /// <summary>
        /// guidLabours and workingHourLous share the Manhour element type, so an item cannot tell
        /// by itself which list it came from.
        /// </summary>
        private System.Collections.Generic.List<Manhour> _guidLabours;

        public System.Collections.Generic.List<Manhour> guidLabours
        {
            get { return _guidLabours; }
            set { _guidLabours = value; }
        }

        private System.Collections.Generic.List<Manhour> _workingHourLous;

        public System.Collections.Generic.List<Manhour> workingHourLous
        {
            get { return _workingHourLous; }
            set { _workingHourLous = value; }
        }

        private System.Collections.Generic.List<Manual> _manual;

        public System.Collections.Generic.List<Manual> manual
        {
            get { return _manual; }
            set { _manual = value; }
        }

        private System.Collections.Generic.List<SpecialTools> _specialTool;

        public System.Collections.Generic.List<SpecialTools> specialTool
        {
            get { return _specialTool; }
            set { _specialTool = value; }
        }

        private System.Collections.Generic.List<CircuitDiagram> _circuitDiagram;

        public System.Collections.Generic.List<CircuitDiagram> circuitDiagram
        {
            get { return _circuitDiagram; }
            set { _circuitDiagram = value; }
        }

        /// <summary>
        /// Named checkStepDtos rather than after StepMessage. Property names here form the public
        /// shape, so renaming any of them changes what reflection-based mapping sees.
        /// </summary>
        private System.Collections.Generic.List<StepMessage> _checkStepDtos;

        public System.Collections.Generic.List<StepMessage> checkStepDtos
        {
            get { return _checkStepDtos; }
            set { _checkStepDtos = value; }
        }
    }
}
