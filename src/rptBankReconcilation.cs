using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report rptBankReconcilation, made only by its CachedrptBankReconcilation wrapper.
 /// </summary>
 public class rptBankReconcilation : ReportClass
 {

  public rptBankReconcilation() { }
 }
}
