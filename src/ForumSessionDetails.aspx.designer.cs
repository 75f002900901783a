namespace CyleVio
{
    public partial class ForumSessionDetails
    {
        protected global::CyleVio.MidUserUserControlOfLogIn MidContent1;
        protected global::System.Web.UI.WebControls.Literal ltrDate;
        protected global::System.Web.UI.WebControls.Literal ltrTime;
        protected global::System.Web.UI.WebControls.Literal ltrSpeakerName;
        protected global::System.Web.UI.WebControls.Literal ltrLocation;
        protected global::System.Web.UI.WebControls.Literal ltrImage;
        protected global::System.Web.UI.WebControls.Literal ltrTitle;
        protected global::System.Web.UI.WebControls.Literal ltrDate1;
        protected global::System.Web.UI.WebControls.Literal ltrTime1;
        protected global::System.Web.UI.WebControls.Literal ltrData;
    }
}
