using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Framework.Class;
using Framework.Com;

public partial class MSYS_GroupPermission : PageCom
{
   protected void Page_Load(object sender, EventArgs e)
   {
       if (!IsPostBack)
       {
            BindDataGridGroup();          
       }
   }
	#region Void BindDataGridGroup()
	private void BindDataGridGroup()
	{
		try
		{				
			dgGroup.DataSource = clsGroup.GetAllGroup();
			dgGroup.DataBind();	
			
			if(txtRowth.Text!="")
				dgGroup.Items[Convert.ToInt16(txtRowth.Text)].Cells[0].Text="<img border=0 Alt='Chọn' src=../Images/flag-red.jpg>";
		}
		catch(Exception ex)
		{
			Session["msgError"] = ex.Message.ToString(); 
			Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
		}
	}
	#endregion

	#region Void BindDataGridFunction()
	private void BindDataGridFunction()
	{
		try
		{				
			dgFunction.DataSource = clsModuleMenu.GetAllFunctionByModuleID(txtGroupID.Text,cboModuleID.SelectedValue);
			dgFunction.DataBind();			
			CheckBox chkSelect = new CheckBox();					
			CheckBox CBread = new CheckBox();
			CheckBox CBSave = new CheckBox();
			CheckBox CbApprove = new CheckBox();
			CheckBox CBDel = new CheckBox();
			short lngPermission;			
			for (int i=0;i<dgFunction.Items.Count;i++)
			{				
				if(dgFunction.Items[i].Cells[3].Text.ToString().Trim()==txtGroupID.Text)
				{
					//CheckBox display
					chkSelect = (CheckBox) dgFunction.Items[i].FindControl("chkSelect");
					chkSelect.Checked=true;

					//Permission of group
					lngPermission=Convert.ToInt16(dgFunction.Items[i].Cells[4].Text.ToString().Trim());
					
					//Get CheckBox
					CBread= (CheckBox) dgFunction.Items[i].Cells[7].FindControl("CBread");
					CBread.Checked=false;
					CBSave = (CheckBox) dgFunction.Items[i].Cells[7].FindControl("CBSave");
					CBSave.Checked=false;
					CbApprove = (CheckBox) dgFunction.Items[i].Cells[7].FindControl("CbApprove");
					CbApprove.Checked=false;
					CBDel= (CheckBox) dgFunction.Items[i].Cells[7].FindControl("CBDel");					
					CBDel.Checked=false;

					switch ((int)lngPermission)
					{
						case 0:
							//không có quyền trên cấp chức năng, reset tất cả quyền về không
							break;
						case 1:
							//chỉ xem dữ liệu
							CBread.Checked=true;
							break;
						case 3:
							//xem toàn bộ giao diện, thêm cập nhật dữ liệu
							CBread.Checked=true;
							CBSave.Checked=true;
							break;
						case 4:
							//xem giao diện, phê duyệt yêu cầu, không lưu dữ liệu, khong xóa dữ liệu
							CBread.Checked=true;
							CbApprove.Checked=true;
							break;
						case 5:
							//xem, duyệt yêu cầu, không thêm cập nhật dữ liệu, xóa dữ liệu
							CBread.Checked=true;
							CBDel.Checked=true;
							break;
						case 6:
							//xem,thêm dữ liệu,duyệt yêu cầu,không xóa dữ liệu
							CBread.Checked=true;
							CBSave.Checked=true;
							CbApprove.Checked=true;
							break;
						case 7:
							//xem,thêm dữ liệu,xóa dữ liệu,không duyệt yêu cầu
							CBread.Checked=true;
							CBSave.Checked=true;
							CBDel.Checked=true;
							break;
						case 8:
							//xem,duyệt yêu cầu, xóa dữ liệu,không thêm dữ liệu
							CBread.Checked=true;
							CbApprove.Checked=true;
							CBDel.Checked=true;
							break;
						case 10:
							//toan quyen
							CBread.Checked=true;
							CBSave.Checked=true;
							CbApprove.Checked=true;
							CBDel.Checked=true;
							break;
					}
				}
			}
			
		}
		catch(Exception ex)
		{
			Session["msgError"] = ex.Message.ToString(); 
			Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
		}
	}
	#endregion

