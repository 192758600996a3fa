using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report RptPayment, made only by its CachedRptPayment wrapper.
 /// </summary>
 public class RptPayment : ReportClass
 {

  public RptPayment() { }
 }
}
