using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report rptDailyRevenue, made only by its CachedrptDailyRevenue wrapper.
 /// </summary>
 public class rptDailyRevenue : ReportClass
 {

  public rptDailyRevenue() { }
 }
}
