/*
 * Lists auditions eight per page for a signed-in user and lets that user apply to one. Visitors
 * with no "userid" in session are sent to the visitor page. The current page number is kept in
 * ViewState across postbacks. Page_Load binds the list with the stored page first, then any paging
 * click changes the page and binds it again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Talents_Default : System.Web.UI.Page
{
    protected DataList DataList1;
    protected Button btnfirst1;
    protected Button btnprev1;
    protected Button btnnext1;
    protected Button btnlast1;

    /// <summary>
    /// One shared instance serves both the audition list query and the apply request, whose ids are
    /// set on it just before use.
    /// </summary>
    AuditionBuilderProperty AP = new AuditionBuilderProperty();
    protected void Page_Load(object sender, EventArgs e)
    {      
            if (Session["userid"] !=null)
            {
                FillDL1();
            }
            else
            {
                Response.Redirect("~/Visitor/auditionbuilder.aspx");
            }
    }
    public int index
    {
        get
        {
            // Defaults to page 0 on the first request, before anything is stored.
            return ViewState["index"] == null ? 0 : Convert.ToInt32(ViewState["index"].ToString());
        }
        set { ViewState["index"] = value; }
    }
    protected void btnfirst1_Click(object sender, EventArgs e)
    {
        index = 0;
        FillDL1();
    }
    protected void btnprev1_Click(object sender, EventArgs e)
    {
        index = index - 1;
        FillDL1();
    }
    protected void btnnext1_Click(object sender, EventArgs e)
    {
        index = index + 1;
        FillDL1();
    }
    protected void btnlast1_Click(object sender, EventArgs e)
    {
        // Reads the last page index saved by the latest FillDL1 call.
        index = Convert.ToInt32(ViewState["LastPage"]);
        FillDL1();
    }
    private void FillDL1()
    {

        DataTable dt = AP.GetAuditionDetails();
        // On an empty table the list and button visibility keep their previous state.
        if (dt.Rows.Count > 0)
        {
            PagedDataSource pgitems = new PagedDataSource();
            pgitems.DataSource = dt.DefaultView;
            pgitems.AllowPaging = true;

            pgitems.PageSize = 8;
            pgitems.CurrentPageIndex = index;
            // With 20 rows, PageCount is 3, so LastPage is 2.
            ViewState["LastPage"] = pgitems.PageCount - 1;

            DataList1.DataSource = pgitems;
            DataList1.DataBind();



            // Prev and First are hidden on page 0, so a visible Prev never starts from index 0.
            btnprev1.Visible = !pgitems.IsFirstPage;
            btnnext1.Visible = !pgitems.IsLastPage;
            btnfirst1.Visible = !pgitems.IsFirstPage;
            btnlast1.Visible = !pgitems.IsLastPage;
        }
    }
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
    }
    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {
        if (e.CommandName == "apply")
        {

            AP.audition_id = Convert.ToInt32(e.CommandArgument);

            AP.user_id = Convert.ToInt32(Session["userid"].ToString());

            // Any matching row means this user has already applied, so nothing is recorded again.
            if (AP.CheckApplyAudition(AP).Rows.Count > 0)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('You Have already applied for this audition');", true);
            }
            else
            {
                AP.ApplyAudition(AP);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('You have successfully applied for audition');", true);
            }

        }
    }
}
