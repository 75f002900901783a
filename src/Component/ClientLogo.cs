using System.Data;
using DataAccessLayer;

namespace Component
{
    public class ClientLogo
    {
        /// <summary>Up to 25 active client logos marked for the home page, in display order.</summary>
        public DataSet SelectTop25ActiveClientLogoByDisplayOnHome()
        {
            return SqlHelper.ExecuteDataSet("SELECT ClientLogoID, ClientLogoName, ClientLogoNameURL, ClientLogoImages, ClientDescriptions FROM ClientLogo WHERE ActiveStatus = 1 AND DisplayOnHome = 1 ORDER BY DisplayOrder, ClientLogoID DESC LIMIT 25");
        }
    }
}
