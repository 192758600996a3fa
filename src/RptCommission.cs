using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report RptCommission, made only by its CachedRptCommission wrapper.
 /// </summary>
 public class RptCommission : ReportClass
 {

  public RptCommission() { }
 }
}
