using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix.Reports
{
 /// <summary>
 /// Docket register. RPTDocketReg and frmDocketRegisterNew give it the DocketRegister table;
 /// txtCompany (Section1) carries the company name.
 /// </summary>
 public class RPTDocketRegister : ReportClass
 {

  public RPTDocketRegister() { }

  public Section Section1
  {
   get { return GetSection("Section1"); }
  }
 }
}
