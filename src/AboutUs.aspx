<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="AboutUs.aspx.cs" Inherits="CyleVio.AboutUs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>About Us</h1>
    <p>DALTAVO provides diverse and innovative subscription services to top management audiences in India through multiple channels.</p>
    <div id="PnlTestinomial" runat="server">
        <h2>Testimonials</h2>
        <asp:Repeater ID="RptrTestinomial" runat="server">
            <ItemTemplate>
                <div class="testimonial">
                    <img src='/GalveNex/TestimonialImage/<%# Eval("TestimonialImages") %>' alt='<%# Eval("TestimonialName") %>' />
                    <h3><%# Eval("TestimonialName") %></h3>
                    <p><%# Eval("TestimonialPunchline") %></p>
                    <p><%# Eval("TestimonialMessage") %></p>
                </div>
            </ItemTemplate>
        </asp:Repeater>
    </div>
    <div id="PnlClient" runat="server">
        <h2>Our Clients</h2>
        <asp:Repeater ID="RptrClient" runat="server">
            <ItemTemplate><img src='/GalveNex/ClientLogoImage/<%# Eval("ClientLogoImages") %>' alt='<%# Eval("ClientLogoName") %>' title='<%# Eval("ClientLogoName") %>' /></ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="RptrClientData" runat="server">
            <ItemTemplate><div class="client"><h3><%# Eval("ClientLogoName") %></h3><%# Eval("ClientDescriptions") %></div></ItemTemplate>
        </asp:Repeater>
    </div>
</asp:Content>
