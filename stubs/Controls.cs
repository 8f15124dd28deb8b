// Stand-in for the host's and AjaxControlToolkit's controls (not the real ones): only what TestQuiz uses.
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mojoPortal.Web.UI
{
    public class SiteLabel : Label { }
    public class OuterWrapperPanel : Panel { }
    public class InnerWrapperPanel : Panel { }
    public class OuterBodyPanel : Panel { }
    public class InnerBodyPanel : Panel { }
    public class EmptyPanel : Panel { }
    public class CornerRounderTop : Control { }
    public class CornerRounderBottom : Control { }

    // the module's title, with a link to EditUrl for its page and module when EditUrl is set
    public class ModuleTitleControl : Control
    {
        public string EditUrl { get; set; }
        public string EditText { get; set; }

        protected override void Render(HtmlTextWriter w)
        {
            SiteModuleControl m = (SiteModuleControl)NamingContainer;
            w.Write("<h2>" + HttpUtility.HtmlEncode(m.Title));
            if (!string.IsNullOrEmpty(EditUrl))
                w.Write(" <a href=\"" + EditUrl + "?pageid=" + m.PageId + "&amp;mid=" + m.ModuleId + "\">" + EditText + "</a>");
            w.Write("</h2>");
        }
    }

    // a link for each page, built from PageURLFormat
    public class mojoCutePager : Control
    {
        public string PageURLFormat { get; set; }
        public bool ShowFirstLast { get; set; }
        public int CurrentIndex { get; set; }
        public int PageSize { get; set; }
        public int PageCount { get; set; }

        protected override void Render(HtmlTextWriter w)
        {
            if (ShowFirstLast) Link(w, 1, "First");
            for (int i = 1; i <= PageCount; i++) Link(w, i, i == CurrentIndex ? "[" + i + "]" : i.ToString());
            if (ShowFirstLast) Link(w, PageCount, "Last");
        }

        void Link(HtmlTextWriter w, int page, string text)
        {
            w.Write("<a href=\"" + string.Format(PageURLFormat, page) + "\">" + text + "</a> ");
        }
    }
}

namespace mojoPortal.Web.Controls
{
    public class mojoGridView : GridView { }
}

namespace mojoPortal.Web.Editor
{
    public enum ToolBar { FullWithTemplates }

    // the host's rich editor, here a text area
    public class EditorControl : TextBox
    {
        public EditorControl() { TextMode = TextBoxMode.MultiLine; }
        public EditorControl WebEditor { get { return this; } }
        public ToolBar ToolBar { get; set; }
    }
}

namespace AjaxControlToolkit
{
    public class ComboBox : DropDownList { }
}
