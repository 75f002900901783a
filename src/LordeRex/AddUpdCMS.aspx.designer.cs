namespace CyleVio.LordeRex
{
    public partial class AddUpdCMS
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.TextBox txtCMSTitle;
        protected global::System.Web.UI.WebControls.TextBox txtTitleURL;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlBanner;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile ThumbImg1;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.TextBox txtBanner1Heading;
        protected global::System.Web.UI.WebControls.TextBox txtBanner1Punchline;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile LargeImg1;
        protected global::System.Web.UI.WebControls.Image Image2;
        protected global::System.Web.UI.WebControls.TextBox txtBanner2Heading;
        protected global::System.Web.UI.WebControls.TextBox txtBanner2Punchline;
        protected global::System.Web.UI.WebControls.TextBox txtCMSSmallDesc;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pnlDescription;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea textarea1;
        protected global::System.Web.UI.WebControls.TextBox txtDisplayOrder;
        protected global::System.Web.UI.WebControls.CheckBox chkStatus;
        protected global::System.Web.UI.WebControls.CheckBox chkDisplyaOnHome;
        protected global::System.Web.UI.WebControls.TextBox txtMetaTitle;
        protected global::System.Web.UI.WebControls.TextBox txtMetaKeywords;
        protected global::System.Web.UI.WebControls.TextBox txtMetaDescriptions;
        protected global::System.Web.UI.WebControls.TextBox txtMetaSchema;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected Footer Footer1;
    }
}
