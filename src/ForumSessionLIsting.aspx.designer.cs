namespace CyleVio
{
    public partial class ForumSessionLIsting
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlBannerData;
        protected global::System.Web.UI.WebControls.Literal ltrBanner1;
        protected global::System.Web.UI.WebControls.Literal ltrBanner2;
        protected global::CyleVio.MidUserUserControlOfLogIn MidContent1;
        protected global::System.Web.UI.WebControls.Literal ltrTitle;
        protected global::System.Web.UI.WebControls.Literal ltrData;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlForumSessions;
        protected global::System.Web.UI.WebControls.Repeater RptrForumSessions;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlPaging;
        protected global::System.Web.UI.WebControls.LinkButton lbPrevious;
        protected global::System.Web.UI.WebControls.DataList rptPaging;
        protected global::System.Web.UI.WebControls.LinkButton lbNext;
    }
}
