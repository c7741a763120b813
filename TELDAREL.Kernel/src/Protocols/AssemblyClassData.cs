namespace TELDAREL.Kernel.Protocols
{
    /// <summary>
    /// Where a plug-in class lives: its assembly file, namespace and class name, and what the
    /// factory uses it for.
    /// </summary>
    public class AssemblyClassData
    {
        public AssemblyClassData(string fullClassName, string dllName, AssemblyUseType handlerType)
        {
            int dot = fullClassName.LastIndexOf('.');
            NameSpace = dot < 0 ? string.Empty : fullClassName.Substring(0, dot);
            ClassName = fullClassName.Substring(dot + 1);
            DLLName = dllName;
            HandlerType = handlerType;
        }

        public string ClassName { get; private set; }
        public string NameSpace { get; private set; }
        public string DLLName { get; private set; }
        public AssemblyUseType HandlerType { get; private set; }
    }
}
