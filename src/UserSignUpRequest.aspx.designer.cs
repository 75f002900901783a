namespace CyleVio
{
    public partial class UserSignUpRequest
    {
        protected global::System.Web.UI.UpdatePanel UpdpnlNewRegistration;

        protected global::System.Web.UI.WebControls.Panel pnlNewRegistration;

        protected global::System.Web.UI.WebControls.TextBox txtCustomerName;

        protected global::System.Web.UI.WebControls.TextBox txtCustomerLastName;

        protected global::System.Web.UI.WebControls.TextBox txtCustomerDesignation;

        protected global::System.Web.UI.WebControls.TextBox txtCustomerCompanyName;

        protected global::System.Web.UI.WebControls.TextBox txtCustomerMobileNo;

        protected global::System.Web.UI.WebControls.TextBox txtCustomerEmailID;

        protected global::System.Web.UI.WebControls.TextBox txtNewCustomerPassword;

        protected global::System.Web.UI.WebControls.TextBox txtCustomerPassword;

        protected global::System.Web.UI.WebControls.TextBox txtCustomerCity;

        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rdobtCall;

        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rdobtEmail;

        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rdobtMeeting;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlUserTypeData;

        protected global::System.Web.UI.WebControls.Repeater RtptUserTypeData;

        protected global::System.Web.UI.WebControls.HiddenField hdnUserType;

        protected global::System.Web.UI.WebControls.HiddenField hdnUserTypeNew;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Literal ltrRegistrationErrorMsg;
    }
}
