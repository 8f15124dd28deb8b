<%@ Page Inherits="selvaLin.TestQuiz.Admin.TestQuizEditPage" %>
<html><body><form runat="server">
<portal:SiteLabel ID="lblLevelQuiz" runat="server" Text="<%$ Resources:TestQuizResource, LevelQuizLabel %>" />
<asp:TextBox ID="txtLevelQuiz" runat="server" /><br />
<portal:SiteLabel ID="lblQuestion" runat="server" Text="<%$ Resources:TestQuizResource, QuestionLabel %>" />
<portal:EditorControl ID="edQuestion" runat="server" /><br />
<portal:SiteLabel ID="lblExpression" runat="server" Text="<%$ Resources:TestQuizResource, ExpressionLabel %>" />
<asp:TextBox ID="txtExpression" runat="server" /><br />
<portal:SiteLabel ID="lblAnswer" runat="server" Text="<%$ Resources:TestQuizResource, AnswerLabel %>" />
<asp:TextBox ID="txtAnswer" runat="server" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" />
</form></body></html>
