using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report RPTItems, made only by its CachedRPTItems wrapper.
 /// </summary>
 public class RPTItems : ReportClass
 {

  public RPTItems() { }
 }
}
