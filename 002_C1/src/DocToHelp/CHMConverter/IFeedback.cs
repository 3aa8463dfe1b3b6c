/*
 * Declares the logging, progress, warning and truncation calls that conversion code reports
 * through.
 */
namespace C1.DocToHelp.CHMConverter
{
	internal interface IFeedback
	{
		void Log(string message);
		void ExtendedLog(string message);
		void Feedback(int stage, int percentage, string message);
		string TruncateForDB(string str);
		void AddWarning(string text);
	}
}
