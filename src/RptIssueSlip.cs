using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Issue slip. ShowIssueSlip gives it the ISMaster table, and the ISDetailed table to its
 /// IssueSlipDetails subreport.
 /// </summary>
 public class RptIssueSlip : ReportClass
 {

  public RptIssueSlip() { }
 }
}
