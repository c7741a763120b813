/*
 * Base node of a step tree that runs one step at a time. Each step holds its children, a parent
 * link, a NextStep link to its following sibling, and references to the enclosing FunctionaryRange
 * and the root ProcessStep. ImportChildNodes builds the tree from XML through AddChild, which
 * copies the range and root references down and registers labels on the root. Execution moves on
 * through the step that Excute and FindNextStep hand back, while FindDop, FindLabel and
 * GetResourceString rely on the copied references. Check follows the same route as Excute, so
 * subclasses can validate before running.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
namespace BaseSentences
{
    public class Step
    {

        protected Step m_ParentNode = null;
        protected string m_Description = "";
        protected List<Step> m_ChildSteps = new List<Step>();
        protected FunctionaryRange m_FunctionaryStep = null;
        private List<StringResourse> m_GlobalStringList = new List<StringResourse>();
        /// <summary>
        /// The root process, set by AddChild. FindLabel, HasEcu and the resource lookups
        /// dereference it.
        /// </summary>
        protected ProcessStep m_RootStep = null;
        /// <summary>
        /// Link to the following sibling, set by the parent's ImportChildNodes in document order.
        /// </summary>
        protected Step _NextStep = null;
        public bool NeedExcute = true;




        protected string m_Keyword = string.Empty;
        protected string m_XmlNodeName = string.Empty;

        protected string m_Name = string.Empty;



        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public List<Step> ChildSteps
        {
            get { return m_ChildSteps; }
        }
        public FunctionaryRange FunctionaryStep
        {
            get { return m_FunctionaryStep; }
            set { m_FunctionaryStep = value; }
        }
        public List<StringResourse> GlobalStringList
        {
            get { return m_GlobalStringList; }
            set { m_GlobalStringList = value; }
        }
        public ProcessStep RootStep
        {
            get { return m_RootStep; }
            set { m_RootStep = value; }
        }
        private string m_Expression;
        public virtual string Expression
        {
            get { return m_Expression; }
            set { m_Expression = value; }
        }
        public virtual Step ParentNode
        {
            get
            {
                return m_ParentNode;
            }
            set
            {
                m_ParentNode = value;
            }
        }
        public Step NextStep
        {
            get
            {
                return _NextStep;
            }
            set
            {
                _NextStep = value;
            }
        }







        public string Keyword
        {
            get { return m_Keyword; }
        }

        public string XmlNodeName
        {
            get { return m_XmlNodeName; }
        }

        #region Consturctor
        public Step()
        {
        }

        public Step(string keyword, string xmlNodeName)
        {
            m_Keyword = keyword;
            m_XmlNodeName = xmlNodeName;

        }

        public Step(Step ParentNode)
        {

        }
        #endregion
        /// <summary>
        /// A step with no parent is the root, so the walk ends there with null. Otherwise the
        /// following sibling is taken, or the parent for the last child, and the parent then runs
        /// again to pick what comes after it. For P with children A and B, A yields B and B yields
        /// P.
        /// </summary>
        public Step FindNextStep()
        {

            if (ParentNode == null)
            {
                return null;
            }
            else if (NextStep != null)
            {
                return NextStep;
            }
            else
            {
                return ParentNode;
            }
        }
        /// <summary>
        /// Descends into the first child, or moves on as FindNextStep does when there are no
        /// children.
        /// </summary>
        public Step FindFirstChildStep()
        {
            if (ChildSteps.Count == 0)
            {
                return FindNextStep();
            }
            else
            {
                return ChildSteps[0];
            }
        }
        public virtual string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }






        /// <summary>
        /// Rejects null and duplicates. The child gets this step as its parent, a root (this step
        /// if it is a ProcessStep, otherwise this step's root) and a range (this step if it is a
        /// FunctionaryRange, otherwise this step's range). The references are copied at the moment
        /// of adding, and ImportChildNodes adds a child before importing its own children, so they
        /// flow down the tree top-down.
        /// </summary>
        public bool AddChild(Step childStep)
        {
            if (childStep == null) { return false; }
            if (ChildSteps.Contains(childStep)) { return false; }
            childStep.ParentNode = this;
            if (this is ProcessStep)
            {
                GlobalStringList = (this as ProcessStep).AllResourses;
                childStep.RootStep = this as ProcessStep;
            }
            else
            {
                childStep.RootStep = this.RootStep;
            }
            if (childStep is LableStep)
            {
                AddLabel(childStep as LableStep);
            }
            if (this is FunctionaryRange)
            {
                childStep.FunctionaryStep = this as FunctionaryRange;
            }
            else
            {
                childStep.FunctionaryStep = this.FunctionaryStep;
            }
            if (this is ProcessStep)
            {
                childStep.RootStep = this as ProcessStep;
            }
            else
            {
                childStep.RootStep = this.RootStep;
            }
            if (!ChildSteps.Contains(childStep))
            {
                ChildSteps.Add(childStep);
            }
            return true;
        }
        public virtual void Stop()
        {

        }
        #region Method
        /// <summary>
        /// Reads Name and Description, then builds each child of the ChildStep element through the
        /// configured step factory, adds it and imports it recursively. Consecutive built steps are
        /// chained through NextStep in document order.
        /// </summary>
        public virtual void ImportChildNodes(XmlNode node)
        {
            if (CommonBaseSentences.HasAttribute(node, "Name"))
            {
                m_Name = CommonBaseSentences.LoadAttributeValue(node, "Name");
            }
            if (CommonBaseSentences.HasAttribute(node, "Description"))
            {
                this.Description = CommonBaseSentences.LoadAttributeValue(node, "Description");
            }
            if (node == null) return;
            XmlNode childXmlNode = node.SelectSingleNode("ChildStep");
            if (childXmlNode == null)
            {
                return;
            }
            Step previousStep = null;
            foreach (XmlNode n in childXmlNode.ChildNodes)
            {
                Step step = (Step)ConfingModule.ModelConfig.BuildStepByNodeName(n.Name);
                if (previousStep != null)
                {
                    previousStep.NextStep = step;
                   
                }
                
                // A node the factory maps to null or to a plain Step is neither added nor
                // imported.
                if (step == null || step.GetType().Name == "Step")
                {
                    
                }
                else
                {
                    AddChild(step);
                    step.ImportChildNodes(n);
                    previousStep = step;

                }
            }
        }
        /// <summary>
        /// Labels live in one list on the root, so label names are shared across the whole process.
        /// </summary>
        public bool AddLabel(LableStep label)
        {
            if (this is ProcessStep)
            {
                (this as ProcessStep).labelStep.Add(label);
                return true;
            }
            else
            {
                if (RootStep != null)
                {
                    RootStep.labelStep.Add(label);
                }
                return true;
            }

        }
        /// <summary>
        /// Searches the root's label list in order: with duplicate names the first registered wins,
        /// and null means not found.
        /// </summary>
        public LableStep FindLabel(string labelname)
        {
            foreach (LableStep l in RootStep.labelStep)
            {
                if (l.Name == labelname) return l;
            }
            return null;
        }
        /// <summary>
        /// Looks a DOP up by name from the innermost range outward. A range first checks its own
        /// Dops; any step then checks its enclosing range and recurses from that range to the next
        /// one out. Returns null when the outermost range has no match.
        /// </summary>
        public DOPStep FindDop(string DopName)
        {
            if (this is FunctionaryRange)
            {
                foreach (DOPStep d in (this as FunctionaryRange).Dops)
                {
                    if (d.Name == DopName) return d;
                }
            }
            // The self check stops the recursion for a range whose FunctionaryStep refers to
            // itself.
            if (this.FunctionaryStep == null || this.FunctionaryStep == this)
            {
                return null;
            }
            foreach (DOPStep d in this.FunctionaryStep.Dops)
            {
                if (d.Name == DopName) return d;
            }
            return this.FunctionaryStep.FindDop(DopName);

        }

        public bool FindResource(string ResourceName)
        {
            foreach (StringResourse resource in GlobalStringList)
            {
                if(resource.Key==ResourceName){
                    return true;
                }
            }
            return false;
        }

        public bool HasEcu(string EcuName)
        {
            if (RootStep.FindEcu(EcuName) == null)
            {
                return false;
            }
            return true;

        }
        /// <summary>
        /// Nodes that are not elements, such as text or comments, count as having no attributes.
        /// </summary>
        public static bool HasAttribute(XmlNode xmlParentNode, string Key)
        {

            XmlElement element = xmlParentNode as XmlElement;
            if (element == null)
            {
                return false;
            }

            return element.HasAttribute(Key);
        }


        /// <summary>
        /// Container behaviour. If the last executed step is one of this step's children, the
        /// children are done: control moves to this step's next sibling in the parent, or to the
        /// parent for the last child, and it returns true. Otherwise the step is being entered, so
        /// it moves to its first child and returns false. For P with children A and B, where B
        /// holds C, B hands over to P after C finishes.
        /// </summary>
        public virtual bool Excute(ExcuteControl excuteControl,ref Step NextStep)
        {
   
            if (ChildSteps.Contains(excuteControl.LastStep))
            {
                int Index = ParentNode.ChildSteps.IndexOf(this);
                if (ParentNode.ChildSteps.Count - 1 == Index)
                {
                    NextStep = ParentNode;
                    return true;
                }
                else
                {
                    NextStep = ParentNode.ChildSteps[Index + 1];
                    return true;
                }
            }
            else
            {

                NextStep = FindFirstChildStep();
                return false;
            }

        }


        /// <summary>
        /// Follows the same route as Excute but always returns true.
        /// </summary>
        public virtual bool Check(ExcuteControl excuteControl,ref Step nextstep, ref string ErrorMessage)
        {
            if (ChildSteps.Contains(excuteControl.LastStep))
            {
                int Index = ParentNode.ChildSteps.IndexOf(this);
                if (ParentNode.ChildSteps.Count - 1 == Index)
                {
                    nextstep = ParentNode;
                    return true;
                }
                else
                {
                    nextstep = ParentNode.ChildSteps[Index + 1];
                    return true;
                }
            }
            else
            {

                nextstep = FindFirstChildStep();
                return true;
            }

        }
        public virtual bool Input(object data, List<string> ErrorList, ref object returnValue)
        {
            return true;
        }
        #endregion
        public static Step BulidStepByNodeName(string nodename)
        {

            return (Step)ConfingModule.ModelConfig.BuildStepByNodeName(nodename);
        }
        /// <summary>
        /// Mirrors an XML subtree as plain Step objects named after the elements, recursing
        /// depth-first, and returns the step passed in.
        /// </summary>
        public virtual Step AddChildStep(Step step, XmlNode node)
        {
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                Step childStep = new Step("1", "1");
                childStep.Name = node.ChildNodes[i].Name;
                childStep.ParentNode = step;
                step.AddChild(childStep);

                AddChildStep(childStep, node.ChildNodes[i]);
            }
            return step;

        }
        /// <summary>
        /// Gives a step built at run time, such as an end step, this step as its parent and the
        /// same range and root, without adding it to ChildSteps, so its lookups resolve as a
        /// child's would.
        /// </summary>
        protected void SetTmpStepRelation(Step tmpStep)
        {
            tmpStep.ParentNode = this;
            tmpStep.FunctionaryStep = this.FunctionaryStep;
            tmpStep.RootStep = this.RootStep;

        }
        /// <summary>
        /// A missing attribute reads as an empty string; the node must be an XmlElement for the
        /// cast to work.
        /// </summary>
        public virtual string LoadAttributeValue(XmlNode xmlParentNode, string Key)
        {
            string AttributeValue = (xmlParentNode as XmlElement).GetAttribute(Key);
            if (AttributeValue == null)
            {
                return string.Empty;
            }
            return AttributeValue;
        }

        /// <summary>
        /// Resource lookups are answered by the root process.
        /// </summary>
        public string GetResourceString(string key)
        {
            return RootStep.GetResourceString(key);
        }
        public bool HasResourseString(string key)
        {
            return RootStep.HasResourceString(key);
        }
    }


}
