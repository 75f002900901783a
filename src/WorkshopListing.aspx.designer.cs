namespace CyleVio
{
    public partial class WorkshopListing
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlBannerData;
        protected global::System.Web.UI.WebControls.Literal ltrBanner1;
        protected global::System.Web.UI.WebControls.Literal ltrBanner2;
        protected MidUserUserControlOfLogIn MidContent1;
        protected global::System.Web.UI.WebControls.Literal ltrTitle;
        protected global::System.Web.UI.WebControls.Literal ltrData;
        protected global::System.Web.UI.UpdatePanel UpdPnlWorkshop;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pnlWorkshopCategory;
        protected global::System.Web.UI.WebControls.DropDownList DDWorkshopCategory;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlWorkshop;
        protected global::System.Web.UI.WebControls.Repeater RptrWorkshop;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlPaging;
        protected global::System.Web.UI.WebControls.LinkButton lbPrevious;
        protected global::System.Web.UI.WebControls.DataList rptPaging;
        protected global::System.Web.UI.WebControls.LinkButton lbNext;
        protected RightSideMemberUserControl RightMember1;
        protected RightSideBannerUserControlTop RightBannerTop1;
        protected RightSideBannerUserControlMid RightBannerMid1;
        protected RightSideBannerUserControlBottom RightBannerBottom1;
    }
}
