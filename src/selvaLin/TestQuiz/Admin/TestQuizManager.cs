/*
 * Administers quiz entries for one module: a form with a level picker and two editors adds
 * entries, and a paged grid lists them. Page_Load binds the level list and the grid only on the
 * first request, so postbacks rely on view state. Adding an entry rebinds the grid directly, while
 * deleting redirects to the same URL so the grid is rebuilt. Choosing edit on a row sends the
 * browser to the edit page with the row's Guid as itemid, and the current page number comes from a
 * query-string key suffixed with the module id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using mojoPortal.Web;
using mojoPortal.Web.Framework;
using mojoPortal.Web.UI;
using mojoPortal.Web.Controls;
using mojoPortal.Business.WebHelpers;
using mojoPortal.Web.Editor;
using selvaLin.Business;

namespace selvaLin.TestQuiz.Admin
{
    public class TestQuizManager : SiteModuleControl
    {
        protected OuterWrapperPanel pnlOuterWrap;
        protected CornerRounderTop ctop1;
        protected InnerWrapperPanel pnlInnerWrap;
        protected ModuleTitleControl TitleControl;
        protected OuterBodyPanel pnlOuterBody;
        protected InnerBodyPanel pnlInnerBody;
        protected SiteLabel lblLevelQuiz;
        protected AjaxControlToolkit.ComboBox cbLevelQuiz;
        protected SiteLabel lblQuestion;
        protected EditorControl edQuestion;
        protected SiteLabel lblAnswer;
        protected EditorControl edAnswer;
        protected System.Web.UI.WebControls.Button btnNew;
        protected mojoGridView grdTestQuiz;
        protected mojoCutePager pgrTestQuiz;
        protected EmptyPanel divCleared;
        protected CornerRounderBottom cbottom1;

        //1. khai báo biến

        int totalPages = 1;
        int pageNumber = 1;
        /// <summary>
        /// Rows per grid page, passed to both the repository query and the pager.
        /// </summary>
        int pageSize = 20;
        TestQuizRespository res = new TestQuizRespository();
        Guid guid = Guid.Empty;
  

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.Load += new EventHandler(this.Page_Load);
            btnNew.Click += new EventHandler(btnNew_Click);
            this.grdTestQuiz.RowDeleting += new GridViewDeleteEventHandler(grdTestQuiz_RowDeleting);
            this.grdTestQuiz.RowEditing += new GridViewEditEventHandler(grdTestQuiz_RowEditing);
            SiteUtils.SetupEditor(edQuestion);
            SiteUtils.SetupEditor(edAnswer);
        }

        /// <summary>
        /// The cast assumes the grid's data key for the row holds a Guid. After deleting,
        /// redirecting to the raw URL reloads the page as a fresh request, so the grid is rebound
        /// without the removed row.
        /// </summary>
        private void grdTestQuiz_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            GridView grd = (GridView)sender;
            Guid itemguid = (Guid)grd.DataKeys[e.RowIndex].Value;
            res.Delete(itemguid);
            WebUtils.SetupRedirect(this, Request.RawUrl);
        }
        private void grdTestQuiz_RowEditing(object sender, GridViewEditEventArgs e)
        {
            GridView grd = (GridView)sender;
            grd.EditIndex = e.NewEditIndex;
            // The row's data key becomes the itemid passed to the edit page.
            Guid itemGuid = (Guid)grd.DataKeys[e.NewEditIndex].Value;
            ImageButton btnedit = (ImageButton)grd.Rows[e.NewEditIndex].Cells[3].FindControl("btnEdit");
            string id = btnedit.ID.Replace("btnEdit", "");
            // pageid and mid carry this module's context, so the edit page's permission check and
            // save use the right module.
            Response.Redirect("/TestQuiz/Admin/TestQuizEditPage.aspx?pageid=" + PageId + "&mid="+ModuleId+"&itemid="+itemGuid);
            ImageButton _delete = (ImageButton)grd.Rows[e.NewEditIndex].Cells[3].FindControl("btnDelete");
            if(_delete != null)
            {
                _delete.Attributes.Add("OnClick", "return confirm('Bạn có chắc mà muốn xóa câu quiz này không?');");
            }

        }
        private void btnNew_Click(object sender,EventArgs e)
        {
            Save();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadSettings();
            PopulateLabels();
            PopulateControls();
            if (!IsPostBack) BindCbox();
            if (!IsPostBack) BindGrid();
        }
        /// <summary>
        /// Quiz levels are fixed at 1 to 5, and Save parses the chosen one as an int.
        /// </summary>
        private void BindCbox()
        {
            List<int> lstlv = new List<int>();
            lstlv.Add(1);lstlv.Add(2);lstlv.Add(3);lstlv.Add(4);lstlv.Add(5);
            cbLevelQuiz.DataSource = lstlv;
            cbLevelQuiz.DataBind();
        }
        private void PopulateControls()
        {

            // The title's edit link carries no query string, so the edit page falls back to its
            // default ids.
            TitleControl.EditUrl = SiteRoot
               + "/TestQuiz/Admin/TestQuizEditPage.aspx";
            TitleControl.Visible = !this.RenderInWebPartMode;

            if (ModuleConfiguration != null)
            {
                this.Title = ModuleConfiguration.ModuleTitle;
                this.Description = ModuleConfiguration.FeatureName;

            }
        }
        /// <summary>
        /// Fetches one page of entries and configures the pager and grid from it; GetPage also
        /// reports the page count through totalPages.
        /// </summary>
        private void BindGrid()
        {
            List<TestQuizBUS> lst = res.GetPage(pageNumber, pageSize, out totalPages);
            // The pager fills the {0} placeholder with a page number to build each page link.
            string pageUrl = SiteRoot + "/TestQuiz/AdminTestQuiz.aspx?pageid=" + PageId.ToInvariantString()
                + "&amp;mid=" + ModuleId.ToInvariantString()
                + "&amp;sort" + ModuleId.ToInvariantString()
                + "&amp;pagenumber" + ModuleId.ToInvariantString()
                + "={0}";
            pgrTestQuiz.PageURLFormat = pageUrl;
            pgrTestQuiz.ShowFirstLast = true;
            pgrTestQuiz.CurrentIndex = pageNumber;
            pgrTestQuiz.PageSize = pageSize;
            pgrTestQuiz.PageCount = totalPages;
            // With a single page, for example totalPages 1, the pager is hidden.
            pgrTestQuiz.Visible = (totalPages > 1);

            grdTestQuiz.PageIndex = pageNumber;
            grdTestQuiz.PageSize = pageSize;
            grdTestQuiz.DataSource = lst;
            grdTestQuiz.DataBind();
        }
        /// <summary>
        /// Always creates a new entry; existing entries are changed only on the edit page.
        /// </summary>
        private void Save()
        {
            TestQuizBUS quiz = new TestQuizBUS();
            quiz.ModuleGuid = ModuleGuid;
            quiz.ModuleId = ModuleId;
            quiz.LevelQuiz = int.Parse(cbLevelQuiz.SelectedValue);
            quiz.Question = edQuestion.Text;
            quiz.Answer = edAnswer.Text;
            res.Save(quiz);

            // Rebinding is needed here because Page_Load binds the grid only on the first request.
            BindGrid();
        }
        private void PopulateLabels()
        {
            TitleControl.EditText = "Edit";
        }
        private void LoadSettings()
        {
            // Suffixing the key with the module id lets several instances on one page keep
            // separate page numbers; for example, ModuleId 7 reads pagenumber7. A missing value
            // gives page 1.
            pageNumber = WebUtils.ParseInt32FromQueryString("pagenumber" + ModuleId.ToInvariantString(), 1);
            edQuestion.WebEditor.ToolBar = ToolBar.FullWithTemplates;
            edAnswer.WebEditor.ToolBar = ToolBar.FullWithTemplates;
        }
    }
}
