using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Delivery challan register. RptChalanRegNew and RptDocketChalanRegNew give it the
 /// ChalanRegister table and the heading text objects of Section1.
 /// </summary>
 public class RptChalanRegister : ReportClass
 {

  public RptChalanRegister() { }

  public Section Section1
  {
   get { return GetSection("Section1"); }
  }
 }
}
