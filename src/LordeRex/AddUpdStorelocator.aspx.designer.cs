namespace CyleVio.LordeRex
{
    public partial class AddUpdStorelocator
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.TextBox txtStorelocatorTitle;
        protected global::System.Web.UI.WebControls.TextBox txtPhone;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.TextBox txtFSSAI;
        protected global::System.Web.UI.WebControls.TextBox txtlatitude;
        protected global::System.Web.UI.WebControls.TextBox txtlongitude;
        protected global::System.Web.UI.WebControls.DropDownList DdState;
        protected global::System.Web.UI.WebControls.DropDownList DdCity;
        protected global::System.Web.UI.WebControls.DropDownList DdLocation;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.TextBox txtMapLink;
        protected global::System.Web.UI.WebControls.TextBox txtDisplayOrder;
        protected global::System.Web.UI.WebControls.CheckBox chkStatus;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected Footer Footer1;
    }
}
