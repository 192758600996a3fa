using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix.Reports
{
 /// <summary>
 /// Typed report crSalesAnalysis, made only by its CachedcrSalesAnalysis wrapper.
 /// </summary>
 public class crSalesAnalysis : ReportClass
 {

  public crSalesAnalysis() { }
 }
}
