/*
 * Edits a single quiz entry identified by query-string values. Page_Load reads pageid, mid and
 * itemid. It sends users without edit rights on that module to the access-denied page, and on the
 * first request it fills the form from the stored entry. Saving copies the form into either a new
 * entry or the fetched one, then stores it through the repository.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using mojoPortal.Web;
using mojoPortal.Web.Framework;
using mojoPortal.Web.UI;
using mojoPortal.Business.WebHelpers;
using mojoPortal.Business;
using mojoPortal.Web.Editor;
using mojoPortal.Web.Controls;
using selvaLin.Business;

namespace selvaLin.TestQuiz.Admin
{
    public class TestQuizEditPage : mojoBasePage
    {
        protected SiteLabel lblLevelQuiz;
        protected System.Web.UI.WebControls.TextBox txtLevelQuiz;
        protected SiteLabel lblQuestion;
        protected EditorControl edQuestion;
        protected SiteLabel lblExpression;
        protected System.Web.UI.WebControls.TextBox txtExpression;
        protected SiteLabel lblAnswer;
        protected System.Web.UI.WebControls.TextBox txtAnswer;
        protected System.Web.UI.WebControls.Button btnSave;

        //1. khai biến

        int pageId = -1;
        int moduleId = -1;
        Guid featureGuid = Guid.Empty;
        TestQuizRespository res = new TestQuizRespository();


        /// <summary>
        /// LoadParams must run first, because the permission check and both form paths depend on
        /// moduleId and featureGuid.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadParams();

            if (!UserCanEditModule(moduleId, featureGuid))
            {
                SiteUtils.RedirectToAccessDeniedPage(this);
                return;
            }

            LoadSettings();
            PopulateLabels();
            PopulateControls();
        }
        private void PopulateControls()
        {
            // Filling only on the first request matters because Page_Load runs before the Save
            // click handler, so refilling on postback would overwrite the user's edits with the
            // stored values.
            if (IsPostBack==false)
            {
                // With no itemid the form stays blank, ready for a new entry.
                if (featureGuid == Guid.Empty) return;
                TestQuizBUS item = res.Fetch(featureGuid);
                txtLevelQuiz.Text = item.LevelQuiz.ToInvariantString();
                edQuestion.Text = item.Question;
                txtAnswer.Text = item.Answer;
                txtExpression.Text = item.Expression;

            }
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // An empty featureGuid means a new entry; otherwise the stored entry is fetched, so
            // Save updates it instead of adding another.
            TestQuizBUS item = featureGuid == Guid.Empty ? new TestQuizBUS() : res.Fetch(featureGuid);
            item.ModuleId = moduleId;
            // int.Parse throws a FormatException if the level box is empty or not a whole number.
            item.LevelQuiz = int.Parse(txtLevelQuiz.Text);
            item.Question = edQuestion.Text;
            item.Expression = txtExpression.Text;
            item.Answer = txtAnswer.Text;
            res.Save(item);
        }

        private void PopulateLabels()
        {
            
        }
        private void LoadSettings()
        {
        }
        private void LoadParams()
        {
            pageId = WebUtils.ParseInt32FromQueryString("pageid", pageId);
            moduleId = WebUtils.ParseInt32FromQueryString("mid", moduleId);
            featureGuid = WebUtils.ParseGuidFromQueryString("itemid", featureGuid);

        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.Load += new EventHandler(Page_Load);
            btnSave.Click += new EventHandler(btnSave_Click);
        }
    }
}
