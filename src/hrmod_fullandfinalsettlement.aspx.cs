/*
 * Code-behind for a full and final settlement page. It lists a college's staff who have not
 * resigned, are not yet settled and are not Consulting, narrowed by a typed staff code and four
 * check-box filter lists, and sends the chosen staff member to the settlement print page. On first
 * load the college, year and filter lists are bound in that order, and changing the college
 * rebinds the filters. The check-all boxes and list handlers keep each filter's caption text in
 * step with its ticks. The Go button builds a parameterised query through selectedfilter, sharing
 * the hat table, and a row click posts the grid's Select command. The selection handler then puts
 * the staff details into Session and redirects with staffCode, month and year, while two
 * script-callable methods supply code and name suggestions scoped by session user settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using DravanoDataAccess;
public partial class fullandfinalsettlement : System.Web.UI.Page
{
    #region PageLoadFields

    DAccess2 da = new DAccess2();

    DAccess2 d2 = new DAccess2();

    /// <summary>
    /// Parameter table for queries. A new page instance is built for each request, so it starts
    /// empty on every postback. Callers that add parameters clear it first, so bindfilters' keys
    /// never meet btngo_click's.
    /// </summary>
    Hashtable hat = new Hashtable();

    SqlConnection ssLogConn = new SqlConnection();

    SqlDataAdapter itemAdapter;

    loginIdentity loginIt;

    /// <summary>
    /// Filled from Session on first load or on a reload query. As page fields they hold only for
    /// the current request.
    /// </summary>
    string Session_College_Id;
    string Session_User_Id;

    int gridCount = 0;

    string per_EditRight;
    string per_DeleteCell;
    string per_Archive;
    string per_Export;
    string per_Right;
    string per_Acedemic;

    PrintMaster pp = new PrintMaster();

    #endregion PageLoadFields
    #region PageFields

    string StudentSelectedMode = string.Empty;

    string individual_tag = string.Empty;

    volatile int count = 0;

    #endregion PageFields

    #region PageEvents

    /// <summary>
    /// Suggestion source for the staff code box, callable from script with session state. The four
    /// session keys must all be set, or ToString throws on null. When single_user is "False",
    /// matches are narrowed to H.user_code equal to the group code, or to the user code when the
    /// group code is blank or "0". Otherwise every user's staff qualify. The typed text is matched
    /// as a prefix, so "ST" finds both "ST01" and "ST02".
    /// </summary>
    [System.Web.Services.WebMethod(EnableSession = true)]
    [System.Web.Script.Services.ScriptMethod()]
    public static string[] GetStaffCode(string prefixText)
    {
        DAccess2 da = new DAccess2();
        DataSet ds = new DataSet();
        Hashtable hat = new Hashtable();
        string college_code = HttpContext.Current.Session["collegecode"].ToString();
        string usercode = HttpContext.Current.Session["usercode"].ToString();
        string singleuser = HttpContext.Current.Session["single_user"].ToString();
        string group_user = HttpContext.Current.Session["group_code"].ToString();

        List<string> query = new List<string>();
        string sqlstr = string.Empty;

        if (singleuser == "False")
        {
            if (group_user.Trim() != "" && group_user.Trim() != "0")
            {
                sqlstr = "and H.user_code in('" + group_user + "')";
            }
            else
            {
                sqlstr = " and H.user_code in('" + usercode + "')";
            }
        }

        // Only the prefix has its quotes doubled. The joins keep only staff with both an
        // application row and an applied-job row. Resigned (either flag), settled and Consulting
        // staff are left out, as in btngo_click.
        string name = ("select distinct H.staff_code from staffmaster H,staff_appl_master AM,staff_appliedjobs AJ where AM.appl_id=AJ.appl_no AND H.appl_no=AM.appl_no and  H.staff_code like '" + (prefixText ?? "").Replace("'", "''") + "%' and   H.college_code='" + college_code + "' " + sqlstr + " and isnull(IsResign,'0')='0'    and isnull(resign,'0')='0'  and settled=0 and stftype not in('Consulting')  --and (H.staffcategory in (select category_code from staffprivilege s where s.college_code ='" + college_code + "' and s.usercode='" + usercode + "' and s.category_code=H.staffcategory))  ");
        ds = da.select_method(name, hat, "Text");
        // With no table returned the method gives an empty array, never null.
        if (ds.Tables.Count > 0)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                query.Add(Convert.ToString(dr["staff_code"]));
            }
        }

        return query.ToArray();
    }
    /// <summary>
    /// Works as GetStaffCode but matches the prefix against staff_name and returns distinct names,
    /// so two staff sharing a name give one suggestion.
    /// </summary>
    [System.Web.Services.WebMethod(EnableSession = true)]
    [System.Web.Script.Services.ScriptMethod()]
    public static string[] GetStaffName(string prefixText)
    {
        DAccess2 da = new DAccess2();
        DataSet ds = new DataSet();
        Hashtable hat = new Hashtable();
        string college_code = HttpContext.Current.Session["collegecode"].ToString();
        string usercode = HttpContext.Current.Session["usercode"].ToString();
        string singleuser = HttpContext.Current.Session["single_user"].ToString();
        string group_user = HttpContext.Current.Session["group_code"].ToString();
        List<string> query = new List<string>();
        string sqlstr = string.Empty;

        if (singleuser == "False")
        {
            if (group_user.Trim() != "" && group_user.Trim() != "0")
            {
                sqlstr = "and H.user_code in('" + group_user + "')";
            }
            else
            {
                sqlstr = " and H.user_code in('" + usercode + "')";
            }
        }
        string name = ("select distinct H.staff_name from staffmaster H,staff_appl_master AM,staff_appliedjobs AJ where AM.appl_id=AJ.appl_no AND H.appl_no=AM.appl_no and   H.staff_name like '" + (prefixText ?? "").Replace("'", "''") + "%' and  H.college_code='" + college_code + "' " + sqlstr + " and isnull(IsResign,'0')='0'    and isnull(resign,'0')='0'  and settled=0 and stftype not in('Consulting') --and (H.staffcategory in (select category_code from staffprivilege s where s.college_code ='" + college_code + "' and s.usercode='" + usercode + "' and s.category_code=H.staffcategory))  ");

        ds = da.select_method(name, hat, "Text");
        if (ds.Tables.Count > 0)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                query.Add(Convert.ToString(dr["staff_name"]));
            }
        }

        return query.ToArray();
    }
    protected void Page_Load(object sender, EventArgs e)
    {

        this.Form.Attributes.Add("autocomplete", "off");

        // lbl_norec1 starts hidden and empty on every request, so a message set by btnExcel1_Click
        // lasts for one response only.
        lbl_norec1.Visible = false;

        lbl_norec1.Text = "";

        if (!IsPostBack)
        {

            Session_College_Id = Convert.ToString(Session["collegecode"]);

            Session_User_Id = Convert.ToString(Session["UserCode"]);

            PrintMaster p = new PrintMaster();

            // Order matters: bindfilters reads ddlcollege.SelectedValue, so the college list must
            // be bound and the session's college selected first.
            bindcollege();
            bindyear();
            bindfilters();
        }

        // A reload query string refreshes the session-derived fields even on a postback; the
        // first-load list bindings are not repeated here.
        if (Request.QueryString["reload"] != null && Request.QueryString["reload"].ToString() == "reload")
        {

            Session_College_Id = Convert.ToString(Session["collegecode"]);

            Session_User_Id = Convert.ToString(Session["UserCode"]);

            PrintMaster p = new PrintMaster();

        }
    }
    #endregion PageEvents
    #region PageMethods

    /// <summary>
    /// Hides the staff list panel and sets the hidden index to -1, a value no grid row index takes.
    /// </summary>
    public void clear_Header_StaffMode()
    {
        div1.Visible = false;
        SelectedGridCellIndex.Value = "-1";
    }
    /// <summary>
    /// Counterpart of clear_Header_StaffMode for div2; it leaves SelectedGridCellIndex as it is.
    /// </summary>
    public void clear_Print()
    {
        div2.Visible = false;
    }
    /// <summary>
    /// Fills the college list, the session's college selected.
    /// </summary>
    public void bindcollege()
    {
        hat.Clear();
        ddlcollege.DataSource = da.select_method("select college_code,college_name from college_master order by college_code", hat, "Text");
        ddlcollege.DataTextField = "college_name";
        ddlcollege.DataValueField = "college_code";
        ddlcollege.DataBind();
        // If the session's college is not in the list, FindByValue returns null, IndexOf gives -1,
        // and the selection is cleared.
        ddlcollege.SelectedIndex = ddlcollege.Items.IndexOf(ddlcollege.Items.FindByValue(Convert.ToString(Session["collegecode"])));
    }
    /// <summary>
    /// This year, selected, and the four before it.
    /// </summary>
    public void bindyear()
    {
        ddl_year.Items.Clear();
        // The lower bound is exclusive: with current year Y the loop adds Y, Y-1, Y-2, Y-3 and
        // Y-4, newest first, five items in all.
        for (int year = DateTime.Now.Year; year > DateTime.Now.Year - 5; year--)
        {
            ddl_year.Items.Add(year.ToString());
        }
    }
    /// <summary>
    /// Fills the department, designation, staff category and staff type lists for the selected
    /// college, nothing ticked and each caption back to "--Select--".
    /// </summary>
    public void bindfilters()
    {
        // The table holds only college_code, and all four queries use it, so one fill serves every
        // list.
        hat.Clear();
        hat.Add("college_code", ddlcollege.SelectedValue);
        bindlist(cbl_dept, cb_dept, txt_dept, "select dept_code,dept_name from dept_master where college_code=@college_code order by dept_name");
        bindlist(cbl_desig, cb_desig, txt_desig, "select desig_code,desig_name from desig_master where college_code=@college_code order by desig_name");
        bindlist(cbl_staffcat, cb_staffcat, txt_staffcat, "select category_code,category_name from staffcategory_master where college_code=@college_code order by category_name");
        bindlist(cbl_stafftyp, cb_stafftyp, txt_stafftyp, "select distinct stftype from staffmaster where college_code=@college_code and stftype is not null order by stftype");
    }
    /// <summary>
    /// Binds the list to the query's first column as value and its last as text.
    /// </summary>
    void bindlist(CheckBoxList cbl, CheckBox cb, TextBox txt, string query)
    {
        // Tables[0] is read without a check, so the query must return a table. The staff type
        // query has a single column, which then serves as both value and text.
        DataTable dt = da.select_method(query, hat, "Text").Tables[0];
        cbl.DataSource = dt;
        cbl.DataValueField = dt.Columns[0].ColumnName;
        cbl.DataTextField = dt.Columns[dt.Columns.Count - 1].ColumnName;
        cbl.DataBind();
        // DataBind replaces the items, so none is ticked; the check-all box and caption are reset
        // to match.
        cb.Checked = false;
        txt.Text = "--Select--";
    }
    /// <summary>
    /// " and column in(...)" over the ticked items of the list, each passed as a parameter;
    /// empty when nothing is ticked.
    /// </summary>
    string selectedfilter(CheckBoxList cbl, string column)
    {
        string names = string.Empty;
        foreach (ListItem item in cbl.Items)
        {
            if (item.Selected)
            {
                // Names come from hat.Count, which grows with each add, so they never repeat
                // within one query. In btngo_click with a staff code typed, the table already
                // holds two entries. Two ticked departments then become @p2 and @p3, and the next
                // list starts at @p4.
                string name = "p" + hat.Count;
                hat.Add(name, item.Value);
                names += (names == "" ? "@" : ",@") + name;
            }
        }
        // With nothing ticked the list adds no condition, so it filters nothing out rather than
        // matching nothing.
        return names == "" ? "" : " and " + column + " in(" + names + ")";
    }
    /// <summary>
    /// Handles selection in grdfinalsettlement, raised when a row click posts Select$index.
    /// </summary>
    protected void SelectedIndexChanged(object sender, EventArgs e)
    {

        // Every row's four labels are reset to white before the selected row's labels are
        // highlighted, so only one row stands out.
        if (grdfinalsettlement.Rows.Count > 0)
        {
            for (int i = 0; i < grdfinalsettlement.Rows.Count; i++)
            {

                ((Label)grdfinalsettlement.Rows[i].FindControl("stfcode")).BackColor = Color.White;
                ((Label)grdfinalsettlement.Rows[i].FindControl("stfname")).BackColor = Color.White;
                ((Label)grdfinalsettlement.Rows[i].FindControl("deptname")).BackColor = Color.White;
                ((Label)grdfinalsettlement.Rows[i].FindControl("designame")).BackColor = Color.White;

            }

            ((Label)grdfinalsettlement.SelectedRow.FindControl("stfcode")).BackColor = Color.FromArgb(0x00ffb2);
            ((Label)grdfinalsettlement.SelectedRow.FindControl("stfname")).BackColor = Color.FromArgb(0x00ffb2);
            ((Label)grdfinalsettlement.SelectedRow.FindControl("deptname")).BackColor = Color.FromArgb(0x00ffb2);
            ((Label)grdfinalsettlement.SelectedRow.FindControl("designame")).BackColor = Color.FromArgb(0x00ffb2);

            SelectedGridCellIndex.Value = grdfinalsettlement.SelectedRow.RowIndex.ToString();

            int rowindex = grdfinalsettlement.SelectedRow.RowIndex;

            Label lblstcode = (Label)grdfinalsettlement.Rows[rowindex].FindControl("stfcode");
            Label lblstname = (Label)grdfinalsettlement.Rows[rowindex].FindControl("stfname");
            Label lbldept = (Label)grdfinalsettlement.Rows[rowindex].FindControl("deptname");
            Label lbldesig = (Label)grdfinalsettlement.Rows[rowindex].FindControl("designame");


            string staffcode = lblstcode.Text.Trim();
            string staffname = lblstname.Text.Trim();
            string deptname = lbldept.Text.Trim();
            string designame = lbldesig.Text.Trim();
            // SelectedItem is read without a null check, so ddl_mon and ddl_year must each have an
            // item selected.
            string selectedMonth = ddl_mon.SelectedItem.Value;
            string selectedYear = ddl_year.SelectedItem.Value;
            div1.Visible = false;
            // The code is stored under both staffcode and staff_code, and the name under
            // staff_name.
            Session["staffcode"] = staffcode;

            Session["staff_name"] = staffname;
            Session["staff_code"] = staffcode;
            Session["deptname"] = deptname;
            Session["designame"] = designame;
            // Month and year travel in the query string while staff details travel in Session.
            // Response.Redirect(url) ends the current response, so nothing after it runs.
            string url = "fullandfinalsettlementprint.aspx?staffCode=" + staffcode + "&month=" + selectedMonth + "&year=" + selectedYear;

            Response.Redirect(url);
        }
    }

    protected void OnRowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // RowCreated also fires when rows are rebuilt from view state on a postback, so styles
            // set here are applied again each time. RowDataBound runs only on binding.
            e.Row.Attributes["style"] = "height: 45px; position: absolute;";
        }
        // Runs for every row type, header included: cell 0 takes the header colour. Every cell,
        // the Staff Code cell included, stays in its row. Any row with a single cell is left unchanged.
        if (e.Row.Cells.Count > 1)
        {
            e.Row.Cells[0].BackColor = Color.FromArgb(12, 166, 202);
        }

    }

    protected void grdfinalsettlement_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        // & binds tighter than ||, so this reads (data row and state Normal) or state Alternate.
        // Header and footer rows carry state Normal, so only data rows pass. A row whose state
        // also holds Selected or Edit matches neither value and gets no handlers.
        if (e.Row.RowType == DataControlRowType.DataRow & e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
        {
            // The hover handlers only change the cursor and keep the text undecorated.
            e.Row.Attributes.Add("onmouseover", "this.style.cursor='hand';this.style.textDecoration='none';");
            e.Row.Attributes.Add("onmouseout", "this.style.textDecoration='none';");
            // A click on the row selects it, as the grid's own Select command would.
            e.Row.Attributes.Add("onclick", Page.ClientScript.GetPostBackEventReference(grdfinalsettlement, "Select$" + e.Row.RowIndex));

        }



    }
    /// <summary>
    /// Does the same as OnRowCreated, here for grdgenfinalset.
    /// </summary>
    protected void OnRowCreated_finalsettlement(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            e.Row.Attributes["style"] = "height: 45px; position: absolute;";
        }
        if (e.Row.Cells.Count > 1)
        {
            e.Row.Cells[0].BackColor = Color.FromArgb(12, 166, 202);
        }

    }

    protected void grdgenfinalset_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Same test as grdfinalsettlement_RowDataBound, but no onclick is added, so clicking a row
        // here does not post back by itself.
        if (e.Row.RowType == DataControlRowType.DataRow & e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
        {
            e.Row.Attributes.Add("onmouseover", "this.style.cursor='hand';this.style.textDecoration='none';");
            e.Row.Attributes.Add("onmouseout", "this.style.textDecoration='none';");

        }
    }
    /// <summary>
    /// Handles selection in grdgenfinalset, highlighting six labels per row and redirecting to the
    /// same print page as SelectedIndexChanged.
    /// </summary>
    protected void SelectedIndexChanged_finalsettlement(object sender, EventArgs e)
    {

        if (grdgenfinalset.Rows.Count > 0)
        {
            for (int i = 0; i < grdgenfinalset.Rows.Count; i++)
            {

                ((Label)grdgenfinalset.Rows[i].FindControl("stfcode")).BackColor = Color.White;
                ((Label)grdgenfinalset.Rows[i].FindControl("stffname")).BackColor = Color.White;
                ((Label)grdgenfinalset.Rows[i].FindControl("deptname")).BackColor = Color.White;
                ((Label)grdgenfinalset.Rows[i].FindControl("designame")).BackColor = Color.White;
                ((Label)grdgenfinalset.Rows[i].FindControl("retiredate")).BackColor = Color.White;
                ((Label)grdgenfinalset.Rows[i].FindControl("stafftype")).BackColor = Color.White;

            }

            ((Label)grdgenfinalset.SelectedRow.FindControl("stfcode")).BackColor = Color.FromArgb(0x00ffb2);
            ((Label)grdgenfinalset.SelectedRow.FindControl("stffname")).BackColor = Color.FromArgb(0x00ffb2);
            ((Label)grdgenfinalset.SelectedRow.FindControl("deptname")).BackColor = Color.FromArgb(0x00ffb2);
            ((Label)grdgenfinalset.SelectedRow.FindControl("designame")).BackColor = Color.FromArgb(0x00ffb2);
            ((Label)grdgenfinalset.SelectedRow.FindControl("retiredate")).BackColor = Color.FromArgb(0x00ffb2);
            ((Label)grdgenfinalset.SelectedRow.FindControl("stafftype")).BackColor = Color.FromArgb(0x00ffb2);

            SelectedGridCellIndex.Value = grdgenfinalset.SelectedRow.RowIndex.ToString();

            int rowindex = grdgenfinalset.SelectedRow.RowIndex;

            Label lblstcode = (Label)grdgenfinalset.Rows[rowindex].FindControl("stfcode");
            Label lblstname = (Label)grdgenfinalset.Rows[rowindex].FindControl("stffname");
            Label lbldept = (Label)grdgenfinalset.Rows[rowindex].FindControl("deptname");
            Label lbldesig = (Label)grdgenfinalset.Rows[rowindex].FindControl("designame");
            Label lbldate = (Label)grdgenfinalset.Rows[rowindex].FindControl("retiredate");
            Label lblstafftype = (Label)grdgenfinalset.Rows[rowindex].FindControl("stafftype");

            string staffcode = lblstcode.Text.Trim();

            string staff_name = lblstname.Text.Trim();
            string department = lbldept.Text.Trim();
            string designation = lbldesig.Text.Trim();
            string retiredate = lbldate.Text.Trim();
            string stafftype = lblstafftype.Text.Trim();


            string selectedMonth = ddl_mon.SelectedItem.Value;
            string selectedYear = ddl_year.SelectedItem.Value;


            div2.Visible = false;

            // Session keys differ from SelectedIndexChanged: the name goes under staffname rather
            // than staff_name, stafftype is added, and staff_code is not set.
            Session["staffcode"] = staffcode;
            Session["staffname"] = staff_name;
            Session["deptname"] = department;
            Session["designame"] = designation;
            Session["stafftype"] = stafftype;
            string url = "fullandfinalsettlementprint.aspx?staffCode=" + staffcode + "&month=" + selectedMonth + "&year=" + selectedYear;
            Response.Redirect(url);
        }
    }
    #endregion PageMethods

    /// <summary>
    /// Rebinding discards any ticks and captions chosen for the previous college.
    /// </summary>
    protected void ddlcollege_Change(object sender, EventArgs e)
    {
        bindfilters();
    }

    protected void ddl_mon_Change(object sender, EventArgs e)
    {


    }

    protected void btnClose_Click(object sender, EventArgs e)
    {
        // Only popwindow is hidden; grids, filters and panels keep their state.
        popwindow.Visible = false;

    }

    /// <summary>
    /// Runs when the staff code box changes. It hides both result panels, fills the name and
    /// designation from the code, then restores the caption of any filter whose text is empty.
    /// </summary>
    protected void txtstaff_txtchanged(object sender, EventArgs e)
    {
        div1.Visible = false;

        div2.Visible = false;
        string singlestaffcode = txtstaffcode.Text;
        DataSet getname = new DataSet();
        if (!string.IsNullOrEmpty(singlestaffcode.Trim()))
        {
            // Like the suggestion list, this lookup leaves Consulting staff out. If several rows
            // come back, the first one is used.
            getname = da.select_method("select staff_name,desig_name from staffmaster a, desig_master b,stafftrans c where a.staff_code  = '" + singlestaffcode.Replace("'", "''") + "' and a.desig_code=b.desig_code and a.staff_code=c.staff_code and stftype not in('Consulting')", hat, "Text");
            // Tables[0] is read without a check. When no row matches, the name and designation
            // boxes keep their previous text.
            if (getname.Tables[0].Rows.Count > 0)
            {
                txtstaffname.Text = getname.Tables[0].Rows[0]["staff_name"].ToString();
                // The designation name is written into txt_desig, the designation filter's caption
                // box, without ticking any item in cbl_desig.
                txt_desig.Text = getname.Tables[0].Rows[0]["desig_name"].ToString();

            }

        }
        // A caption is empty only after its list handler finds nothing ticked. This puts back
        // "--Select--" and clears the ticks. For example, tick one department and then untick it,
        // and txt_dept stays "" until this runs.
        if (string.IsNullOrEmpty(txt_desig.Text.Trim()))
        {

            txt_desig.Text = "--Select--";


            if (cbl_desig.Items.Count > 0)
            {
                for (int row = 0; row < cbl_desig.Items.Count; row++)
                {
                    cbl_desig.Items[row].Selected = false;

                    cb_desig.Checked = false;
                }
            }
        }


        // Same restore for the department filter.
        if (string.IsNullOrEmpty(txt_dept.Text.Trim()))
        {

            txt_dept.Text = "--Select--";


            if (cbl_dept.Items.Count > 0)
            {
                for (int row = 0; row < cbl_dept.Items.Count; row++)
                {
                    cbl_dept.Items[row].Selected = false;

                    cb_dept.Checked = false;
                }
            }
        }

        // Same restore for the staff category filter.
        if (string.IsNullOrEmpty(txt_staffcat.Text.Trim()))
        {

            txt_staffcat.Text = "--Select--";


            if (cbl_staffcat.Items.Count > 0)
            {
                for (int row = 0; row < cbl_staffcat.Items.Count; row++)
                {
                    cbl_staffcat.Items[row].Selected = false;

                    cb_staffcat.Checked = false;
                }
            }
        }

        // Same restore for the staff type filter.
        if (string.IsNullOrEmpty(txt_stafftyp.Text.Trim()))
        {

            txt_stafftyp.Text = "--Select--";


            if (cbl_stafftyp.Items.Count > 0)
            {
                for (int row = 0; row < cbl_stafftyp.Items.Count; row++)
                {
                    cbl_stafftyp.Items[row].Selected = false;

                    cb_stafftyp.Checked = false;
                }
            }
        }

    }

    /// <summary>
    /// Reverse of txtstaff_txtchanged: it fills the code and designation from the name. It neither
    /// hides the result panels nor restores empty filter captions.
    /// </summary>
    protected void txtname_txtchanged(object sender, EventArgs e)
    {
        string singlestaffname = txtstaffname.Text;
        DataSet getname = new DataSet();
        if (!string.IsNullOrEmpty(singlestaffname.Trim()))
        {
            // An exact name match, Consulting staff left out as in the suggestion list. When names
            // repeat, the first returned row wins.
            getname = da.select_method("select a.staff_code,desig_name from staffmaster a, desig_master b,stafftrans c where a.staff_name  = '" + singlestaffname.Replace("'", "''") + "' and a.desig_code=b.desig_code and a.staff_code=c.staff_code and stftype not in('Consulting')", hat, "Text");
            if (getname.Tables[0].Rows.Count > 0)
            {
                // Filling txtstaffcode lets btngo_click narrow to this staff member, since the Go
                // query reads the code box and never the name.
                txtstaffcode.Text = getname.Tables[0].Rows[0]["staff_code"].ToString();
                txt_desig.Text = getname.Tables[0].Rows[0]["desig_name"].ToString();

            }

        }
    }

    /// <summary>
    /// Lists the selected college's staff who have not resigned, are unsettled and are not
    /// Consulting, narrowed to the typed code and to the ticked items of each filter list.
    /// </summary>
    protected void btngo_click(object sender, EventArgs e)
    {
        // Both panels are hidden first; div1 is shown again only if the query returns rows.
        div1.Visible = false;

        div2.Visible = false;

        // The table is cleared and college_code added before selectedfilter runs, because
        // selectedfilter names its parameters from the table's count.
        hat.Clear();
        hat.Add("college_code", ddlcollege.SelectedValue);
        string filter = string.Empty;
        if (txtstaffcode.Text.Trim() != "")
        {
            // Here the typed code must match exactly, unlike the prefix match in GetStaffCode.
            hat.Add("staff_code", txtstaffcode.Text.Trim());
            filter = " and a.staff_code=@staff_code";
        }
        // Separate lists combine with AND, and items within one list with IN. Example: departments
        // D1 and D2 and designation G1 ticked, no code typed. The filter is " and a.dept_code
        // in(@p1,@p2) and a.desig_code in(@p3)".
        filter += selectedfilter(cbl_dept, "a.dept_code") + selectedfilter(cbl_desig, "a.desig_code") + selectedfilter(cbl_staffcat, "a.staffcategory") + selectedfilter(cbl_stafftyp, "a.stftype");
        // The inner joins drop staff whose department or designation code has no master row. Rows
        // are ordered by staff code.
        DataSet ds = da.select_method("select a.staff_code as stfCode,a.staff_name as stfName,d.dept_name as deptName,g.desig_name as desigName from staffmaster a join dept_master d on d.dept_code=a.dept_code join desig_master g on g.desig_code=a.desig_code where a.college_code=@college_code and isnull(a.IsResign,'0')='0' and isnull(a.resign,'0')='0' and a.settled=0 and a.stftype not in('Consulting')" + filter + " order by a.staff_code", hat, "Text");
        grdfinalsettlement.DataSource = ds;
        grdfinalsettlement.DataBind();
        // Tables[0] must exist; an empty result leaves div1 hidden.
        div1.Visible = ds.Tables[0].Rows.Count > 0;
    }

    /// <summary>
    /// Check-all box for departments. It ticks every item and shows the count, so six departments
    /// give "Dept(6)", or it unticks all and shows "--Select--".
    /// </summary>
    protected void cb_dept_CheckedChanged(Object sender, EventArgs e)
    {
        if (cb_dept.Checked == true)
        {
            for (int i = 0; i < cbl_dept.Items.Count; i++)
            {
                cbl_dept.Items[i].Selected = true;
            }
            txt_dept.Text = "Dept(" + (cbl_dept.Items.Count) + ")";

        }
        else
        {
            for (int i = 0; i < cbl_dept.Items.Count; i++)
            {
                cbl_dept.Items[i].Selected = false;
            }
            txt_dept.Text = "--Select--";


        }
    }

    /// <summary>
    /// The caption is blanked, then rewritten for each ticked item, so it ends with the final
    /// count: three ticked give "Dept(3)". With none ticked it stays empty, and txtstaff_txtchanged
    /// later turns it back into "--Select--".
    /// </summary>
    protected void cbl_dept_selectedchanged(object sender, EventArgs e)
    {
        txt_dept.Text = "";
        cb_dept.Checked = false;
        int commcount = 0;

        for (int i = 0; i < cbl_dept.Items.Count; i++)
        {
            if (cbl_dept.Items[i].Selected == true)
            {
                commcount = commcount + 1;
                txt_dept.Text = "Dept(" + commcount.ToString() + ")";
            }
        }

        // The check-all box is ticked only when every item is. An empty list also passes, since a
        // count of 0 equals 0 items.
        if (commcount == cbl_dept.Items.Count)
        {
            cb_dept.Checked = true;
        }
    }

    /// <summary>
    /// Same pattern as cb_dept_CheckedChanged for designations, with the caption "Designation(n)".
    /// </summary>
    protected void cb_desig_CheckedChanged(Object sender, EventArgs e)
    {
        if (cb_desig.Checked == true)
        {
            for (int i = 0; i < cbl_desig.Items.Count; i++)
            {
                cbl_desig.Items[i].Selected = true;
            }
            txt_desig.Text = "Designation(" + (cbl_desig.Items.Count) + ")";

        }
        else
        {
            for (int i = 0; i < cbl_desig.Items.Count; i++)
            {
                cbl_desig.Items[i].Selected = false;
            }
            txt_desig.Text = "--Select--";
        }
    }

    /// <summary>
    /// Same counting as cbl_dept_selectedchanged; none ticked leaves txt_desig empty.
    /// </summary>
    protected void cbl_desig_selectedchanged(object sender, EventArgs e)
    {
        txt_desig.Text = "";
        cb_desig.Checked = false;
        int commcount = 0;

        for (int i = 0; i < cbl_desig.Items.Count; i++)
        {
            if (cbl_desig.Items[i].Selected == true)
            {
                commcount = commcount + 1;
                txt_desig.Text = "Designation(" + commcount.ToString() + ")";
            }
        }

        if (commcount == cbl_desig.Items.Count)
        {
            cb_desig.Checked = true;
        }
    }

    /// <summary>
    /// Same pattern for staff categories, with the caption "Staff Category(n)".
    /// </summary>
    protected void cb_staffcat_CheckedChanged(Object sender, EventArgs e)
    {
        if (cb_staffcat.Checked == true)
        {
            for (int i = 0; i < cbl_staffcat.Items.Count; i++)
            {
                cbl_staffcat.Items[i].Selected = true;
            }
            txt_staffcat.Text = "Staff Category(" + (cbl_staffcat.Items.Count) + ")";


        }
        else
        {
            for (int i = 0; i < cbl_staffcat.Items.Count; i++)
            {
                cbl_staffcat.Items[i].Selected = false;
            }
            txt_staffcat.Text = "--Select--";
        }
    }

    /// <summary>
    /// Same counting for staff categories; the check-all box follows when every item is ticked.
    /// </summary>
    protected void cbl_staffcat_selectedchanged(object sender, EventArgs e)
    {
        txt_staffcat.Text = "";
        cb_staffcat.Checked = false;
        int commcount = 0;

        for (int i = 0; i < cbl_staffcat.Items.Count; i++)
        {
            if (cbl_staffcat.Items[i].Selected == true)
            {
                commcount = commcount + 1;
                txt_staffcat.Text = "Staff Category(" + commcount.ToString() + ")";
            }
        }

        if (commcount == cbl_staffcat.Items.Count)
        {
            cb_staffcat.Checked = true;
        }

    }

    /// <summary>
    /// Same pattern for staff types, with the caption "Staff Type(n)".
    /// </summary>
    protected void cb_stafftyp_CheckedChanged(Object sender, EventArgs e)
    {
        if (cb_stafftyp.Checked == true)
        {
            for (int i = 0; i < cbl_stafftyp.Items.Count; i++)
            {
                cbl_stafftyp.Items[i].Selected = true;
            }
            txt_stafftyp.Text = "Staff Type(" + (cbl_stafftyp.Items.Count) + ")";

        }
        else
        {
            for (int i = 0; i < cbl_stafftyp.Items.Count; i++)
            {
                cbl_stafftyp.Items[i].Selected = false;
            }
            txt_stafftyp.Text = "--Select--";
        }
    }

    /// <summary>
    /// Same counting for staff types; none ticked leaves txt_stafftyp empty.
    /// </summary>
    protected void cbl_stafftyp_selectedchanged(object sender, EventArgs e)
    {
        txt_stafftyp.Text = "";
        cb_stafftyp.Checked = false;
        int commcount = 0;

        for (int i = 0; i < cbl_stafftyp.Items.Count; i++)
        {
            if (cbl_stafftyp.Items[i].Selected == true)
            {
                commcount = commcount + 1;
                txt_stafftyp.Text = "Staff Type(" + commcount.ToString() + ")";
            }
        }

        if (commcount == cbl_stafftyp.Items.Count)
        {
            cb_stafftyp.Checked = true;
        }
    }

    protected void btnExcel1_Click(object sender, EventArgs e)
    {
        try
        {
            // Exports grdgenfinalset under the name typed in the report box. A failed export
            // shows its error in the report name warning.
            d2.printexcelreport(grdgenfinalset, txtexcelname1.Text);
        }

        catch (Exception ex)
        {
            lbl_norec1.Text = ex.Message;
            lbl_norec1.Visible = true;
        }
    }
}
