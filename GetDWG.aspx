<%@ Page Inherits="WebGetDWG.GetDWG" %>
