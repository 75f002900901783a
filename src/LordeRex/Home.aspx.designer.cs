namespace CyleVio.LordeRex
{
    public partial class Home
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::CyleVio.LordeRex.Header Header1;
        protected global::CyleVio.LordeRex.HeaderRight HeaderRight1;
        protected global::System.Web.UI.WebControls.Literal litMsgg;
        protected global::System.Web.UI.WebControls.Literal ltrTotalReports;
        protected global::System.Web.UI.WebControls.Literal ltrConference;
        protected global::System.Web.UI.WebControls.Literal ltrWorkshop;
        protected global::System.Web.UI.WebControls.Literal ltrForumSessions;
        protected global::System.Web.UI.WebControls.Literal ltrConclusionPaper;
        protected global::System.Web.UI.WebControls.Literal ltrAnalysisPaper;
        protected global::System.Web.UI.WebControls.Literal Literal5;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Literal Literal13;
        protected global::System.Web.UI.WebControls.Literal Literal14;
        protected global::System.Web.UI.WebControls.Literal Literal15;
        protected global::System.Web.UI.WebControls.Literal Literal16;
        protected global::System.Web.UI.WebControls.Label Literal10;
        protected global::System.Web.UI.WebControls.Label Literal11;
        protected global::System.Web.UI.WebControls.Label Literal12;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Literal ltrpodcast;
        protected global::System.Web.UI.WebControls.Literal ltrGalleryCategory;
        protected global::System.Web.UI.WebControls.Literal ltrGallery;
        protected global::System.Web.UI.WebControls.Literal ltrVideo;
        protected global::System.Web.UI.WebControls.Literal ltrTestimonial;
        protected global::System.Web.UI.WebControls.Literal ltrteam;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Literal Literal17;
        protected global::System.Web.UI.WebControls.GridView GvRecentInquiry;
        protected global::System.Web.UI.WebControls.Literal ltrtotalSubscribtion;
        protected global::System.Web.UI.WebControls.GridView GvRecentSubscribeData;
        protected global::System.Web.UI.WebControls.Label lblCareer;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected global::System.Web.UI.WebControls.Literal Literal4;
        protected global::CyleVio.LordeRex.Footer Footer1;
    }
}
