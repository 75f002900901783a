namespace CyleVio
{
    public partial class Payment
    {
        protected global::System.Web.UI.WebControls.Panel PanelPayment;

        protected global::System.Web.UI.UpdatePanel UpdatePanelPayment;

        protected global::System.Web.UI.WebControls.RadioButton rdoBtnNonMemeber;

        protected global::System.Web.UI.WebControls.RadioButton rdoBtnMemeber;

        protected global::System.Web.UI.WebControls.Literal ltrTotalPrice;

        protected global::System.Web.UI.WebControls.TextBox txtPaymentName;

        protected global::System.Web.UI.WebControls.TextBox txtPaymentCompanyName;

        protected global::System.Web.UI.WebControls.TextBox txtPaymentEmail;

        protected global::System.Web.UI.WebControls.TextBox txtMainEmail1;

        protected global::System.Web.UI.WebControls.TextBox txtPaymentPhone;

        protected global::System.Web.UI.HtmlControls.HtmlTextArea textarea1;

        protected global::System.Web.UI.WebControls.DropDownList DDStateName;

        protected global::System.Web.UI.WebControls.TextBox txtGSTNumber;

        protected global::System.Web.UI.WebControls.Literal ltrReportName;

        protected global::System.Web.UI.WebControls.Literal ltrMRP;

        protected global::System.Web.UI.WebControls.Literal ltrGSTCharges;

        protected global::System.Web.UI.WebControls.Literal ltrTotalPayable;

        protected global::System.Web.UI.WebControls.HiddenField hdnMemberNonMemeber;

        protected global::System.Web.UI.WebControls.Button btnPayNow;
    }
}
