/*
 * Holds image name keys; most are bare words, while two carry an "ImageConst_" prefix that must be
 * included when matching.
 */
namespace SYRINEX.Commons
{
    public class ImageConst
    {
        public const string Match = "Match";
        public const string NoMatch = "NoMatch";

        public const string SomeEmpty = "ImageConst_SomeEmpty";
        public const string SomeProblem = "ImageConst_SomeProblem";

        public const string FunctionLeft_Function356x196 = "FunctionLeft_Function356x196";

        public const string empty = "empty";
        public const string DataGridHead = "DataGridHead";
    }
}
