namespace CyleVio.LordeRex
{
    public partial class AddUpdPodcast
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.TextBox txtPodcast;
        protected global::System.Web.UI.WebControls.TextBox txtPodcastPunchLine;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile txtCategoryImage;
        protected global::System.Web.UI.WebControls.Image CategoryImageThumb;
        protected global::System.Web.UI.WebControls.TextBox txtPodcastAudioLink;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea textarea1;
        protected global::System.Web.UI.WebControls.TextBox txtDisplayOrder;
        protected global::System.Web.UI.WebControls.CheckBox chkStatus;
        protected global::System.Web.UI.WebControls.CheckBox chkDisplayOnHome;
        protected global::System.Web.UI.WebControls.CheckBox chkDisplayForUserOrPublic;
        protected global::System.Web.UI.WebControls.Repeater RptrUserType;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected Footer Footer1;
        protected global::System.Web.UI.WebControls.HiddenField hdnSelectSize;
    }
}
