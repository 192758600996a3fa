using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report RPTDocketVouchers, made only by its CachedRPTDocketVouchers wrapper.
 /// </summary>
 public class RPTDocketVouchers : ReportClass
 {

  public RPTDocketVouchers() { }
 }
}
