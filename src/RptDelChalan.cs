using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report RptDelChalan, made only by its CachedRptDelChalan wrapper.
 /// </summary>
 public class RptDelChalan : ReportClass
 {

  public RptDelChalan() { }
 }
}
