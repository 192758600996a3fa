using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report RptReciept, made only by its CachedRptReciept wrapper.
 /// </summary>
 public class RptReciept : ReportClass
 {

  public RptReciept() { }
 }
}
