// Stand-in for AjaxPro used by this project, written from its callers: Utility.RegisterTypeForAjax(typeof(ThePage))
// in 31 pages, [AjaxMethod] on page methods (SELNERIO/Skill.aspx.cs, Skill2.aspx.cs, MHR_Employee.aspx.cs,
// New.aspx.cs) and [AjaxNamespace("Default")] (Skill, Skill2). Web.config maps ajaxpro/*.ashx to AjaxHandlerFactory.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using System.Web.UI;

namespace AjaxPro
{
    /// <summary>
    /// Takes no arguments, unlike AjaxPro's attribute, which has overloads for settings such as the
    /// session-state requirement. Here the handler always requires session state for every method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AjaxNamespaceAttribute : Attribute
    {
        public AjaxNamespaceAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public static class Utility
    {
        // NS.Method(arg..., [callback(res), context]): res.value / res.error; without a callback the call is
        // synchronous and returns res.
        const string Script = @"function AjaxPro(n,u,m){var o=window,p=n.split('.'),i;for(i=0;i<p.length;i++)o=o[p[i]]=o[p[i]]||{};
for(i=0;i<m.length;i++)o[m[i][0]]=AjaxPro.fn(u,m[i][0],m[i][1]);}
AjaxPro.fn=function(u,m,a){return function(){var g=arguments,b={},i,x=new XMLHttpRequest(),cb=g[a.length],r={context:g[a.length+1],request:x};
for(i=0;i<a.length;i++)b[a[i]]=g[i]===undefined?null:g[i];
x.open('POST',u,!!cb);x.setRequestHeader('Content-Type','application/json; charset=utf-8');x.setRequestHeader('X-AjaxPro-Method',m);
function done(){try{var j=JSON.parse(x.responseText);r.value=j.value;r.error=j.error;}catch(e){r.value=null;r.error=x.status+' '+x.statusText;}if(cb)cb(r);}
if(cb)x.onreadystatechange=function(){if(x.readyState==4)done();};x.send(JSON.stringify(b));if(!cb)done();return r;};};";

        internal static IEnumerable<MethodInfo> Methods(Type t)
        {
            return t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Where(m => m.IsDefined(typeof(AjaxMethodAttribute), true));
        }

        /// <summary>Emits the client proxy of t's public [AjaxMethod] methods into the current page.</summary>
        public static void RegisterTypeForAjax(Type t)
        {
            var ns = (AjaxNamespaceAttribute)Attribute.GetCustomAttribute(t, typeof(AjaxNamespaceAttribute));
            string url = VirtualPathUtility.ToAbsolute("~/ajaxpro/" + t.FullName + "," + t.Assembly.GetName().Name + ".ashx");
            var js = new JavaScriptSerializer();
            ClientScriptManager cs = ((Page)HttpContext.Current.CurrentHandler).ClientScript;
            // The client runtime is written inline, once per page, and each type adds its proxy as
            // a second block. AjaxPro instead links script files such as ajaxpro/prototype.ashx
            // and ajaxpro/core.ashx, which are not served here.
            cs.RegisterClientScriptBlock(typeof(Utility), "ajaxpro", Script, true);
            cs.RegisterClientScriptBlock(t, "ajaxpro", "AjaxPro(" + js.Serialize(ns == null ? t.FullName : ns.Name) + "," + js.Serialize(url) + ","
                + js.Serialize(Methods(t).Select(m => new object[] { m.Name, m.GetParameters().Select(p => p.Name) })) + ");", true);
        }
    }

    /// <summary>
    /// Serves ajaxpro/Full.Type.Name,Assembly.ashx: calls the [AjaxMethod] named in the X-AjaxPro-Method header
    /// with the JSON body's arguments (by parameter name) and answers {"value":...,"error":null|"message"}.
    /// </summary>
    public class AjaxHandlerFactory : IHttpHandlerFactory, IHttpHandler, IRequiresSessionState
    {
        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated) { return this; }
        public void ReleaseHandler(IHttpHandler handler) { }
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext c)
        {
            var js = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            string answer;
            try
            {
                string name = VirtualPathUtility.GetFileName(c.Request.FilePath);
                Type t = Type.GetType(name.Substring(0, name.Length - 5), true);
                string method = c.Request.Headers["X-AjaxPro-Method"];
                MethodInfo m = Utility.Methods(t).FirstOrDefault(x => x.Name == method) ?? throw new MissingMethodException(t.FullName, method);
                string body = new StreamReader(c.Request.InputStream, c.Request.ContentEncoding).ReadToEnd();
                var args = (body.Trim() == "" ? null : js.DeserializeObject(body) as IDictionary<string, object>) ?? new Dictionary<string, object>();
                object[] a = m.GetParameters().Select(p =>
                {
                    object v;
                    args.TryGetValue(p.Name, out v);
                    return v == null || p.ParameterType == typeof(object) ? v : js.ConvertToType(v, p.ParameterType);
                }).ToArray();
                object value = m.Invoke(m.IsStatic ? null : Activator.CreateInstance(t), a);
                var dt = value as DataTable;
                if (dt != null)
                {
                    var cols = dt.Columns.Cast<DataColumn>().ToList();
                    value = new
                    {
                        Columns = cols.Select(k => k.ColumnName),
                        Rows = dt.Rows.Cast<DataRow>().Select(r => cols.ToDictionary(k => k.ColumnName, k => r.IsNull(k) ? null : r[k]))
                    };
                }
                answer = js.Serialize(new { value, error = (string)null });
            }
            catch (Exception ex)
            {
                answer = js.Serialize(new { value = (object)null, error = (ex is TargetInvocationException ? ex.InnerException : ex).Message });
            }
            c.Response.ContentType = "application/json";
            c.Response.Write(answer);
        }
    }
}
