using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Sales register. RptChalanRegNew gives it the Sales table and the dates in from and to
 /// (Section1).
 /// </summary>
 public class SalesRegisterN : ReportClass
 {

  public SalesRegisterN() { }

  public Section Section1
  {
   get { return GetSection("Section1"); }
  }
 }
}
