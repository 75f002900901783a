namespace CyleVio
{
    public partial class AnalysisAndOpinionPaperDetail
    {
        protected MidUserUserControlOfLogIn MidContent1;
        protected global::System.Web.UI.WebControls.Literal ltrCategoryTitle;
        protected global::System.Web.UI.WebControls.Literal ltrTitle;
        protected global::System.Web.UI.WebControls.Literal ltrImage;
        protected global::System.Web.UI.WebControls.Literal ltrData;
        protected RightSideMemberUserControl RightMember1;
        protected RightSideBannerUserControlTop RightBannerTop1;
        protected RightSideBannerUserControlMid RightBannerMid1;
        protected RightSideBannerUserControlBottom RightBannerBottom1;
    }
}
