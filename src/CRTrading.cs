using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Trading account. rptPnLPara gives it the tables trading_view and trading1 and the title
 /// in Text1 (Section2).
 /// </summary>
 public class CRTrading : ReportClass
 {

  public CRTrading() { }

  public Section Section2
  {
   get { return GetSection("Section2"); }
  }
 }
}
