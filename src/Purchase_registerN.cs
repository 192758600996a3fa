using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Purchase register. RptChalanRegNew gives it the Purchase table and the dates in from and
 /// to (Section1).
 /// </summary>
 public class Purchase_registerN : ReportClass
 {

  public Purchase_registerN() { }

  public Section Section1
  {
   get { return GetSection("Section1"); }
  }
 }
}
