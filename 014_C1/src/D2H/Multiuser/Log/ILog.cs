/*
 * Logging contract with BeginWrite and EndWrite calls around WriteString messages, plus an Enable
 * switch.
 */
namespace C1.D2H.Multiuser.Log
{
    public interface ILog
    {
        void BeginWrite(object obj, string title);
        void BeginWrite(string title);
        void WriteString(string logMessage);
        void EndWrite();
        bool CreateNewLog();
        bool CheckDepth(int probableDepth);
        int Depth { get; }
        bool Enable { get; set; }
    }
}
