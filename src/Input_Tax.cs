using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Input tax on purchases. RptChalanRegNew gives it the InputTaxPurchase table and the
 /// dates in from and to (Section1).
 /// </summary>
 public class Input_Tax : ReportClass
 {

  public Input_Tax() { }

  public Section Section1
  {
   get { return GetSection("Section1"); }
  }
 }
}
