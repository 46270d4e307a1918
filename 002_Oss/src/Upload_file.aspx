<%@ Page Language="C#" AutoEventWireup="true" Inherits="Oss.Upload_file" %>
<!DOCTYPE html>
<html>
<head><title>Upload_file</title></head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="GridView1" runat="server" />
        <asp:GridView ID="GridView2" runat="server" />
        <asp:FileUpload ID="FileUpload1" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" />
    </form>
</body>
</html>
