// Stand-in for Microsoft.JScript, which Mono does not ship: VsaEngine.CreateEngine and
// Eval.JScriptEvaluate, with the script run by the Jint interpreter.
using Jint;

namespace Microsoft.JScript.Vsa
{
    public class VsaEngine
    {
        internal readonly Engine Engine = new Engine();

        public static VsaEngine CreateEngine()
        {
            return new VsaEngine();
        }
    }
}

namespace Microsoft.JScript
{
    public class Eval
    {
        /// <summary>
        /// Runs the source and returns its value as a .NET object (numbers as double).
        /// </summary>
        public static object JScriptEvaluate(object source, Vsa.VsaEngine engine)
        {
            return engine.Engine.Evaluate(source.ToString()).ToObject();
        }
    }
}
