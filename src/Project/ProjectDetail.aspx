<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc" TagName="ProjectUpdates" Src="~/UserControls/ProjectUpdates.ascx" %>
<script runat="server">
    protected QuasaLia.WAModel.ViewModels.ProjectViewModel CurProject;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack) return;
        CurProject = new QuasaLia.WADAL.Projects.Project().GetViewModel(int.Parse(Request["ProjectID"]));
        if (CurProject == null)
        {
            Response.StatusCode = 404;
            Response.End();
        }
        repUpdates.DataSource = new QuasaLia.WADAL.Projects.ProjectUpdate().GetUpdateIds(CurProject.ProjectId);
        repUpdates.DataBind();
    }
</script>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>项目更新</title></head>
<body><form runat="server">
<asp:Repeater ID="repUpdates" runat="server"><ItemTemplate>
<uc:ProjectUpdates ID="ucUpdate" runat="server" CurProject='<%# CurProject %>' UpdateId='<%# Convert.ToInt32(Eval("UpdateID")) %>' />
</ItemTemplate></asp:Repeater>
</form></body>
</html>
