using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Utility
{
    public class CommanFunction
    {
        /// <summary>Saves the posted file as folder/name (a path relative to the page), creating the folder.</summary>
        public void fileUpLoad(HtmlInputFile file, string folder, string name, HttpServerUtility server)
        {
            string path = server.MapPath(folder);
            Directory.CreateDirectory(path);
            file.PostedFile.SaveAs(Path.Combine(path, name));
        }

        /// <summary>A file name base no other upload has; the caller appends the extension.</summary>
        public string UniqueFileName(HttpSessionState session)
        {
            return session.SessionID + DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>Writes the table to the response as an Excel download and ends the response.</summary>
        public void ExportGridView(DataTable table, string fileName)
        {
            HttpResponse response = HttpContext.Current.Response;
            GridView grid = new GridView();
            grid.DataSource = table;
            grid.DataBind();
            using (StringWriter text = new StringWriter())
            {
                grid.RenderControl(new HtmlTextWriter(text));
                response.Clear();
                response.ContentType = "application/vnd.ms-excel";
                response.AddHeader("Content-Disposition", "attachment; filename=" + fileName + ".xls");
                response.Write(text.ToString());
                response.End();
            }
        }
    }
}
