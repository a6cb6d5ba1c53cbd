// Stand-in for the AJAX control toolkit, which no package registry here serves: the four
// extenders that the HR page's markup uses, with only the properties it sets. Each one renders
// nothing itself; it registers Toolkit.js and a start-up call that gives its target control the
// behaviour in the browser, again after every partial postback that renders it.
using System;
using System.Web.Script.Serialization;
using System.Web.UI;

[assembly: WebResource("AjaxControlToolkit.Toolkit.js", "text/javascript")]

namespace AjaxControlToolkit
{
    public abstract class ExtenderBase : Control
    {
        public string TargetControlID { get; set; }

        /// <summary>The options handed to the browser-side function named by Behaviour.</summary>
        protected abstract object Options();

        protected abstract string Behaviour { get; }

        protected string ClientIdOf(string id)
        {
            Control control = NamingContainer.FindControl(id);
            return control == null ? id : control.ClientID;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ScriptManager.RegisterClientScriptResource(this, typeof(ExtenderBase), "AjaxControlToolkit.Toolkit.js");
            string script = "act." + Behaviour + "('" + ClientIdOf(TargetControlID) + "', " + new JavaScriptSerializer().Serialize(Options()) + ");";
            ScriptManager.RegisterStartupScript(this, typeof(ExtenderBase), ClientID, script, true);
        }
    }

    public class AutoCompleteExtender : ExtenderBase
    {
        public bool Enabled { get; set; }
        public string ServiceMethod { get; set; }
        public string ServicePath { get; set; }
        public int MinimumPrefixLength { get; set; }
        public int CompletionInterval { get; set; }
        public int CompletionSetCount { get; set; }
        public bool EnableCaching { get; set; }
        public string DelimiterCharacters { get; set; }
        public string CompletionListCssClass { get; set; }
        public string CompletionListHighlightedItemCssClass { get; set; }
        public string CompletionListItemCssClass { get; set; }

        protected override string Behaviour { get { return "autoComplete"; } }

        protected override object Options()
        {
            return new
            {
                enabled = Enabled,
                url = (string.IsNullOrEmpty(ServicePath) ? Page.Request.Path : ResolveUrl(ServicePath)) + "/" + ServiceMethod,
                minLength = MinimumPrefixLength,
                interval = CompletionInterval,
                count = CompletionSetCount,
                listCss = CompletionListCssClass,
                highlightCss = CompletionListHighlightedItemCssClass,
                itemCss = CompletionListItemCssClass
            };
        }
    }

    public class PopupControlExtender : ExtenderBase
    {
        public string PopupControlID { get; set; }
        /// <summary>Where the panel opens; the page uses Bottom, the only one handled.</summary>
        public string Position { get; set; }

        protected override string Behaviour { get { return "popup"; } }

        protected override object Options()
        {
            return new { popup = ClientIdOf(PopupControlID) };
        }
    }

    public class FilteredTextBoxExtender : ExtenderBase
    {
        public string FilterType { get; set; }
        public string ValidChars { get; set; }
        public string InvalidChars { get; set; }

        protected override string Behaviour { get { return "filter"; } }

        protected override object Options()
        {
            return new { types = FilterType ?? "", valid = ValidChars ?? "", invalid = InvalidChars ?? "" };
        }
    }

    public class ModalPopupExtender : ExtenderBase
    {
        public string PopupControlID { get; set; }

        protected override string Behaviour { get { return "modal"; } }

        protected override object Options()
        {
            return new { popup = ClientIdOf(PopupControlID) };
        }
    }
}
