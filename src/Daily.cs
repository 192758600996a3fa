using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Daily activity report. Its data comes only through its subreports DelChalan, Dockets,
 /// Sales, Purchases and IssueRegister; txtDateSec1 (Section1) carries the date.
 /// </summary>
 public class Daily : ReportClass
 {

  public Daily() { }

  public Section Section1
  {
   get { return GetSection("Section1"); }
  }
 }
}
