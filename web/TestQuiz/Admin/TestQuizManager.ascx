<%@ Control Inherits="selvaLin.TestQuiz.Admin.TestQuizManager" %>
<portal:OuterWrapperPanel ID="pnlOuterWrap" runat="server"><portal:CornerRounderTop ID="ctop1" runat="server" />
<portal:InnerWrapperPanel ID="pnlInnerWrap" runat="server"><portal:ModuleTitleControl ID="TitleControl" runat="server" />
<portal:OuterBodyPanel ID="pnlOuterBody" runat="server"><portal:InnerBodyPanel ID="pnlInnerBody" runat="server">
<portal:SiteLabel ID="lblLevelQuiz" runat="server" Text="<%$ Resources:TestQuizResource, LevelQuizLabel %>" />
<ajax:ComboBox ID="cbLevelQuiz" runat="server" /><br />
<portal:SiteLabel ID="lblQuestion" runat="server" Text="<%$ Resources:TestQuizResource, QuestionLabel %>" />
<portal:EditorControl ID="edQuestion" runat="server" /><br />
<portal:SiteLabel ID="lblAnswer" runat="server" Text="<%$ Resources:TestQuizResource, AnswerLabel %>" />
<portal:EditorControl ID="edAnswer" runat="server" /><br />
<asp:Button ID="btnNew" runat="server" Text="New" />
<portal:mojoGridView ID="grdTestQuiz" runat="server" AutoGenerateColumns="false" DataKeyNames="ItemGuid">
<Columns>
<asp:BoundField DataField="LevelQuiz" HeaderText="Level" />
<asp:BoundField DataField="Question" HeaderText="Question" />
<asp:BoundField DataField="Answer" HeaderText="Answer" />
<asp:TemplateField><ItemTemplate>
<asp:ImageButton ID="btnEdit" runat="server" CommandName="Edit" AlternateText="Edit" />
<asp:ImageButton ID="btnDelete" runat="server" CommandName="Delete" AlternateText="Delete" />
</ItemTemplate></asp:TemplateField>
</Columns>
</portal:mojoGridView>
<portal:mojoCutePager ID="pgrTestQuiz" runat="server" />
</portal:InnerBodyPanel></portal:OuterBodyPanel><portal:EmptyPanel ID="divCleared" runat="server" />
</portal:InnerWrapperPanel><portal:CornerRounderBottom ID="cbottom1" runat="server" /></portal:OuterWrapperPanel>
