/*
 * Renders the shell for the quiz module on each load. It points the title's edit link at the quiz
 * edit page, hides the title in web part mode, and copies the module title and feature name when
 * module configuration is available. LoadSettings does nothing, and the body panels are left
 * empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using mojoPortal.Web;
using mojoPortal.Business.WebHelpers;
using mojoPortal.Web.Framework;
using mojoPortal.Web.UI;
using mojoPortal.Web.Controls;

namespace selvaLin.TestQuiz
{
    public class TestQuizModule : SiteModuleControl
    {
        protected OuterWrapperPanel pnlOuterWrap;
        protected CornerRounderTop ctop1;
        protected InnerWrapperPanel pnlInnerWrap;
        protected ModuleTitleControl TitleControl;
        protected OuterBodyPanel pnlOuterBody;
        protected InnerBodyPanel pnlInnerBody;
        protected EmptyPanel divCleared;
        protected CornerRounderBottom cbottom1;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.Load += new EventHandler(this.Page_Load);

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadSettings();
            PopulateLabels();
            PopulateControls();
        }
        private void PopulateControls()
        {

            // No pageid, mid or itemid is appended, so the edit page starts from its default ids.
            TitleControl.EditUrl = SiteRoot
               + "/TestQuiz/Admin/TestQuizEditPage.aspx";
            TitleControl.Visible = !this.RenderInWebPartMode;

            if (ModuleConfiguration != null)
            {
                this.Title = ModuleConfiguration.ModuleTitle;
                this.Description = ModuleConfiguration.FeatureName;

            }
        }

        private void PopulateLabels()
        {
            TitleControl.EditText = "Edit";
        }
        private void LoadSettings()
        {
        }

    }
}
