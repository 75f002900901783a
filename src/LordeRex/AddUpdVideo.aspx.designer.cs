namespace CyleVio.LordeRex
{
    public partial class AddUpdVideo
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.TextBox txtVideo;
        protected global::System.Web.UI.WebControls.TextBox txtProductVideo;
        protected global::System.Web.UI.WebControls.Literal ltrProductVideo;
        protected global::System.Web.UI.WebControls.TextBox txtDisplayOrder;
        protected global::System.Web.UI.WebControls.CheckBox chkStatus;
        protected global::System.Web.UI.WebControls.CheckBox chkDisplayForUserOrPublic;
        protected global::System.Web.UI.WebControls.Repeater RptrUserType;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected Footer Footer1;
        protected global::System.Web.UI.WebControls.HiddenField hdnSelectSize;
    }
}
