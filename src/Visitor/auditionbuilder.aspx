<%-- Stand-in for the site's sign-in: keeps the user id entered in the session. --%>
<%@ Page Language="C#" %>
<script runat="server">
    protected void btnlogin_Click(object sender, EventArgs e)
    {
        Session["userid"] = txtuserid.Text;
        Response.Redirect("~/Talents/Default.aspx");
    }
</script>
<html>
<body>
<form runat="server">
<asp:TextBox ID="txtuserid" runat="server" />
<asp:Button ID="btnlogin" runat="server" Text="Sign in" OnClick="btnlogin_Click" />
</form>
</body>
</html>
