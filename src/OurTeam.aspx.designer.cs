namespace CyleVio
{
    public partial class OurTeam
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlOurTeamFristSection;

        protected global::System.Web.UI.WebControls.Repeater RptrOurTeamFristSection;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlTeamType;

        protected global::System.Web.UI.WebControls.Repeater RptrTeamType;

        protected global::System.Web.UI.WebControls.Repeater RptrTeamType1;

        protected global::System.Web.UI.WebControls.Repeater RptrOurTeamData;
    }
}
