// Stand-in for ComponentArt.Web.UI used by this project, written from its callers: CallBack
// (iHRPDORREZO SELNERIO/Skill.aspx.cs). A container (<div id=ClientID>) whose client object
// window[ClientID].Callback(param) posts the form (without its __VIEWSTATE/__EVENT* and other __ fields, so the
// request is not a postback) plus the parameter; the server raises Callback with Output going to
// the response, ends the response, and the client puts the returned HTML into the container.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ComponentArt.Web.UI
{
    [ParseChildren(false), PersistChildren(true)]
    public class CallBack : WebControl
    {
        public delegate void CallbackEventHandler(object sender, CallBackEventArgs e);
        public event CallbackEventHandler Callback;
        public CallBack() : base(HtmlTextWriterTag.Div) { }

        // Runs inside the form's rendering, so the handler may render form controls.
        protected override void Render(HtmlTextWriter w)
        {
            var req = Page.Request;
            if (req.Form["__CACALLBACK"] == UniqueID)
            {
                var res = Page.Response;
                res.Clear();
                res.ContentType = "text/html";
                var output = new HtmlTextWriter(res.Output);
                Callback?.Invoke(this, new CallBackEventArgs { Parameter = req.Form["__CAPARAM"], Output = output });
                output.Flush();
                res.Flush();
                res.SuppressContent = true;
                res.End();
                return;
            }
            base.Render(w);
            w.Write("<script type=\"text/javascript\">window['" + ClientID + "']={Callback:function(p){var f=document.forms[0],d=['__CACALLBACK="
                + HttpUtility.UrlEncode(UniqueID) + "','__CAPARAM='+encodeURIComponent(p)],i,e;"
                + "for(i=0;i<f.elements.length;i++){e=f.elements[i];if(e.name&&e.name.indexOf('__')!=0&&(/checkbox|radio/.test(e.type)?e.checked:!/submit|button|image|reset|file/.test(e.type)))d.push(encodeURIComponent(e.name)+'='+encodeURIComponent(e.value));}"
                + "var x=new XMLHttpRequest();x.open('POST',f.action,true);x.setRequestHeader('Content-Type','application/x-www-form-urlencoded');"
                + "x.onreadystatechange=function(){if(x.readyState==4&&x.status==200)document.getElementById('" + ClientID + "').innerHTML=x.responseText;};x.send(d.join('&'));}};</script>");
        }
    }

    public class CallBackEventArgs : EventArgs
    {
        public string Parameter { get; set; }
        public HtmlTextWriter Output { get; set; }
    }
}
