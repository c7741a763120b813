/*
 * Holds the success flag and message text returned by the device library wrappers.
 */
namespace NewFirewall
{
    public class Result
    {
        public Result(bool result, string resultString)
        {
            isSuccess = result;
            message = resultString;
        }

        public bool isSuccess;

        public string message = "";
    }
}
