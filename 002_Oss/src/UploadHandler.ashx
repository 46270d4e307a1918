<%@ WebHandler Language="C#" Class="Oss.UploadHandler" %>
