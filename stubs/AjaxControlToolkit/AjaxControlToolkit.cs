// Stand-in for AjaxControlToolkit used by this project, written from its callers: CascadingDropDown
// (fields of ~86 pages/user controls, e.g. MSYS/UserGroupAssign.cs, ucEmpSearch.ascx.cs; clsUtil.getSelectedValue),
// CascadingDropDownNameValue (ComboService.cs, WebService/CompanyService.asmx.cs) and the extenders
// the pages only declare (CalendarExtender, ModalPopupExtender, ToolkitScriptManager ...).
using System;
using System.Collections.Specialized;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>An extender: names the control it extends. The declared-only ones render nothing.</summary>
    public class ExtenderBase : Control { public string TargetControlID { get; set; } }
    public class CalendarExtender : ExtenderBase { }
    public class FilteredTextBoxExtender : ExtenderBase { }
    public class MaskedEditExtender : ExtenderBase { }
    public class CollapsiblePanelExtender : ExtenderBase { }
    public class ConfirmButtonExtender : ExtenderBase { }
    public class ModalPopupExtender : ExtenderBase { public string PopupControlID { get; set; } }
    public class MaskedEditValidator : Control { public string ControlToValidate { get; set; } }
    public class ToolkitScriptManager : ScriptManager { }

    /// <summary>One list item returned by the [ScriptService] methods; the client reads name and value.</summary>
    public class CascadingDropDownNameValue
    {
        public string name, value;
        public CascadingDropDownNameValue(string name, string value) { this.name = name; this.value = value; }
    }

    /// <summary>
    /// Fills its target DropDownList in the browser from ServicePath/ServiceMethod, reloading when the
    /// parent list changes. The pick travels back in a hidden field named UniqueID as
    /// "value:::text" (text URI-encoded, so request validation passes) and is put into the target list on postback.
    /// </summary>
    public class CascadingDropDown : ExtenderBase, IPostBackDataHandler
    {
        const string Script = @"var ccd={};function ccdEl(i){return document.getElementById(i);}
function ccdInit(o){ccd[o.t]=o;var q=ccd[o.p];if(!o.p||!q||q.done)ccdLoad(o);else ccdFill(o,[],0);}
function ccdLoad(o){var l=ccdEl(o.t),p=o.p&&ccdEl(o.p),k='',e,x;if(p&&!p.value)return ccdFill(o,[],0);
for(e=o;e.p&&ccd[e.p];e=ccd[e.p])k=ccd[e.p].c+':'+ccdEl(e.p).value+';'+k;
l.options.length=0;if(o.lt)l.options.add(new Option(o.lt,''));
x=new XMLHttpRequest();x.open('POST',o.u,true);x.setRequestHeader('Content-Type','application/json; charset=utf-8');
x.onreadystatechange=function(){if(x.readyState==4){var ok=x.status==200,r=ok?JSON.parse(x.responseText):[];ccdFill(o,r.d||r,ok);}};
x.send(JSON.stringify({knownCategoryValues:k,category:o.c}));}
function ccdFill(o,r,ok){var l=ccdEl(o.t),v=ccdEl(o.h).value.split(':::')[0],i;l.options.length=0;if(o.pt)l.options.add(new Option(o.pt,''));
for(i=0;i<r.length;i++){l.options.add(new Option(r[i].name,r[i].value));if(r[i].value==v)l.selectedIndex=i+(o.pt?1:0);}
if(ok)ccdState(o);o.done=1;ccdKids(o.t);}
function ccdState(o){var l=ccdEl(o.t),t=l.options[l.selectedIndex];ccdEl(o.h).value=t&&t.value?t.value+':::'+encodeURIComponent(t.text):'';}
function ccdKids(id,reset){for(var k in ccd)if(ccd[k].p==id){if(reset)ccdEl(ccd[k].h).value='';ccdLoad(ccd[k]);if(reset)ccdKids(k,1);}}
document.addEventListener('change',function(ev){var o=ccd[ev.target.id];if(o)ccdState(o);ccdKids(ev.target.id,1);},true);";

        string selected;
        public string ParentControlID { get; set; }
        public string Category { get; set; }
        public string ServicePath { get; set; }
        public string ServiceMethod { get; set; }
        public string LoadingText { get; set; }
        public string PromptText { get { return (string)ViewState["p"]; } set { ViewState["p"] = value; } }
        public bool Enabled { get { return ViewState["e"] == null; } set { ViewState["e"] = value ? null : (object)false; } }

        /// <summary>What the server set this request, else what the browser posted ("value:::text").</summary>
        string State { get { return selected ?? Page.Request.Form[UniqueID] ?? ""; } }

        /// <summary>The value part of the client state (callers also cut or strip ':' themselves).</summary>
        public string SelectedValue
        {
            get { string s = State; int i = s.IndexOf(":::"); return i < 0 ? s : s.Substring(0, i); }
            set { selected = value ?? ""; }
        }

        DropDownList Target { get { return NamingContainer.FindControl(TargetControlID) as DropDownList; } }

        // The hidden field is named UniqueID and rendered at the top of the form, so this runs after view state
        // and before the target list loads its post data: the picked item is added so that the list finds it
        // (and raises SelectedIndexChanged). After all post data the list is reduced to prompt + pick.
        bool IPostBackDataHandler.LoadPostData(string key, NameValueCollection post)
        {
            Restore(false);
            Page.PreLoad += delegate { Restore(true); };
            return false;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent() { }

        void Restore(bool final)
        {
            string s = State, v = SelectedValue;
            DropDownList l = Target;
            if (l == null) return;
            if (final) l.Items.Clear();
            if (l.Items.FindByValue("") == null) l.Items.Insert(0, new ListItem(PromptText ?? "", ""));
            if (l.Items.FindByValue(v) == null) l.Items.Add(new ListItem(v == s ? v : Uri.UnescapeDataString(s.Substring(v.Length + 3)), v));
            if (final) l.SelectedValue = v;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            DropDownList l = Target;
            if (!Enabled || l == null) return;
            Control p = string.IsNullOrEmpty(ParentControlID) ? null : NamingContainer.FindControl(ParentControlID);
            string h = UniqueID;
            ClientScriptManager cs = Page.ClientScript;
            cs.RegisterClientScriptBlock(typeof(CascadingDropDown), "ccd", Script, true);
            cs.RegisterHiddenField(h, State);
            cs.RegisterStartupScript(typeof(CascadingDropDown), ClientID, "ccdInit(" + new JavaScriptSerializer().Serialize(new
            {
                t = l.ClientID, p = p == null ? ParentControlID : p.ClientID, h, c = Category, pt = PromptText, lt = LoadingText,
                u = (string.IsNullOrEmpty(ServicePath) ? Page.Request.FilePath : ResolveUrl(ServicePath)) + "/" + ServiceMethod
            }) + ");", true);
        }
    }
}
