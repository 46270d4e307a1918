<%@ Page Language="C#" AutoEventWireup="true" Inherits="Oss.index" %>
<!DOCTYPE html>
<html>
<head><title>index</title></head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="photo_name" runat="server" />
        <input type="hidden" id="focus_photo" runat="server" />
        <input type="file" id="photo_file" accept="image/*" />
        <img id="photo_view" />
    </form>
    <script>
        document.getElementById("photo_file").onchange = function () {
            var data = new FormData();
            data.append("Filedata", this.files[0]);
            var xhr = new XMLHttpRequest();
            xhr.open("POST", "UploadHandler.ashx");
            xhr.onload = function () {
                var parts = xhr.responseText.split("|");
                document.getElementById("photo_name").value = parts[3];
                document.getElementById("focus_photo").value = parts[0];
                document.getElementById("photo_view").src = parts[0];
            };
            xhr.send(data);
        };
    </script>
</body>
</html>
