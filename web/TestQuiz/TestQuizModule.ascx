<%@ Control Inherits="selvaLin.TestQuiz.TestQuizModule" %>
<portal:OuterWrapperPanel ID="pnlOuterWrap" runat="server"><portal:CornerRounderTop ID="ctop1" runat="server" />
<portal:InnerWrapperPanel ID="pnlInnerWrap" runat="server"><portal:ModuleTitleControl ID="TitleControl" runat="server" />
<portal:OuterBodyPanel ID="pnlOuterBody" runat="server"><portal:InnerBodyPanel ID="pnlInnerBody" runat="server">
</portal:InnerBodyPanel></portal:OuterBodyPanel><portal:EmptyPanel ID="divCleared" runat="server" />
</portal:InnerWrapperPanel><portal:CornerRounderBottom ID="cbottom1" runat="server" /></portal:OuterWrapperPanel>
