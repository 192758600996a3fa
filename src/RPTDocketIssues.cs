using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Issues against dockets. RPTDocStatus gives it the DocketIssues table.
 /// </summary>
 public class RPTDocketIssues : ReportClass
 {

  public RPTDocketIssues() { }
 }
}
