/*
 * Holds the messages and the executable name that the batch runner uses when it cannot find or run
 * the engine.
 */
namespace C1.D2H.Batch
{
	internal class Const
	{
        internal const string D2HNotFound = "Doc-To-Help is not registered. Check that Doc-To-Help is properly installed.";
        internal const string D2HError = "Error running Doc-To-Help: {0}";
        internal const string D2HExeName = "C1D2HE.exe";
	}
}
