namespace CyleVio
{
    public partial class Security
    {
        protected RightSideBannerUserControlBottom RightBannerBottom1;
    }
}
