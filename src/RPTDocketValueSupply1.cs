using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report RPTDocketValueSupply1, made only by its CachedRPTDocketValueSupply1 wrapper.
 /// </summary>
 public class RPTDocketValueSupply1 : ReportClass
 {

  public RPTDocketValueSupply1() { }
 }
}
