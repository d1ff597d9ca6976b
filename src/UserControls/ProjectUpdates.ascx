<%@ Control Language="C#" CodeFile="ProjectUpdates.ascx.cs" Inherits="UserControls_ProjectUpdates" %>
<asp:HiddenField ID="hfUpdateID" runat="server" />
<asp:Image ID="imgProjectPhoto140X105" runat="server" />
分类：<asp:Label ID="lblProjectCategory" runat="server" /> 地点：<asp:Label ID="lblProjectLocation" runat="server" />
<h3>第<asp:Label ID="lblUpdateSequence" runat="server" />次更新：<asp:HyperLink ID="hylUpdateTitle" runat="server" /></h3>
<asp:Image ID="imgUserPhoto" runat="server" /> <asp:Label ID="lblUpdateTime" runat="server" />
<% if (IsShowUpdate(UpdateInfo)) { %><div><asp:Label ID="lblUpdateContent" runat="server" /></div>
<% } else { %><p>此更新仅限支持者查看</p>
<% } %><p>评论（<asp:Literal ID="litCount" runat="server" />）</p>
<ul><asp:Repeater ID="repComments" runat="server" OnItemDataBound="repComments_ItemDataBound"><ItemTemplate>
<li id="itemLi" runat="server"><%# HttpUtility.HtmlEncode(Eval("UserNickName")) %> <%# Eval("CreatedTime", "{0:yyyy-MM-dd HH:mm}") %>：<%# HttpUtility.HtmlEncode(Eval("CommentContent")) %></li>
</ItemTemplate></asp:Repeater></ul>
<% if (CurrentUserIsBacker) { %><asp:TextBox ID="txtComment" runat="server" TextMode="MultiLine" />
<asp:Button ID="btnSubmitComment" runat="server" Text="发表评论" OnClick="btnSubmitComment_Click" />
<% } %>
