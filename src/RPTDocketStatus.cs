using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Docket status. RPTDocStatus gives it the tables DocketPlan, DocketNo and DocketStatus.
 /// </summary>
 public class RPTDocketStatus : ReportClass
 {

  public RPTDocketStatus() { }
 }
}
