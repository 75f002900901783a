<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="OurTeam.aspx.cs" Inherits="CyleVio.OurTeam" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Our Team</h1>
    <div id="PnlOurTeamFristSection" runat="server">
        <asp:Repeater ID="RptrOurTeamFristSection" runat="server">
            <ItemTemplate>
                <div class="member">
                    <img src='/GalveNex/TeamImage/<%# Eval("TeamImages") %>' alt='<%# Eval("TeamName") %>' />
                    <h2><%# Eval("TeamName") %></h2>
                    <p><%# Eval("TeamType") %></p>
                    <p><%# Eval("TeamMessage") %></p>
                    <a href='<%# Eval("TeamLinkedInLink") %>' target="_blank">LinkedIn</a> <a href='<%# Eval("TeamTwitterLink") %>' target="_blank">Twitter</a>
                </div>
            </ItemTemplate>
        </asp:Repeater>
    </div>
    <div id="PnlTeamType" runat="server">
        <ul>
            <asp:Repeater ID="RptrTeamType" runat="server">
                <ItemTemplate><li><%# Eval("TeamType") %></li></ItemTemplate>
            </asp:Repeater>
        </ul>
        <asp:Repeater ID="RptrTeamType1" runat="server">
            <ItemTemplate>
                <div class="team-type">
                    <h2><%# Eval("TeamType") %></h2>
                    <asp:HiddenField ID="hndTeamType" runat="server" Value='<%# Eval("TeamType") %>' />
                    <asp:Repeater ID="RptrOurTeamData" runat="server">
                        <ItemTemplate>
                            <div class="member">
                                <img src='/GalveNex/TeamImage/<%# Eval("TeamImages") %>' alt='<%# Eval("TeamName") %>' />
                                <h3><%# Eval("TeamName") %></h3>
                                <p><%# Eval("TeamMessage") %></p>
                                <a href='<%# Eval("TeamLinkedInLink") %>' target="_blank">LinkedIn</a> <a href='<%# Eval("TeamTwitterLink") %>' target="_blank">Twitter</a>
                            </div>
                        </ItemTemplate>
                    </asp:Repeater>
                </div>
            </ItemTemplate>
        </asp:Repeater>
    </div>
    <asp:Repeater ID="RptrOurTeamData" runat="server">
        <HeaderTemplate><ul class="all-members"></HeaderTemplate>
        <ItemTemplate><li><%# Eval("TeamName") %>, <%# Eval("TeamType") %></li></ItemTemplate>
        <FooterTemplate></ul></FooterTemplate>
    </asp:Repeater>
</asp:Content>
