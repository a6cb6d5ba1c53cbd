<%-- Stand-in for the application's sign-in, which is not in this repo. It checks no password:
     it stores the four session values that the HR page reads, as the real sign-in sets them,
     and goes on to the page. --%>
<%@ Page Language="C#" %>
<%
    if (Request.HttpMethod == "POST")
    {
        Session["collegecode"] = Request.Form["collegecode"];
        Session["usercode"] = Request.Form["usercode"];
        Session["single_user"] = Request.Form["single_user"];
        Session["group_code"] = Request.Form["group_code"];
        Response.Redirect("~/hrmod_fullandfinalsettlement.aspx");
    }
%>
<!DOCTYPE html>
<html>
<head><title>Sign in (stand-in)</title></head>
<body>
    <form method="post">
        College code <input name="collegecode" value="13" /><br />
        User code <input name="usercode" value="U1" /><br />
        Single user <input name="single_user" value="True" /><br />
        Group code <input name="group_code" value="0" /><br />
        <input type="submit" value="Sign in" />
    </form>
</body>
</html>
