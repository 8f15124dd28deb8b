/*
 * Holds per-instance settings for a module, read once from a settings hashtable; only a custom CSS
 * class is read.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using mojoPortal.Web;
using mojoPortal.Web.Framework;
using mojoPortal.Web.UI;
using mojoPortal.Business;
using mojoPortal.Business.WebHelpers;

namespace valroDor.UI.Component
{
    public class TestIQModuleConfiguration
    {
        private string customCssClass = string.Empty;

        /// <summary>
        /// The parameterless constructor leaves CustomCssClass empty.
        /// </summary>
        public TestIQModuleConfiguration() { }
        public TestIQModuleConfiguration(Hashtable settings)
        {
            LoadSettings(settings);
        }
        private void LoadSettings(Hashtable settings)
        {
            // A null table throws ArgumentException, while a table without the key leaves
            // CustomCssClass as an empty string.
            if (settings == null)
                throw new ArgumentException("must pass in a hashtable of settings");
            if (settings.Contains("CustomCssClassSetting"))
                customCssClass = settings["CustomCssClassSetting"].ToString();
        }

        public string CustomCssClass
        {
            get { return customCssClass; }
        }
    }
}
