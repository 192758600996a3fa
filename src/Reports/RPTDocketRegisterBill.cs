using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix.Reports
{
 /// <summary>
 /// Dockets pending a bill. frmDocketRegisterNew gives it the DocketRegister table alone;
 /// txtCompany (GroupHeaderSection1) carries the company name.
 /// </summary>
 public class RPTDocketRegisterBill : ReportClass
 {

  public RPTDocketRegisterBill() { }

  public Section GroupHeaderSection1
  {
   get { return GetSection("GroupHeaderSection1"); }
  }
 }
}
