/*
 * Maps a processor kind to an instance: Simple yields the shared SimpleLogProcessor singleton,
 * while BigData, Complex and any other value yield null, so callers must check the result.
 */
namespace VDS.LogComponent
{
    internal class LogProcessorFactory
    {
        static public ILogProcessor CreateLogProcessor(LogProcessorType type)
        {
            ILogProcessor logProc = null;
            switch (type)
            {
                case LogProcessorType.Simple:
                    logProc = SimpleLogProcessor.Create();
                    break;
                case LogProcessorType.BigData:
                case LogProcessorType.Complex:
                default:
                    break;
            }
            return logProc;
        }
    }
}
