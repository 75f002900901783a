namespace CyleVio.LordeRex
{
    public partial class AddUpdBlogCategory
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.TextBox txtBlogCategory;
        protected global::System.Web.UI.WebControls.TextBox txtTitleURL;
        protected global::System.Web.UI.WebControls.TextBox txtDisplayOrder;
        protected global::System.Web.UI.WebControls.CheckBox chkStatus;
        protected global::System.Web.UI.WebControls.TextBox txtMetaTitle;
        protected global::System.Web.UI.WebControls.TextBox txtMetaKeywords;
        protected global::System.Web.UI.WebControls.TextBox txtMetaDescriptions;
        protected global::System.Web.UI.WebControls.TextBox txtMetaSchema;
        protected global::System.Web.UI.WebControls.CheckBox chkDisplay;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected Footer Footer1;
    }
}
