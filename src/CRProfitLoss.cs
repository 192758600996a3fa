using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Profit and loss statement. PandL gives it the BalanceSheet table and puts the
 /// title in Text1 (Section2).
 /// </summary>
 public class CRProfitLoss : ReportClass
 {

  public CRProfitLoss() { }

  public Section Section2
  {
   get { return GetSection("Section2"); }
  }
 }
}
