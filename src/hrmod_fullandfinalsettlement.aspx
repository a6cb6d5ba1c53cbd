<%@ Page Title="" Language="C#" MasterPageFile="~/HRMOD/HRSubSiteMaster.master" AutoEventWireup="true"
    CodeFile="hrmod_fullandfinalsettlement.aspx.cs" Inherits="fullandfinalsettlement"
    EnableEventValidation="false" MaintainScrollPositionOnPostBack="true" %>

<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="asp" %>
<%@ Register Src="~/Usercontrols/PrintMaster.ascx" TagName="PrintMaster" TagPrefix="uc1" %>
<%@ Register Src="~/Usercontrols/GridPrintMaster.ascx" TagName="GridPrintMaster" TagPrefix="uc2" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <script type="text/javascript">
        function printTTOutput() {
            var panel = document.getElementById('<%=printdiv.ClientID %>');
            var printWindow = window.open('', '', 'height=500,width=800');
            printWindow.document.write('<html><head><title></title></head><body>');
            printWindow.document.write(panel.innerHTML);
            printWindow.document.write('</body></html>');
            printWindow.document.close();
            printWindow.print();
            return false;
        }
        function display1() {
            var label = document.querySelector("[id$='lbl_norec1']");
            if (label != null) {
                label.innerHTML = "";
            }
        }
    </script>
    <body>
        <asp:ScriptManager ID="ScriptManager1" runat="server">
        </asp:ScriptManager>
        <div>
            <center>
                <div>
                    <asp:UpdatePanel ID="up1" runat="server">
                        <ContentTemplate>
                            <div>
                                <div>
                                    <center>
                                        <table>
                                            <tr>
                                                <td>
                                                    <asp:Label ID="lblcollege" runat="server" Text="College"></asp:Label>
                                                </td>
                                                <td>
                                                    <asp:DropDownList ID="ddlcollege" runat="server" CssClass="textbox1 ddlheight3"
                                                        Width="250px" AutoPostBack="true" OnSelectedIndexChanged="ddlcollege_Change">
                                                    </asp:DropDownList>
                                                </td>
                                                <td>
                                                    <asp:DropDownList ID="ddl_mon" runat="server" AutoPostBack="true" CssClass="textbox1 ddlheight1"
                                                        OnSelectedIndexChanged="ddl_mon_Change">
                                                        <asp:ListItem Value="1" Text="Jan"></asp:ListItem>
                                                        <asp:ListItem Value="2" Text="Feb"></asp:ListItem>
                                                        <asp:ListItem Value="3" Text="Mar"></asp:ListItem>
                                                        <asp:ListItem Value="4" Text="Apr"></asp:ListItem>
                                                        <asp:ListItem Value="5" Text="May"></asp:ListItem>
                                                        <asp:ListItem Value="6" Text="June"></asp:ListItem>
                                                        <asp:ListItem Value="7" Text="July"></asp:ListItem>
                                                        <asp:ListItem Value="8" Text="Aug"></asp:ListItem>
                                                        <asp:ListItem Value="9" Text="Sep"></asp:ListItem>
                                                        <asp:ListItem Value="10" Text="Oct"></asp:ListItem>
                                                        <asp:ListItem Value="11" Text="Nov"></asp:ListItem>
                                                        <asp:ListItem Value="12" Text="Dec"></asp:ListItem>
                                                    </asp:DropDownList>
                                                    <asp:DropDownList ID="ddl_year" runat="server" CssClass="textbox1 ddlheight1">
                                                    </asp:DropDownList>
                                                    Staff Code
                                                    <asp:TextBox ID="txtstaffcode" runat="server" AutoPostBack="true" CssClass="textbox textbox1 txtheight2"
                                                        Width="126px" OnTextChanged="txtstaff_txtchanged"></asp:TextBox>
                                                    <asp:AutoCompleteExtender ID="AutoCompleteExtender6" runat="server" DelimiterCharacters=""
                                                        Enabled="True" ServiceMethod="GetStaffCode" MinimumPrefixLength="0" CompletionInterval="100"
                                                        EnableCaching="false" CompletionSetCount="10" ServicePath="" TargetControlID="txtstaffcode"
                                                        CompletionListCssClass="autocomplete_completionListElement" CompletionListHighlightedItemCssClass="autocomplete_highlightedListItem"
                                                        CompletionListItemCssClass="txtsearchpan">
                                                    </asp:AutoCompleteExtender>
                                                    Staff Name
                                                    <asp:TextBox ID="txtstaffname" runat="server" AutoPostBack="true" CssClass="textbox textbox1 txtheight5"
                                                        Width="177px" OnTextChanged="txtname_txtchanged"></asp:TextBox>
                                                    <asp:AutoCompleteExtender ID="AutoCompleteExtender1" runat="server" DelimiterCharacters=""
                                                        Enabled="True" ServiceMethod="GetStaffName" MinimumPrefixLength="0" CompletionInterval="100"
                                                        EnableCaching="false" CompletionSetCount="10" ServicePath="" TargetControlID="txtstaffname"
                                                        CompletionListCssClass="autocomplete_completionListElement" CompletionListHighlightedItemCssClass="autocomplete_highlightedListItem"
                                                        CompletionListItemCssClass="txtsearchpan">
                                                    </asp:AutoCompleteExtender>
                                                </td>
                                            </tr>
                                            <tr>
                                                <td>
                                                    <asp:UpdatePanel ID="updept" runat="server">
                                                        <ContentTemplate>
                                                            <asp:TextBox ID="txt_dept" runat="server" CssClass="textbox textbox1" ReadOnly="true"
                                                                Text="--Select--"></asp:TextBox>
                                                            <asp:Panel ID="pnldept" runat="server" CssClass="multxtpanel" Height="200px" Width="250px">
                                                                <asp:CheckBox ID="cb_dept" runat="server" AutoPostBack="true" Text="Select All" OnCheckedChanged="cb_dept_CheckedChanged" />
                                                                <asp:CheckBoxList ID="cbl_dept" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbl_dept_selectedchanged">
                                                                </asp:CheckBoxList>
                                                            </asp:Panel>
                                                            <asp:PopupControlExtender ID="pnlextnder" runat="server" PopupControlID="pnldept"
                                                                TargetControlID="txt_dept" Position="Bottom">
                                                            </asp:PopupControlExtender>
                                                        </ContentTemplate>
                                                    </asp:UpdatePanel>
                                                </td>
                                                <td>
                                                    <asp:UpdatePanel ID="updesi" runat="server">
                                                        <ContentTemplate>
                                                            <asp:TextBox ID="txt_desig" runat="server" CssClass="textbox textbox1" ReadOnly="true"
                                                                Text="--Select--"></asp:TextBox>
                                                            <asp:Panel ID="pnldes" runat="server" CssClass="multxtpanel" Height="200px" Width="250px">
                                                                <asp:CheckBox ID="cb_desig" runat="server" AutoPostBack="true" Text="Select All"
                                                                    OnCheckedChanged="cb_desig_CheckedChanged" />
                                                                <asp:CheckBoxList ID="cbl_desig" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbl_desig_selectedchanged">
                                                                </asp:CheckBoxList>
                                                            </asp:Panel>
                                                            <asp:PopupControlExtender ID="PopupControlExtender1" runat="server" PopupControlID="pnldes"
                                                                TargetControlID="txt_desig" Position="Bottom">
                                                            </asp:PopupControlExtender>
                                                        </ContentTemplate>
                                                    </asp:UpdatePanel>
                                                </td>
                                                <td>
                                                    <asp:UpdatePanel ID="upstaffcat" runat="server">
                                                        <ContentTemplate>
                                                            <asp:TextBox ID="txt_staffcat" runat="server" CssClass="textbox textbox1" ReadOnly="true"
                                                                Text="--Select--"></asp:TextBox>
                                                            <asp:Panel ID="pnl_staffcat" runat="server" CssClass="multxtpanel" Height="200px"
                                                                Width="200px">
                                                                <asp:CheckBox ID="cb_staffcat" runat="server" AutoPostBack="true" Text="Select All"
                                                                    OnCheckedChanged="cb_staffcat_CheckedChanged" />
                                                                <asp:CheckBoxList ID="cbl_staffcat" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbl_staffcat_selectedchanged">
                                                                </asp:CheckBoxList>
                                                            </asp:Panel>
                                                            <asp:PopupControlExtender ID="PopupControlExtender2" runat="server" PopupControlID="pnl_staffcat"
                                                                TargetControlID="txt_staffcat" Position="Bottom">
                                                            </asp:PopupControlExtender>
                                                        </ContentTemplate>
                                                    </asp:UpdatePanel>
                                                </td>
                                                <td>
                                                    <asp:UpdatePanel ID="updstafftype" runat="server">
                                                        <ContentTemplate>
                                                            <asp:TextBox ID="txt_stafftyp" runat="server" CssClass="textbox textbox1" ReadOnly="true"
                                                                Text="--Select--"></asp:TextBox>
                                                            <asp:Panel ID="pnlstafftyp" runat="server" CssClass="multxtpanel" Height="200px"
                                                                Width="200px">
                                                                <asp:CheckBox ID="cb_stafftyp" runat="server" AutoPostBack="true" Text="Select All"
                                                                    OnCheckedChanged="cb_stafftyp_CheckedChanged" />
                                                                <asp:CheckBoxList ID="cbl_stafftyp" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbl_stafftyp_selectedchanged">
                                                                </asp:CheckBoxList>
                                                            </asp:Panel>
                                                            <asp:PopupControlExtender ID="PopupControlExtender3" runat="server" PopupControlID="pnlstafftyp"
                                                                TargetControlID="txt_stafftyp" Position="Bottom">
                                                            </asp:PopupControlExtender>
                                                        </ContentTemplate>
                                                    </asp:UpdatePanel>
                                                </td>
                                                <td>
                                                    <asp:UpdatePanel ID="Upgobtn" runat="server">
                                                        <ContentTemplate>
                                                            <asp:Button ID="btngo" runat="server" Text="Go" CssClass="textbox textbox1 btn1"
                                                                OnClick="btngo_click" />
                                                        </ContentTemplate>
                                                    </asp:UpdatePanel>
                                                </td>
                                            </tr>
                                        </table>
                                        <asp:UpdatePanel ID="upgo" runat="server">
                                            <ContentTemplate>
                                                <asp:HiddenField ID="SelectedGridCellIndex" runat="server" Value="-1" />
                                                <div id="div1" runat="server" visible="false" style="border-radius: 10px; overflow: auto;">
                                                    <asp:GridView ID="grdfinalsettlement" runat="server" Width="1000px" ShowFooter="false"
                                                        AutoGenerateColumns="false" HeaderStyle-BackColor="#0CA6CA" Font-Names="Book Antiqua"
                                                        toGenerateColumns="false" ShowHeaderWhenEmpty="true" OnRowCreated="OnRowCreated"
                                                        OnRowDataBound="grdfinalsettlement_RowDataBound" OnSelectedIndexChanged="SelectedIndexChanged">
                                                        <Columns>
                                                            <asp:TemplateField HeaderText="S.No">
                                                                <ItemTemplate>
                                                                    <%#Container.DataItemIndex + 1 %>
                                                                </ItemTemplate>
                                                            </asp:TemplateField>
                                                            <asp:TemplateField HeaderText="Staff Code">
                                                                <ItemTemplate>
                                                                    <asp:Label ID="stfcode" runat="server" Text='<%#Eval("stfCode") %>'></asp:Label>
                                                                </ItemTemplate>
                                                            </asp:TemplateField>
                                                            <asp:TemplateField HeaderText="Staff Name">
                                                                <ItemTemplate>
                                                                    <asp:Label ID="stfname" runat="server" Text='<%#Eval("stfName") %>'></asp:Label>
                                                                </ItemTemplate>
                                                            </asp:TemplateField>
                                                            <asp:TemplateField HeaderText="Department">
                                                                <ItemTemplate>
                                                                    <asp:Label ID="deptname" runat="server" Text='<%#Eval("deptName") %>'></asp:Label>
                                                                </ItemTemplate>
                                                            </asp:TemplateField>
                                                            <asp:TemplateField HeaderText="Designation">
                                                                <ItemTemplate>
                                                                    <asp:Label ID="designame" runat="server" Text='<%#Eval("desigName") %>'></asp:Label>
                                                                </ItemTemplate>
                                                            </asp:TemplateField>
                                                        </Columns>
                                                    </asp:GridView>
                                                </div>
                                            </ContentTemplate>
                                            <Triggers>
                                                <asp:PostBackTrigger ControlID="grdfinalsettlement" />
                                            </Triggers>
                                        </asp:UpdatePanel>
                                    </center>
                                    </br> </br>
                                </div>
                            </div>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </div>
            </center>
        </div>
        <asp:UpdatePanel ID="popup" runat="server">
            <ContentTemplate>
                <div id="popwindow" runat="server" class="popupstyle popupheight1" visible="false"
                    style="height: 300em;">
                    <asp:ImageButton ID="btnClose" runat="server" Width="40px" Height="40px" ImageUrl="../images/close.png"
                        Style="height: 30px; width: 30px; position: absolute; margin-top: 53px; margin-left: 1209px;"
                        OnClick="btnClose_Click" />
                    <center>
                        <div>
                            <center>
                                <asp:HiddenField ID="HiddenField1" runat="server" Value="-1" />
                                <div id="printdiv" runat="server">
                                    <table>
                                        <tr>
                                            <td colspan="6" align="center">
                                                <span id="spCollegeName" runat="server" class="headerDisp"></span>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td colspan="6" align="center">
                                                <span id="spAddr" runat="server" class="headerDisp1"></span>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td colspan="6" align="center">
                                                <span id="spReportName" runat="server" class="headerDisp1"></span>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td class="marginSet" colspan="3" align="left">
                                                <span id="spDegreeName" runat="server" class="headerDisp1"></span>
                                            </td>
                                            <td class="marginSet" colspan="3" align="right">
                                                <span id="spSem" runat="server" class="headerDisp1"></span>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td class="marginSet" colspan="3" align="left">
                                                <span id="spProgremme" runat="server" class="headerDisp1"></span>
                                            </td>
                                            <td class="marginSet" colspan="3" align="right">
                                                <span id="spSection" runat="server" class="headerDisp1"></span>
                                            </td>
                                        </tr>
                                    </table>
                                    <div id="div2" runat="server" visible="false" style="border-radius: 10px; overflow: auto;">
                                        <asp:GridView ID="grdgenfinalset" runat="server" Width="815px" ShowFooter="false"
                                            AutoGenerateColumns="true" Font-Names="Book Antiqua" toGenerateColumns="true"
                                            OnRowCreated="OnRowCreated_finalsettlement" OnRowDataBound="grdgenfinalset_RowDataBound"
                                            OnSelectedIndexChanged="SelectedIndexChanged_finalsettlement">
                                            <HeaderStyle BackColor="#0CA6CA" ForeColor="Black" />
                                        </asp:GridView>
                                    </div>
                                </div>
                            </center>
                        </div>
                    </center>
                    
                    <center>
                        <div id="rptprint1" runat="server" visible="false">
                            <br />
                            <asp:Label ID="lbl_norec1" runat="server" Font-Bold="true" Font-Names="Book Antiqua"
                                Font-Size="Medium" ForeColor="Red" Text="Please Enter Your Report Name" Visible="false"></asp:Label>
                            <asp:Label ID="lblrptname1" runat="server" Font-Bold="true" Font-Names="Book Antiqua"
                                Font-Size="Medium" Text="Report Name"></asp:Label>
                            <asp:TextBox ID="txtexcelname1" runat="server" CssClass="textbox textbox1" Height="20px"
                                Width="180px" Style="font-family: 'Book Antiqua'" Font-Bold="true" Font-Names="Book Antiqua"
                                onkeypress="display1()" Font-Size="Medium"></asp:TextBox>
                            <asp:FilteredTextBoxExtender ID="FilteredTextBoxExtender9" runat="server" TargetControlID="txtexcelname1"
                                FilterType="Numbers, LowercaseLetters, UppercaseLetters, Custom" ValidChars="(),.[]_"
                                InvalidChars="\/">
                            </asp:FilteredTextBoxExtender>
                            <asp:Button ID="btnExcel1" runat="server" Font-Bold="true" Font-Names="Book Antiqua"
                                Font-Size="Medium" Text="Export To Excel" Width="127px" Height="35px" CssClass="textbox textbox1"
                                OnClick="btnExcel1_Click" />
                            <uc1:PrintMaster ID="Printcontrol1" runat="server" Visible="false" />
                            <button id="btnPrint" runat="server" visible="true" height="29px" width="62px" onclick="return printTTOutput();"
                                style="font-weight: bold; font-size: medium; font-family: Book Antiqua;">
                                Direct Print
                            </button>
                        </div>
                    </center>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
        <center>
            <asp:UpdateProgress ID="UpdateProgress12" runat="server" AssociatedUpdatePanelID="Upgobtn">
                <ProgressTemplate>
                </ProgressTemplate>
            </asp:UpdateProgress>
            <asp:ModalPopupExtender ID="ModalPopupExtender12" runat="server" TargetControlID="UpdateProgress12"
                PopupControlID="UpdateProgress12">
            </asp:ModalPopupExtender>
        </center>
    </body>
</asp:Content>
