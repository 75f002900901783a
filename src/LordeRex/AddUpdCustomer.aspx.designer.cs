namespace CyleVio.LordeRex
{
    public partial class AddUpdCustomer
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.DropDownList DdCustomerType;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlType;
        protected global::System.Web.UI.WebControls.Literal ltrType;
        protected global::System.Web.UI.WebControls.TextBox txtTypeID;
        protected global::System.Web.UI.WebControls.TextBox txtCustomerType;
        protected global::System.Web.UI.WebControls.TextBox txtFullName;
        protected global::System.Web.UI.WebControls.TextBox txtCustomerDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtCustomerCompany;
        protected global::System.Web.UI.WebControls.TextBox txtMobileNo;
        protected global::System.Web.UI.WebControls.TextBox txtEmailID;
        protected global::System.Web.UI.WebControls.TextBox txtCustomerPassword;
        protected global::System.Web.UI.WebControls.TextBox txtCustomerCity;
        protected global::System.Web.UI.WebControls.TextBox txtCustomerModeOfCommunication;
        protected global::System.Web.UI.WebControls.CheckBox chkStatus;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected global::System.Web.UI.WebControls.HiddenField hdnData;
        protected Footer Footer1;
    }
}
