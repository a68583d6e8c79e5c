<%@ WebService Language="C#" Class="CrmServer.PosWebService, CrmServer" %>
