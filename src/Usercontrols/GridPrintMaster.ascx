<%@ Control Language="C#" ClassName="GridPrintMaster" %>
