namespace CyleVio.LordeRex
{
    public partial class AddUpdForumSessions
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.DropDownList DdForumSessionss;
        protected global::System.Web.UI.WebControls.TextBox txtForumSessionsTitle;
        protected global::System.Web.UI.WebControls.TextBox txtForumSessionssTitleUrl;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile ThumbImg1;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile LargeImg1;
        protected global::System.Web.UI.WebControls.Image Image2;
        protected global::System.Web.UI.WebControls.TextBox txtForumSessionsDate;
        protected global::System.Web.UI.WebControls.TextBox txtForumSessionsTime;
        protected global::System.Web.UI.WebControls.TextBox txtForumSessionsSpeaker;
        protected global::System.Web.UI.WebControls.TextBox txtForumSessionsLocation;
        protected global::System.Web.UI.WebControls.Literal ltrForumSessionsLocation;
        protected global::System.Web.UI.WebControls.TextBox txtSmallDescription;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea textarea1;
        protected global::System.Web.UI.WebControls.TextBox txtDisplayOrder;
        protected global::System.Web.UI.WebControls.CheckBox chkStatus;
        protected global::System.Web.UI.WebControls.CheckBox chkDisplayOnHome;
        protected global::System.Web.UI.WebControls.CheckBox chkDisplayForUserOrPublic;
        protected global::System.Web.UI.WebControls.TextBox txtMetaTitle;
        protected global::System.Web.UI.WebControls.TextBox txtMetaKeywords;
        protected global::System.Web.UI.WebControls.TextBox txtMetaDescriptions;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected Footer Footer1;
    }
}
