/*
 * Shared enums: report kinds from zero, action outcomes from one.
 */
namespace NorreLix
{
    public enum ReportType
    {
        Outstanding=0,
        OutstandingSummary,
    }

    public enum ActionMsgs : int
    {
        Success = 1,
        Failure = 2,
        NoAction = 3
    }
}
