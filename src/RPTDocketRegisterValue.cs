using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Docket register by value (bills pending). RPTDocketReg gives it the DocketRegister
 /// table.
 /// </summary>
 public class RPTDocketRegisterValue : ReportClass
 {

  public RPTDocketRegisterValue() { }
 }
}
