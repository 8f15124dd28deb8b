<%-- Stand-in for the host's page that places the display module --%>
<%@ Page Inherits="mojoPortal.Web.CmsPage" %>
<%@ Register TagPrefix="tq" TagName="Module" Src="~/TestQuiz/TestQuizModule.ascx" %>
<html><body><form runat="server"><tq:Module runat="server" /></form></body></html>
