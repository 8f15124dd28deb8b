<%-- Stand-in for the host's admin page that places the quiz manager --%>
<%@ Page Inherits="mojoPortal.Web.CmsPage" %>
<%@ Register TagPrefix="tq" TagName="Manager" Src="~/TestQuiz/Admin/TestQuizManager.ascx" %>
<html><body><form runat="server"><tq:Manager runat="server" /></form></body></html>
