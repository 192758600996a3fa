using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report RPTParties, made only by its CachedRPTParties wrapper.
 /// </summary>
 public class RPTParties : ReportClass
 {

  public RPTParties() { }
 }
}
