using System.Data.SqlClient;
using DataAccessLayer;

namespace Component
{
    public class CMSData
    {
        public int CMSID { get; set; }

        public SqlDataReader SelectCMSDataByCMSID()
        {
            return SqlHelper.ExecuteReader("SELECT * FROM CMS WHERE CMSID = @CMSID", SqlHelper.Param("@CMSID", CMSID));
        }
    }
}
