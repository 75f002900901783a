<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="Testimonials.aspx.cs" Inherits="CyleVio.Testimonials" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Testimonials</h1>
    <div id="PnlTestinomial" runat="server">
        <asp:Repeater ID="RptrTestinomial" runat="server">
            <ItemTemplate>
                <div class="testimonial">
                    <img src='/GalveNex/TestimonialImage/<%# Eval("TestimonialImages") %>' alt='<%# Eval("TestimonialName") %>' />
                    <h3><%# Eval("TestimonialName") %></h3>
                    <p><%# Eval("TestimonialPunchline") %></p>
                    <p><%# Eval("TestimonialMessage") %></p>
                    <%# Eval("TestimonialVideo").ToString() != "" ? "<a href='" + Eval("TestimonialVideo") + "' target='_blank'>Watch the video</a>" : "" %>
                </div>
            </ItemTemplate>
        </asp:Repeater>
    </div>
</asp:Content>
