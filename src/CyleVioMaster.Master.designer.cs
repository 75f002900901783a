namespace CyleVio
{
    public partial class CyleVioMaster
    {
        protected global::System.Web.UI.HtmlControls.HtmlMeta titleOG;
        protected global::System.Web.UI.HtmlControls.HtmlMeta descriptionOG;
        protected global::System.Web.UI.HtmlControls.HtmlMeta metaimage1;
        protected global::System.Web.UI.HtmlControls.HtmlMeta urlOG;
        protected global::System.Web.UI.HtmlControls.HtmlMeta titleTwitter;
        protected global::System.Web.UI.HtmlControls.HtmlMeta descriptiontwitter;
        protected global::System.Web.UI.HtmlControls.HtmlMeta ImageTwitter;
        protected global::System.Web.UI.HtmlControls.HtmlMeta googleTitle;
        protected global::System.Web.UI.HtmlControls.HtmlMeta googleDescription;
        protected global::System.Web.UI.HtmlControls.HtmlMeta googleImage;
        protected global::System.Web.UI.HtmlControls.HtmlTitle title1;
        protected global::System.Web.UI.HtmlControls.HtmlMeta description1;
        protected global::System.Web.UI.HtmlControls.HtmlMeta keywords1;
        protected global::System.Web.UI.HtmlControls.HtmlMeta url1;
        protected global::System.Web.UI.HtmlControls.HtmlLink urlCanonical1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager sc1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress2;
        protected global::System.Web.UI.WebControls.Literal ltrAccount;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected global::System.Web.UI.WebControls.Literal ltrBecomeDALTAVOMember;
        protected global::System.Web.UI.WebControls.Panel PnlLogin;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Literal ltrLgInMsg;
        protected global::System.Web.UI.WebControls.TextBox txtUserEmailIDForLogIN;
        protected global::System.Web.UI.WebControls.TextBox txtUserPasswordForLogIN;
        protected global::System.Web.UI.WebControls.LinkButton BtnlnkLoginSubmit;
        protected global::System.Web.UI.WebControls.Panel PnlForgotPassword;
        protected global::System.Web.UI.UpdatePanel UpdPnlForgotPassword;
        protected global::System.Web.UI.WebControls.Literal ltrLgInMsgForgotPassword;
        protected global::System.Web.UI.WebControls.TextBox txtUserPasswordForForgotPassword;
        protected global::System.Web.UI.WebControls.Button btnForgotPassword;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Literal ltrupdatemsg;
        protected global::System.Web.UI.WebControls.FileUpload ProfileUpload;
        protected global::System.Web.UI.WebControls.Literal ltrCustomerDP;
        protected global::System.Web.UI.WebControls.TextBox txtUserType;
        protected global::System.Web.UI.WebControls.TextBox txtUsername;
        protected global::System.Web.UI.WebControls.TextBox txtCustomerDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtCompanyName;
        protected global::System.Web.UI.WebControls.TextBox txtUserPhoneNo;
        protected global::System.Web.UI.WebControls.TextBox txtUserEmailID;
        protected global::System.Web.UI.WebControls.TextBox txtCustomerCity;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rdobtCall;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rdobtEmail;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rdobtMeeting;
        protected global::System.Web.UI.WebControls.Button btnUserUpdateProfile;
        protected global::System.Web.UI.WebControls.HiddenField hfnDisplayForUserOrPublic;
        protected global::System.Web.UI.WebControls.HiddenField hdnUserType;
        protected global::System.Web.UI.WebControls.Button btnUploadData;
        protected global::System.Web.UI.WebControls.Literal Literal1;
    }
}
