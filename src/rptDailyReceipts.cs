using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report rptDailyReceipts, made only by its CachedrptDailyReceipts wrapper.
 /// </summary>
 public class rptDailyReceipts : ReportClass
 {

  public rptDailyReceipts() { }
 }
}
