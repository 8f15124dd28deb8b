// Stand-in for the host CMS (not the host itself): the members TestQuiz calls, plus the host page that places a module.
using System;
using System.Web.UI;
using mojoPortal.Business;
using mojoPortal.Web.Framework;
using mojoPortal.Web.Editor;

namespace mojoPortal.Business
{
    public class Module
    {
        public string ModuleTitle { get; set; }
        public string FeatureName { get; set; }
    }
}

namespace mojoPortal.Business.WebHelpers
{
    public static class IntExtensions
    {
        public static string ToInvariantString(this int i)
        {
            return i.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

namespace mojoPortal.Web.Framework
{
    public static class WebUtils
    {
        public static int ParseInt32FromQueryString(string name, int defaultValue)
        {
            int i;
            return int.TryParse(System.Web.HttpContext.Current.Request.QueryString[name], out i) ? i : defaultValue;
        }

        public static Guid ParseGuidFromQueryString(string name, Guid defaultValue)
        {
            Guid g;
            return Guid.TryParse(System.Web.HttpContext.Current.Request.QueryString[name], out g) ? g : defaultValue;
        }

        public static void SetupRedirect(Control c, string url)
        {
            c.Page.Response.Redirect(url);
        }
    }
}

namespace mojoPortal.Web
{
    public class SiteModuleControl : UserControl
    {
        public int PageId { get; set; }
        public int ModuleId { get; set; }
        public Guid ModuleGuid { get; set; }
        public Module ModuleConfiguration { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public bool RenderInWebPartMode { get; set; }
        public string SiteRoot { get { return Request.ApplicationPath.TrimEnd('/'); } }
    }

    public class mojoBasePage : Page
    {
        // sign-in is not rebuilt: any visitor may edit the module the request names
        public bool UserCanEditModule(int moduleId, Guid featureGuid)
        {
            return moduleId > -1;
        }
    }

    // the host's page: hands each module control on its form its page, module and configuration
    public class CmsPage : Page
    {
        protected override void OnLoad(EventArgs e)
        {
            foreach (Control c in Form.Controls)
            {
                SiteModuleControl m = c as SiteModuleControl;
                if (m == null) continue;
                m.PageId = WebUtils.ParseInt32FromQueryString("pageid", -1);
                m.ModuleId = WebUtils.ParseInt32FromQueryString("mid", -1);
                m.ModuleGuid = new Guid(m.ModuleId, 0, 0, new byte[8]);
                m.ModuleConfiguration = new Module { ModuleTitle = "Test Quiz", FeatureName = "TestQuiz" };
            }
            base.OnLoad(e);
        }
    }

    public static class SiteUtils
    {
        public static void RedirectToAccessDeniedPage(Page p)
        {
            p.Response.StatusCode = 403;
            p.Response.Write("Access denied");
            p.Response.End();
        }

        // the host chooses the editor provider here; the stand-in has one editor
        public static void SetupEditor(EditorControl editor) { }
    }
}
