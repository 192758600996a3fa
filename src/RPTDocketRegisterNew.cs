using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report RPTDocketRegisterNew, made only by its CachedRPTDocketRegisterNew wrapper.
 /// </summary>
 public class RPTDocketRegisterNew : ReportClass
 {

  public RPTDocketRegisterNew() { }
 }
}
