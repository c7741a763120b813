/*
 * Defines the simulator contract: a script-file check with enumerated outcomes, and a response
 * lookup by family, ecu and command.
 */
namespace Simulator
{
    public enum CheckScriptResult
    {
        SCRIPT_INIT,
        SCRIPT_SUCCESS,
        SCRIPT_NOT_EXIST,
        SCRIPT_TOO_MANY,
        SCRIPT_ERR
    }
    public interface ISimulator
    {
        CheckScriptResult CheckScriptFile();
        string GetResponse(string family, string ecu, string cmd);
    }
}
