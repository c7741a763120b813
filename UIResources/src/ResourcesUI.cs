/*
 * Static facade over one ResourceManage built in the static constructor: callers pass the key
 * constants below to GetString and switch language with SetLanguage, which reparses the strings.
 */
using VDS.Dico;

namespace UIResources
{
	public class ResourcesUI
	{
		private static ResourceManage resourceManage = null;

		private static string defaultLanguage = "zh-cn";

		public const string EngineerStart = "Soft_Engineer_Start";

		public const string EngineerStop = "Soft_Engineer_Stop";

		public const string EngineerTips = "Soft_Engineer_Tips";

		public const string EngineerInfoTips = "Soft_Engineer_InfoTips";

		public const string EngineerImport = "Soft_Engineer_Import";

		public const string EngineerChooseFile = "Soft_Engineer_ChooseFile";

		public const string EngineerFile = "Soft_Engineer_File";

		public const string EngineerIsSave = "Soft_Engineer_IsSave";

		public const string EngineerSaved = "Soft_Engineer_Saved";

		static ResourcesUI()
		{
			resourceManage = new ResourceManage();
		}

		public static string GetString(string key)
		{
			if (string.IsNullOrEmpty(key))
			{
				// A null or empty key never reaches the lookup and yields this fixed text.
				return "No Content";
			}
			return resourceManage.GetValueByResourceKey(key.ToString());
		}

		public static void SetLanguage(string language)
		{
			if (string.IsNullOrEmpty(language))
			{
				// An empty code resets to "zh-cn"; the setter reparses only if that differs from
				// the current language.
				resourceManage.Language = defaultLanguage;
				return;
			}

			if (resourceManage.Language == language)
			{
				return;
			}
			resourceManage.Language = language;
		}

		public static string GetLocalMachineLanguage()
		{
			string language = string.Empty;
			try
			{
				language = SM32Wrapper.GetLanguage();
			}
			catch
			{
				// Any exception falls back to "zh-cn"; a returned code is passed through as is.
				language = defaultLanguage;
			}
			return language;
		}
	}
}
