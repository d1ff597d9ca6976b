<%@ Page Language="C#" %>
<%-- Stand-in for the site's sign-in: ?UserID=…&Name=… signs that user in. --%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        Session["User_Session_key"] = new WACommon.Web.SysUser { UserId = int.Parse(Request["UserID"]), DisplayName = Request["Name"], IsAuthenticated = true };
    }
</script>
