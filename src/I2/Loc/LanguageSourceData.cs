/*
 * Declares a byte-sized flag enum for normal or auto-translated text, and a plain
 * translation-query data struct.
 */
namespace I2.Loc
{
	public enum TranslationFlag : byte
	{
		Normal = 1,
		AutoTranslated = 2
	}

	public struct TranslationQuery
	{
		public string				OrigText;
		public string				Text;
		public string				LanguageCode;
		public string[]				TargetLanguagesCode;
		public string[]				Results;
		public string[]				Tags;
	}
}
