/*
 * Base page that sets up each request before derived pages run: it fills in a
 * Windows-authenticated user, works out the page's file name and category from the URL, sends
 * users with no session user to the login page, and loads a page-info row cached per path, URL and
 * user. Properties derived from that row expose permissions, roles and user data. They read
 * m_pageinfo, so they are meaningful only after the Load handler has run, and the permission
 * properties dereference it without a null check. The theme is applied in PreInit, and unhandled
 * errors are logged and mailed.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Collections.Specialized;
using Framework.Com;

namespace Framework.Class
{
	/// <summary>
	/// Summary description for PageCom.
	/// </summary>
	public class PageComNotPer : System.Web.UI.Page
	{
		private HiPerfTimer hiTimer = new HiPerfTimer(true);
		public BoardSettings BoardSettings;
		public NameValueCollection queryString;
		public string m_strLocalPath=null;
		public string m_strLinkPath=null;
		public string m_strLinkPathUser=null;
		public string m_strURLHome=null;
		private string _PathFrmName;
		private bool m_checkSuspended = true;
		/// <summary>
		/// Row returned by clsPageCom.pageload; every permission, role and page-name property reads
		/// from it.
		/// </summary>
		public DataRow m_pageinfo = null;
		/// <summary>
		/// Language table shared through the LangMess cache entry and searched by GetText.
		/// </summary>
		public System.Data.DataTable dtLang = null;
		private string m_transPage = null;
		

		/// <summary>
		/// Derived pages that subscribe their own Load handlers in their constructors are called
		/// after these, because this constructor runs first.
		/// </summary>
		public PageComNotPer()
		{
			this.Load += new System.EventHandler(this.PageCom_Load);
			this.Unload += new System.EventHandler(this.PageCom_Unload);
			this.PreInit += new System.EventHandler(this.PageCom_PreInit);
			this.Error += new System.EventHandler(this.PageCom_Error);
		}

		private void PageCom_Load(object sender, System.EventArgs e)
		{
			//===============> Windown Authen <=================
			if(User.Identity.IsAuthenticated)
			if(Mession.GlbUserID == "" || Mession.GlbUserID == null)
			{
				string[] UserIdentity = User.Identity.Name.Split('\\');	
				string UserName = UserIdentity[1];

				clsLogin cls = new clsLogin();
				cls.LangID = Mession.GlbLangID;
				cls.UserName = UserName;
				cls.sAssembly = Config.ProjectCode;

				string sError = "";
				sError = cls.WindowsLogin();
				// A non-empty error string from WindowsLogin means the account was not accepted.
				if(sError != "")	//  user not avalible redirect to login
				{
					Response.Redirect(Config.App_Domain + "/login.aspx");
				}
			}
			//================ Detetct Brower Version ==================
			string sBrower = string.Format("{0} {1}",HttpContext.Current.Request.Browser.Browser,HttpContext.Current.Request.Browser.Version);
			string sOS = HttpContext.Current.Request.Browser.Platform;
			if(HttpContext.Current.Request.UserAgent != null)
				if(HttpContext.Current.Request.UserAgent.IndexOf("Windows NT 5.2") >=0) sOS = "Win2003";
			//=================== Get Path explain : localhost/test.aspx?code=a&code1=b ========================
			PNLSystem cls1 = new PNLSystem();
			string sHyperLink = "";
			string URL = Request.Url.ToString().Substring(Request.Url.ToString().LastIndexOf("/")+1);
			if(URL.LastIndexOf("?") >= 0)URL = URL.Substring(0,URL.LastIndexOf("?"));
			// MasterList.aspx keeps its id parameter, so each id gets its own hyperlink and
			// page-info cache key.
			if(URL.Trim().ToUpper() == "MASTERLIST.ASPX")URL = URL + "?id=" + Framework.Com.clsCommon.SafeDataInteger(Request.Params["id"].ToString()).ToString();
			sHyperLink = URL;
			cls1.sFilePath = HttpContext.Current.Request.FilePath;
			string sPathFrmName = cls1.sPathFile();
			_PathFrmName = sPathFrmName;
			m_transPage = sPathFrmName;
			Mession.GlbFrmPathName = sPathFrmName;

			string sPath = HttpContext.Current.Request.FilePath;
			string[] sDomain = sPath.Split('/');
			string sPathName = "";
			// The category folder is segment 1 when the app runs at the root and segment 2 under
			// App_Domain, e.g. /Mhr/Emp.aspx splits into empty, Mhr, Emp.aspx.
			if(Config.App_Domain == "")sPathName = sDomain.GetValue(1).ToString().Trim();
			else sPathName = sDomain.GetValue(2).ToString().Trim();

			string sCategoryName = "";
			// Drops the first character (Mhr becomes hr). An empty segment makes Substring throw,
			// which is caught and gives an empty category.
			try{sCategoryName = sPathName.Substring(1);}catch{sCategoryName="";}
			
			//==================================== For Checking User =======================================
			if(Mession.GlbUser == "") 
			{
				// A page at the root such as /Default.aspx gives the category efault.aspx, so it
				// returns without a folder. Other pages rebuild the folder as M plus the category,
				// e.g. Mhr/Emp.aspx.
				if(sCategoryName == "")Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + @"/Login.aspx?HyperLink=" + URL);
				else if(sCategoryName == "efault.aspx")Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + @"/Login.aspx?HyperLink=" + URL);
				else Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + @"/Login.aspx?HyperLink=M" + sCategoryName + "/" + URL);
			}
			//---------- Get Page Info
			m_pageinfo = null;
			int sAssemblyID =0;
			// On a cache miss the row is loaded once and stored under a key made of the file path,
			// URL and user ID, so different users never share a row.
			if( DataCache.GetCache("pageinfo_" + sPath + "_" + URL + "_" + Mession.GlbUserID) == null)
			{
				m_pageinfo = clsPageCom.pageload(HttpContext.Current.Session.SessionID
					,Session["GlbUserID"]
					,HttpContext.Current.Request.UserHostAddress
					,HttpContext.Current.Request.FilePath
					,sCategoryName
					,sHyperLink
					,sBrower
					,sOS
					,Mession.GlbLangID
					,sAssemblyID);
				DataCache.SetCache("pageinfo_" + sPath + "_" + URL + "_" + Mession.GlbUserID,m_pageinfo);
			}
			//---------- Get Page Info
			m_pageinfo = (DataRow)DataCache.GetCache("pageinfo_" + sPath + "_" + URL + "_" + Mession.GlbUserID);	
			//---------------------------------------------------------------------------------------------------
			this.Page.Title = "iHRP: " + PagePageName;
			Mession.PageName = PagePageName;
			{
				// Get LangTable
				if(DataCache.GetCache("LangMess")!= null)dtLang = (System.Data.DataTable)DataCache.GetCache("LangMess");
				else
				{
					clsCaptionLang clsLang =new clsCaptionLang();
					dtLang = clsLang.GetAllLang();
					DataCache.SetCache("LangMess",dtLang); 
				}
				// Change Page
				if(!IsPostBack) clsChangeLang.ChangePage(sPathFrmName,this.Page,Mession.GlbLangID);
			}
		}

		private void PageCom_Unload(object sender, System.EventArgs e)
		{
		}

		private void PageCom_PreInit(object sender, System.EventArgs e)
		{
			// ASP.NET accepts a Theme change only during PreInit or earlier, so this cannot move
			// to Load.
			this.Page.Theme = Mession.GlbEmpThemes;
		}

		private void PageCom_Error(object sender, System.EventArgs e)
		{
	        #region Error
            Exception exc = Server.GetLastError();
            // PageUserID returns 0 when the page info was not loaded before the failure.
            clsEventLog.eventlog_create( PageUserID, "PageCom_Error", this, exc );
			if(!Utils.IsLocal) Utils.LogToMail( Server.GetLastError() );
            #endregion

		}
		/// <summary>
		/// Returns a boxed int or null, e.g. 12 becomes 12, while null or abc becomes null.
		/// </summary>
		public static object ValidInt(object o)
		{
			try
			{
				if (o == null) return null;
				return int.Parse(o.ToString());
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Render calls the virtual RenderBody, which by default calls RenderBase and so the
		/// standard page output. An override can wrap that output by calling RenderBase itself.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			RenderBody(writer);
		}

		protected virtual void RenderBody (HtmlTextWriter writer)
		{
			RenderBase (writer);
		}
	
		protected void RenderBase(HtmlTextWriter writer)
		{
			base.Render(writer);
		}
		public bool CheckSuspended
		{
			set { m_checkSuspended = value; }
		}

		public static  object IsNull(string value)
		{
			// Null or empty becomes DBNull.Value for database parameters; whitespace-only strings
			// are returned unchanged.
			if (value == null || value.ToLower() == string.Empty)
				return System.DBNull.Value;
			else
				return value;
		}
		
		public string DefaultURL
		{
			get 
			{ 
				return string.Format("{0}{1}",ServerURL,Config.App_Domain);
			}
		}
		
		public string _DefaultaspxURL
		{
			get 
			{ 
				return string.Format("{0}{1}{2}",ServerURL,Config.App_Domain,"_Default.aspx");
			}
		}
		public string ServerURL
		{
			get 
			{ 
				long nPort = Int64.Parse(HttpContext.Current.Request.ServerVariables["SERVER_PORT"]);
				bool fIsSecure = string.Equals(HttpContext.Current.Request.ServerVariables["HTTPS"], "ON", StringComparison.OrdinalIgnoreCase);

				StringBuilder owner = new StringBuilder("http");
				if (fIsSecure)
				{
					owner.Append("s");
				}
				owner.AppendFormat("://{0}", HttpContext.Current.Request.ServerVariables["SERVER_NAME"]);
				if (! ((!fIsSecure && nPort == 80) || (fIsSecure && nPort == 443)))
				{
					owner.AppendFormat(":{0}",nPort.ToString());
				}
				return owner.ToString();
				
			}
		}

		public string HostName
		{
			get 
			{ 
				return HttpContext.Current.Request.ServerVariables["SERVER_NAME"].ToString();
			}
		}

		#region Translation Support

		public string TransPage
		{
			get
			{
				// Set by the Load handler, so reading it earlier throws.
				if(m_transPage != null)
					return m_transPage;
				else
					throw new System.ApplicationException(string.Format("Missing TransPage property for {0}", GetType()));
			}
			set
			{
				m_transPage = value;
			}
		}

		public string GetText(string text )
		{
			return GetText (TransPage,text);
		}

		public string GetText(bool isComPage, string text )
		{
			if(isComPage)
				return GetText ("CommonPage",text);
			else
				return GetText (TransPage,text);
		}

		public string GetText(string page, string text )
		{
			DataTable dtAll = this.dtLang;
			DataRow[] dr;
			string strValue;
			// Single quotes are doubled so that text like it's, sent as it''s, cannot break the
			// Select expression. The matching row's column named by the current language ID holds
			// the caption, and no match gives an empty string.
			dr =dtAll.Select("FormID='" + (page ?? "").Replace("'","''") +"' and Code='" + (text ?? "").Replace("'","''") + "'");
			strValue="";
			if (dr.Length > 0)	strValue = dr[0][Mession.GlbLangID].ToString();
			strValue = strValue.Replace("[b]","<b>");
			strValue = strValue.Replace("[/b]","</b>");
			return strValue;
		}

		static public void GetError(string Msg)
		{
			HttpContext.Current.Response.Redirect(string.Format("{0}/ErrorPage.aspx?error={1}",Config.App_Domain,Msg));
		}

		//------------------

		private string m_strLoadMessage = "";
		public string LoadMessage
		{
			get { return m_strLoadMessage; }
		}

		public void AddLoadMessage( string msg )
		{
			// Escapes the message for a JavaScript string literal. Backslashes go first so escapes
			// added later are not doubled, and CRLF is handled before a lone LF so the pair
			// becomes one escape. For example, a'b is stored as a\'b followed by a literal \n\n
			// separator.
			msg = msg.Replace("\\","\\\\");
			msg = msg.Replace("'","\\'");
			msg = msg.Replace("\r\n","\\r\\n");
			msg = msg.Replace("\n","\\n");
			msg = msg.Replace("\"","\\\"");
			m_strLoadMessage = m_strLoadMessage + msg + @"\n\n";
		}
		
		#endregion

		public string  sPathFrmName
		{
			get{
				return _PathFrmName;
			}
			set{
				_PathFrmName = value;
			}
		}

		public bool PageReadAccess{
				get{
					// A null FRun value means no access; otherwise any positive value grants it.
					// The sibling properties read FEdit, FDel, FAdd and FApp the same way, and
					// PageUploadAccess also reads FEdit.
					if (m_pageinfo.IsNull("FRun")) return false;
                    return long.Parse(m_pageinfo["FRun"].ToString()) > 0;
			    }
		}
		
		public bool PageEditAccess{
				get{
					if (m_pageinfo.IsNull("FEdit")) return false;
                    return long.Parse(m_pageinfo["FEdit"].ToString()) > 0;
			    }
		}
		
		public bool PageUploadAccess{
				get{
					if (m_pageinfo.IsNull("FEdit")) return false;
                    return long.Parse(m_pageinfo["FEdit"].ToString()) > 0;
			    }
		}
		
		public bool PageDeleteAccess{
				get{
					if (m_pageinfo.IsNull("FDel")) return false;
                    return long.Parse(m_pageinfo["FDel"].ToString()) > 0;
			    }
		}
		
		public bool PageAddAccess{
				get{
					if (m_pageinfo.IsNull("FAdd")) return false;
                    return long.Parse(m_pageinfo["FAdd"].ToString()) > 0;
			    }
		}
		
		public bool PageApprovedAccess{
				get{
					if (m_pageinfo.IsNull("FApp")) return false;
                    return long.Parse(m_pageinfo["FApp"].ToString()) > 0;
			    }
		}
		
		public int PageUserID{
				get{
					// Returns 0 when no page info is loaded.
					if (m_pageinfo != null) return (int)m_pageinfo["UserID"];
					return 0;
			    }
		}
		public string PageUserName{
				get{
					if (m_pageinfo != null) return (string)m_pageinfo["UserName"];
					return "";
			    }
		}
		public string Assembly{
				get{
					return (string)Session["GlbAssembly"];
			    }
				set
				{
					ViewState["GlbAssembly"]=value;
				}
		}
		public int PagePageID{
				get{
					if (!(m_pageinfo==null || m_pageinfo.IsNull("MenuID"))) return (int)m_pageinfo["MenuID"];
					return 0;
			    }
		}
		public string PageFormID{
				get{
					if (!(m_pageinfo==null || m_pageinfo.IsNull("FormID"))) return m_pageinfo["FormID"].ToString();
					return "";
			    }
		}
		public string PageModuleID{
				get{
					if (!(m_pageinfo==null || m_pageinfo.IsNull("ModuleID"))) return m_pageinfo["ModuleID"].ToString();
					return "";
			    }
		}
		public string PageModuleName{
				get{
					if (!(m_pageinfo==null || m_pageinfo.IsNull("ModuleName"))) return m_pageinfo["ModuleName"].ToString();
					return "";
			    }
		}
		public string PageLocation{
				get{
					if (!(m_pageinfo==null || m_pageinfo.IsNull("Location"))) return m_pageinfo["Location"].ToString();
					return "";
			    }
		}

		public string sEmpID{
			get{
				// Falls back to GlbEmpIDUserID when GlbEmpID is empty.
				if (Mession.GlbEmpID != "") return Mession.GlbEmpID;
				return Mession.GlbEmpIDUserID;
			}
		}

		public string sLangID{
			get{
				if (Session["LangID"] != null) return Session["LangID"].ToString();
				return Config.LangID;
			}
		}
		
		public int UserRoles{
				get{
					// Returns -1 when there is no row or no Roles value.
					if (!(m_pageinfo==null || m_pageinfo.IsNull("Roles"))) return (int)m_pageinfo["Roles"];
					return -1;
			    }
		}

		public string PagePageName
		{
			get
			{
				if (!(m_pageinfo==null || m_pageinfo.IsNull("FormName"))) return (string)m_pageinfo["FormName"];
				return "";
			}
		}

		public string PageCategoryName
		{
			get
			{
				if (!(m_pageinfo==null || m_pageinfo.IsNull("CategoryName"))) return (string)m_pageinfo["CategoryName"];
				return "";
			}
		}

		public bool IsHostAdmin
		{
			get
			{
				if (m_pageinfo != null) return (bool)m_pageinfo["IsHostAdmin"];
				return false;
			}
		}

		public bool IsAdmin
		{
			get
			{
				// A host admin counts as an admin without reading the IsAdmin column.
				if (IsHostAdmin) return true;
				if (m_pageinfo != null)  return long.Parse(m_pageinfo["IsAdmin"].ToString()) != 0;
				return false;
			}
		}

		public bool IsGuest
		{
			get
			{
				if (m_pageinfo != null)  return long.Parse(m_pageinfo["IsGuest"].ToString()) != 0;
				return false;
			}
		}

		public bool IsPageModerator
		{
			get
			{
				if (m_pageinfo != null)  return long.Parse(m_pageinfo["IsPageModerator"].ToString()) != 0;
				return false;
			}
		}

		public bool IsModerator
		{
			get
			{
				if (m_pageinfo != null)  return long.Parse(m_pageinfo["IsModerator"].ToString()) != 0;
				return false;
			}
		}
		public TimeSpan TimeZoneOffsetUser
		{
			get
			{
				if (m_pageinfo != null)
				{
					int timezone = (int)m_pageinfo["TimeZoneUser"];
					// Converts minutes to hours and minutes. 420 gives 7:00, and -90 gives -1 hour
					// and -30 minutes, since C# division and remainder keep the sign, which makes
					// -1:30.
					return new TimeSpan(timezone / 60 , timezone % 60, 0);
				}
				return new TimeSpan(0);
			}
		}

		public TimeSpan TimeOffset
		{
			get
			{
				// User offset minus the BoardSettings time zone.
				return TimeZoneOffsetUser - BoardSettings.TimeZone;
			}
		}
		public string FormatDateTime(object o)
		{
			// Values whose text is empty, such as DBNull, give an empty string; anything else must
			// be a DateTime and is shown as day/month/year.
			if(o.ToString() != "")
			return ((DateTime)o).ToString("dd/MM/yyyy");
			else return "";
		}
	}

}
