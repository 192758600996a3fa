using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Profit and loss account. rptPnLPara gives it the tables PandLGProfit and PandLExpenses,
 /// the same to its GProfit subreport, and the year in txtYear (Section2).
 /// </summary>
 public class CRPandL : ReportClass
 {

  public CRPandL() { }

  public Section Section2
  {
   get { return GetSection("Section2"); }
  }
 }
}
