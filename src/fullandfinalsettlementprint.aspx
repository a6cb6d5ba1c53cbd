<%@ Page Title="Full and Final Settlement" Language="C#" MasterPageFile="~/HRMOD/HRSubSiteMaster.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <center>
        <h2>Full and Final Settlement</h2>
        <table>
            <tr><td>Staff Code</td><td><%: Request.QueryString["staffCode"] %></td></tr>
            <tr><td>Staff Name</td><td><%: Session["staff_name"] %></td></tr>
            <tr><td>Department</td><td><%: Session["deptname"] %></td></tr>
            <tr><td>Designation</td><td><%: Session["designame"] %></td></tr>
            <tr><td>Month</td><td><%: Request.QueryString["month"] %></td></tr>
            <tr><td>Year</td><td><%: Request.QueryString["year"] %></td></tr>
        </table>
    </center>
</asp:Content>