	#region dgGroup_ItemCommand
	protected void dgGroup_ItemCommand(Object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
	{	
		try
		{
			e.Item.Cells[0].Text = "<img border=0 Alt='Edit this category' src=../Images/flag-red.jpg>";
			txtGroupID.Text= e.Item.Cells[2].Text;
			txtRowth.Text=e.Item.ItemIndex.ToString();				
			BindDataGridFunction();
		}
		catch(Exception ex)
		{
			Session["msgError"] = ex.Message.ToString(); 
			Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
		}
		
	}
	#endregion

	#region dgGroup_EditCommand
	protected void dgGroup_EditCommand(Object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
	{		
		Response.Redirect("NewGroup.aspx?GroupID=" + e.Item.Cells[2].Text);
	}
	#endregion
	
	#region cboMIdule_SelectedIndexChanged
	protected void cboModuleID_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		try
		{
			BindDataGridFunction();
			BindDataGridGroup();
		}
		catch(Exception ex)
		{
			Session["msgError"] = ex.Message.ToString(); 
			Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
		}
	}
	#endregion
	
	#region Sự kiện cmdUpdate_Click
	protected void cmdUpdate_Click(object sender, System.EventArgs e)
	{
		try
		{
			CheckBox chkSelect = new CheckBox();					
			CheckBox CBread = new CheckBox();
			CheckBox CBSave = new CheckBox();
			CheckBox CbApprove = new CheckBox();
			CheckBox CBDel = new CheckBox();
			int lvwGLobal;
			int lvwEffect;
			int lvwAdd;
			int lvwApp;
			int GlobalPermission;			
			bool isRun =false;
			bool isAdd=false;
			bool isEdit=false;
			bool isDel =false;
			bool isApp=false;
			string strMenuID="";
			string strFunctionID="";
			string strValues="";
			
			//Khởi tạo kết nối
			Framework.Com.clsDB.sConnection=Framework.Com.Config.ConnectionString_SYS;

			//Xóa đi các quyền nhân viên đã có trên cấp chức năng trong BackEnd
			strFunctionID=Framework.Com.clsDB.sImpactDB("DeleteByGroupID","spfrmSYS_UserGroupRight","@GroupID$@ModuleID",txtGroupID.Text + "$" + cboModuleID.SelectedValue,PageUserID);
			if(strFunctionID!="")
			{
				this.Session["msgError"] = strFunctionID;
				Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
			}
			
			//Lưu trên tầng chức năng
			for (int i=0;i<dgFunction.Items.Count;i++)
			{				
				//Ban đầu
				lvwGLobal=0;
				lvwEffect=0;
				lvwAdd=0;
				lvwApp=0;
				isRun=false;
				isAdd=false;
				isEdit=false;
				isDel=false;
				isApp=false;
				
				//Lấy điều khiển checkbox trên các dòng
				chkSelect = (CheckBox) dgFunction.Items[i].FindControl("chkSelect");
				
				if (chkSelect.Checked==true)
				{
					//Khởi tạo chuỗi truyền vào store
					strFunctionID="";
					strValues="";			
					strFunctionID="@MenuID$@GroupID$@yPermission$@FRun$@FEdit$@FDel$@FAdd$@FApp";

					//Lấy MenuID
					strMenuID = dgFunction.Items[i].Cells[2].Text.ToString().Trim();

					//Get CheckBox
					CBread= (CheckBox) dgFunction.Items[i].Cells[7].FindControl("CBread");
					if(CBread.Checked==true)
					{
						lvwGLobal=1;

						isRun=true;
					}
					
					CBSave = (CheckBox) dgFunction.Items[i].Cells[7].FindControl("CBSave");
					if(CBSave.Checked==true)
					{
						lvwGLobal=1;
						lvwAdd=2;
						
						isRun=true;
						isAdd=true;
						isEdit=true;
					}

					CbApprove = (CheckBox) dgFunction.Items[i].Cells[7].FindControl("CbApprove");
					if(CbApprove.Checked==true)
					{
						lvwGLobal=1;
						lvwApp=3;

						isRun=true;
						isApp=true;
					}
				
					CBDel= (CheckBox) dgFunction.Items[i].Cells[7].FindControl("CBDel");					
					if(CBDel.Checked==true)
					{
						lvwGLobal=1;
						lvwEffect=4;

						isRun=true;
						isDel=true;
					}

					GlobalPermission=Convert.ToInt16(lvwGLobal) + Convert.ToInt16(lvwEffect)+ Convert.ToInt16(lvwAdd) + Convert.ToInt16(lvwApp);
					
					strValues = strMenuID + "$" + txtGroupID.Text + "$" + GlobalPermission;
					strValues+="$" + isRun + "$" + isAdd + "$"+isDel + "$"+isEdit + "$"+isApp;
				
					//Lưu lại sau khi đã kiểm tra tất cả trên giao diện
					strFunctionID=Framework.Com.clsDB.sImpactDB("SaveByGroupID","spfrmSYS_UserGroupRight",strFunctionID,strValues,PageUserID);
					if(strFunctionID!="")
					{
						this.Session["msgError"] = strFunctionID;
						Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
					};
				}
			}
		
			//Reset lại kết nối trỏ vào chính
			Framework.Com.clsDB.sConnection=Framework.Com.Config.ConnectionString;
						
			//Hnadle
			BindDataGridFunction();	
			BindDataGridGroup();
		}
		catch(Exception ex)
		{
			//Reset lại kết nối trỏ vào chính
			Framework.Com.clsDB.sConnection=Framework.Com.Config.ConnectionString;

			this.Session["msgError"] = ex.Message.ToString(); 
			Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
		}
	}
	#endregion
}
