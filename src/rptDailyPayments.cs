using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report rptDailyPayments, made only by its CachedrptDailyPayments wrapper.
 /// </summary>
 public class rptDailyPayments : ReportClass
 {

  public rptDailyPayments() { }
 }
}
