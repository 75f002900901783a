namespace CyleVio.LordeRex
{
    public partial class AddUpdTestimonial
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.TextBox txtTestimonial;
        protected global::System.Web.UI.WebControls.TextBox txtTestimonialPunchline;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile txtCategoryImage;
        protected global::System.Web.UI.WebControls.Image CategoryImageThumb;
        protected global::System.Web.UI.WebControls.TextBox txtDisplayOrder;
        protected global::System.Web.UI.WebControls.TextBox txtTestimonialVideo;
        protected global::System.Web.UI.WebControls.Literal ltrTestimonialVideo;
        protected global::System.Web.UI.WebControls.TextBox txtTestimonialMessage;
        protected global::System.Web.UI.WebControls.CheckBox chkStatus;
        protected global::System.Web.UI.WebControls.CheckBox chkDisplayOnHome;
        protected global::System.Web.UI.WebControls.CheckBox chkDisplayOnConferences;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected Footer Footer1;
    }
}
