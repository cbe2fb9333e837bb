<%@ Page Language="C#" AutoEventWireup="true" Inherits="Talents_Default" %>
<html>
<body>
<form runat="server">
<asp:ScriptManager runat="server" />
<asp:DataList ID="DataList1" runat="server" OnItemCommand="DataList1_ItemCommand" OnItemDataBound="DataList1_ItemDataBound">
<ItemTemplate>
<%# Eval("title") %>
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="apply" CommandArgument='<%# Eval("audition_id") %>' OnClick="LinkButton1_Click" Text="Apply" />
</ItemTemplate>
</asp:DataList>
<asp:Button ID="btnfirst1" runat="server" Text="First" OnClick="btnfirst1_Click" />
<asp:Button ID="btnprev1" runat="server" Text="Previous" OnClick="btnprev1_Click" />
<asp:Button ID="btnnext1" runat="server" Text="Next" OnClick="btnnext1_Click" />
<asp:Button ID="btnlast1" runat="server" Text="Last" OnClick="btnlast1_Click" />
</form>
</body>
</html>
