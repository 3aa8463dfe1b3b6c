/*
 * Declares the feedback sink that converters use for progress, log lines and warnings, plus an
 * enum of layout codes.
 */
namespace C1.DocToHelp.CHMConverter
{
	interface IFeedback
	{
		string TruncateForDB(string str);
		void Log(string message);
		void ExtendedLog(string message);

		void Feedback(int stage, int percentage, string message);

		void AddWarning(string text);
	}
	
	enum RHLayoutType
	{
		WinHelp = 4,
		HTMLHelp = 5,
		WebHelp = 6,
		JavaHelp = 8,
		Manual = 13

	};
}
