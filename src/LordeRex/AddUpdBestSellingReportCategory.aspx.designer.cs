namespace CyleVio.LordeRex
{
    public partial class AddUpdBestSellingReportCategory
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected Header Header1;

        protected HeaderRight HeaderRight1;

        protected System.Web.UI.WebControls.Label lblMsg;

        protected System.Web.UI.WebControls.Label lblError;

        protected System.Web.UI.WebControls.TextBox txtBestSellingReportCategory;

        protected System.Web.UI.WebControls.TextBox txtDisplayOrder;

        protected System.Web.UI.WebControls.CheckBox chkStatus;

        protected System.Web.UI.WebControls.TextBox txtMetaTitle;

        protected System.Web.UI.WebControls.TextBox txtMetaKeywords;

        protected System.Web.UI.WebControls.TextBox txtMetaDescriptions;

        protected System.Web.UI.WebControls.TextBox txtMetaSchema;

        protected System.Web.UI.WebControls.CheckBox chkDisplay;

        protected System.Web.UI.WebControls.Button btnSave;

        protected System.Web.UI.WebControls.Button btnBack;

        protected Footer Footer1;
    }
}
