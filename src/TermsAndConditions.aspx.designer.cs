namespace CyleVio
{
    public partial class TermsAndConditions
    {
        protected RightSideBannerUserControlBottom RightBannerBottom1;
    }
}
