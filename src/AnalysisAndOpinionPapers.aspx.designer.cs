namespace CyleVio
{
    public partial class AnalysisAndOpinionPapers
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlBannerData;
        protected global::System.Web.UI.WebControls.Literal ltrBanner1;
        protected global::System.Web.UI.WebControls.Literal ltrBanner2;
        protected MidUserUserControlOfLogIn MidContent1;
        protected global::System.Web.UI.WebControls.Literal ltrTitle;
        protected global::System.Web.UI.WebControls.Literal ltrData;
        protected global::System.Web.UI.UpdatePanel UpdPnlAnalysisAndOpinionPaper;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlAnalysisAndOpinionPaperCategory;
        protected global::System.Web.UI.WebControls.DropDownList DDAnalysisAndOpinionPaperCategory;
        protected global::System.Web.UI.WebControls.Repeater RptrAnalysisAndOpinionPaper;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlPaging;
        protected global::System.Web.UI.WebControls.LinkButton lbPrevious;
        protected global::System.Web.UI.WebControls.DataList rptPaging;
        protected global::System.Web.UI.WebControls.LinkButton lbNext;
        protected global::System.Web.UI.WebControls.Literal ltrDataEmpty;
        protected RightSideMemberUserControl RightMember1;
        protected RightSideBannerUserControlTop RightBannerTop1;
        protected RightSideBannerUserControlMid RightBannerMid1;
        protected RightSideBannerUserControlBottom RightBannerBottom1;
    }
}
