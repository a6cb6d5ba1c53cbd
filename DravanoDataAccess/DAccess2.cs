using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Npgsql;

namespace DravanoDataAccess
{
    /// <summary>
    /// Data access for the HR pages: queries against the database named by the "hrmod"
    /// connection string, and the Excel export of a grid.
    /// </summary>
    public class DAccess2
    {
        /// <summary>
        /// Runs the query with each entry of hat as a parameter; type names the CommandType
        /// ("Text" for plain SQL).
        /// </summary>
        public DataSet select_method(string query, Hashtable hat, string type)
        {
            DataSet ds = new DataSet();
            using (NpgsqlConnection con = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["hrmod"].ConnectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand(query, con))
            {
                cmd.CommandType = (CommandType)Enum.Parse(typeof(CommandType), type, true);
                foreach (DictionaryEntry parameter in hat)
                {
                    cmd.Parameters.AddWithValue(parameter.Key.ToString(), parameter.Value);
                }
                new NpgsqlDataAdapter(cmd).Fill(ds);
            }
            return ds;
        }

        /// <summary>
        /// Sends the grid's header and rows to the browser as an Excel file named after
        /// reportName. The rows are written one by one, so the grid itself is never rendered
        /// outside its form.
        /// </summary>
        public void printexcelreport(GridView grid, string reportName)
        {
            HttpResponse response = HttpContext.Current.Response;
            StringWriter sw = new StringWriter();
            HtmlTextWriter htw = new HtmlTextWriter(sw);
            htw.RenderBeginTag(HtmlTextWriterTag.Table);
            if (grid.HeaderRow != null)
            {
                grid.HeaderRow.RenderControl(htw);
            }
            foreach (GridViewRow row in grid.Rows)
            {
                row.RenderControl(htw);
            }
            htw.RenderEndTag();
            response.Clear();
            response.ContentType = "application/vnd.ms-excel";
            response.AddHeader("Content-Disposition", "attachment;filename=" + reportName + ".xls");
            response.Write(sw.ToString());
            response.End();
        }
    }
}
